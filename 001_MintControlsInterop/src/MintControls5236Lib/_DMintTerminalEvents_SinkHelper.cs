/*
 * Forwards the terminal's key press callback to the stored delegate. The key code is passed by
 * reference so a handler can change it. Without a delegate, nothing happens.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace MintControls5236Lib
{
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _DMintTerminalEvents_SinkHelper
	{
		public void KeyPress(ref short nKeyAscii)
		{
			if (m_KeyPressDelegate != null)
			{
				m_KeyPressDelegate(ref nKeyAscii);
			}
		}

		internal _DMintTerminalEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_KeyPressDelegate = null;
		}
	}
}
