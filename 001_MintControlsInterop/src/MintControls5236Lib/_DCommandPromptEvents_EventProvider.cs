/*
 * Links managed listeners to a COM object's command prompt event connection point. The constructor
 * only stores the container. Init finds the connection point by a fixed interface ID and starts an
 * empty list of sink helpers. Dispose runs Finalize, then stops the finalizer from running again.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Collections;

namespace MintControls5236Lib
{
	public sealed partial class _DCommandPromptEvents_EventProvider : IDisposable
	{
		private void Init()
		{
			UCOMIConnectionPoint pcp = null;
			Guid iid = new Guid(new byte[16]
			{
				116, 55, 216, 67, 185, 228, 141, 67, 176, 223,
				130, 62, 126, 248, 28, 147
			});
			// FindConnectionPoint writes the result into pcp, and the result is then kept in
			// m_ConnectionPoint.
			m_ConnectionPointContainer.FindConnectionPoint(ref iid, out pcp);
			m_ConnectionPoint = pcp;
			m_aEventSinkHelpers = new ArrayList();
		}

		public _DCommandPromptEvents_EventProvider(object container)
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
