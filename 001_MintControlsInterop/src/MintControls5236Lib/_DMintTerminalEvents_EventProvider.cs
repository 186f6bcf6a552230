/*
 * Manages subscriptions to a COM terminal's key press event. Each added handler gets its own sink
 * helper, advised on the connection point, and the helper's cookie is kept so removal can unadvise
 * it. The connection point is found lazily on the first add and released when the last sink is
 * removed. Both operations lock on this instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Threading;

namespace MintControls5236Lib
{
	public sealed partial class _DMintTerminalEvents_EventProvider : IDisposable
	{
		private void Init()
		{
			UCOMIConnectionPoint pcp = null;
			Guid iid = new Guid(new byte[16]
			{
				253, 108, 11, 210, 18, 210, 2, 71, 182, 6,
				98, 160, 137, 166, 161, 59
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref iid, out pcp);
			m_ConnectionPoint = pcp;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_KeyPress(_DMintTerminalEvents_KeyPressEventHandler h)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					// This runs on the first add, and again after the last handler was removed,
					// because removal nulls both the connection point and the list.
					this.Init();
				}
				_DMintTerminalEvents_SinkHelper dMintTerminalEvents_SinkHelper = new _DMintTerminalEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(dMintTerminalEvents_SinkHelper, out pdwCookie);
				// The cookie from Advise identifies this sink, and remove_KeyPress passes it to
				// Unadvise.
				dMintTerminalEvents_SinkHelper.m_dwCookie = pdwCookie;
				dMintTerminalEvents_SinkHelper.m_KeyPressDelegate = h;
				m_aEventSinkHelpers.Add(dMintTerminalEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_KeyPress(_DMintTerminalEvents_KeyPressEventHandler h)
		{
			Monitor.Enter(this);
			try
			{
				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						_DMintTerminalEvents_SinkHelper dMintTerminalEvents_SinkHelper = (_DMintTerminalEvents_SinkHelper)m_aEventSinkHelpers[index];
						// Delegates are compared with Equals. Only the first matching sink is
						// removed, even if the same handler was added twice.
						if (dMintTerminalEvents_SinkHelper.m_KeyPressDelegate != null && dMintTerminalEvents_SinkHelper.m_KeyPressDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(dMintTerminalEvents_SinkHelper.m_dwCookie);
							// count is the size before RemoveAt, so count <= 1 means the list is
							// now empty. In that case the connection point is released and the
							// fields are reset.
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
					while (index < count);
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public _DMintTerminalEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
