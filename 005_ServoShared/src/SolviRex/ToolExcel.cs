using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SolviRex
{
	/// <summary>
	/// Tool that shows the open Excel workbook and closes Excel when activated.
	/// </summary>
	/// 
	[Serializable]
	public class ToolExcel: ToolBase
	{
		[NonSerialized]
		public Excel.ApplicationClass XL;

		[DllImport("user32.dll")]
		public static extern int GetWindowThreadProcessId(IntPtr hWnd, out int ProcID);

		[DllImport("user32.dll")]
		public static extern int EndTask(System.IntPtr hWnd);

		[DllImport("kernel32.dll")]
		public static extern IntPtr SetLastError(int ErrCode);

		public ToolExcel(int Num)
		{
			Type = 1004;
			Number = Num;
		}

		public override void Draw(Graphics dc, double Value)
		{
			Brush CurBrush;

			int cx;			//tool width
			int cy;			//tool height
			float rcenter;	//center x
			float vcenter;	//center y

			//calc center of tool
			rcenter = (int)((X1 + X2) * 0.5);
			// Drawing is rotated about the tool's centre, so the transform moves the origin there
			// before the rotation.
			vcenter = (int)((Y1 + Y2) * 0.5);

			//calc tool size
			cx = System.Math.Abs(X2 - X1);
			cy = System.Math.Abs(Y2 - Y1);

			//select brush
			CurBrush = new SolidBrush(TextColor1);

			//draw the text
			dc.TranslateTransform(rcenter, vcenter);
			dc.RotateTransform((float)Angle);

			if (XL == null)
			{
				DrawText(dc, "NULL", CurBrush, cx, cy);
			}
			else
			{
				try
				{
					// ActiveWorkbook can fail when Excel has no workbook open. That case is shown
					// as No workbook! instead of stopping the draw.
					DrawText(dc, "Open: " + XL.ActiveWorkbook.Name, CurBrush, cx, cy);
				}
				catch
				{
					DrawText(dc, "Open: No workbook!", CurBrush, cx, cy);
				}
			}

			CurBrush.Dispose();
		}

		public override void PerformAction()
		{
			//kill Excel processs

			int i;
			int j;
			int wsCount;
			int wbCount;
			int procID;
			Excel.Workbook WB;
			Excel.Worksheet WS;
			IntPtr hwnd;
			System.Diagnostics.Process p;

			//nothing to close
			if (XL == null)
				return;

			//close all workbooks
			if (XL.Workbooks != null)
			{
				wbCount = XL.Workbooks.Count;
				// Excel collections count from 1. Walking down from Count means closing one never
				// shifts the index of those still to visit.
				for (i = wbCount; i > 0; i--)
				{
					//get workbook
					WB = XL.Workbooks[i];

					//close each sheet in workbook
					wsCount = WB.Worksheets.Count;
					for(j = wsCount; j > 0; j--)
					{
						WS = (Excel.Worksheet) (WB.Worksheets[j]);
						if (Marshal.IsComObject(WS))	//Excel's own objects; a stand-in's are managed
							System.Runtime.InteropServices.Marshal.ReleaseComObject(WS);
						WS = null;
					}

					//now close workbook
					WB.Close(false, System.Type.Missing, System.Type.Missing);
					if (Marshal.IsComObject(WB))
						System.Runtime.InteropServices.Marshal.ReleaseComObject(WB);
					WB = null;
				}
				//close workbooks
				XL.Workbooks.Close();
			}


			//suppress Save dialogs
			XL.DisplayAlerts = false;

			//try to close it
			XL.Quit();

			//force garbage collector to collect
			GC.Collect();
			// Finalizers of unreachable COM wrappers run here, dropping their references to Excel
			// before its window is looked up.
			GC.WaitForPendingFinalizers();

			SetLastError(0);

			// Try to close with closemainwindow
			//get the window handle
			hwnd = new IntPtr(XL.Hwnd);

			//check if this is a valid handle
			if (object.Equals(hwnd, IntPtr.Zero))
			{
				// A zero handle means there is no window to end, so only the reference is dropped.
				XL = null;
				return;
			}

			//get the process id
			GetWindowThreadProcessId(hwnd, out procID);

			//check for a process
			if (procID == 0)
			{
				//no process so end task
				EndTask(hwnd);
			}
			else
			{
				//get the process if there is one
				p = System.Diagnostics.Process.GetProcessById(procID);

				//try to kill it nicely
				p.CloseMainWindow();
				p.WaitForExit(1000);	// time to close before it is checked
				p.Refresh();

				//if it didn't die then force if
				if (!(p.HasExited))
					p.Kill();
				// Disposes the Process object; the Excel process itself was closed or killed
				// above.
				p.Dispose();
			}

			XL = null;
		}
	}
}
