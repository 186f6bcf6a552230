using System.Windows.Forms;

namespace SolviRex
{
	/// <summary>The panel VariableMonitor paints its variable rows on; double-buffered so the live rows do not flicker.</summary>
	public class SpreadsheetControl : Panel
	{
		public SpreadsheetControl()
		{
			// ResizeRedraw makes every resize repaint the whole panel, not just the exposed strip.
			DoubleBuffered = true;
			ResizeRedraw = true;
		}
	}
}
