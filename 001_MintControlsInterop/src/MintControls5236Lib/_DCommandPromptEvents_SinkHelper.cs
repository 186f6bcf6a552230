/*
 * Builds a command prompt event sink, creatable only inside this assembly, whose connection cookie
 * starts at zero.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace MintControls5236Lib
{
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _DCommandPromptEvents_SinkHelper
	{
		internal _DCommandPromptEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
