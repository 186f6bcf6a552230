/*
 * A top-most window that lists variables from the V array as a grid painted by hand onto
 * panelList, with a vertical scroll bar choosing the first row shown. The owner must set V,
 * VarCount and SystemVarCount before the form loads, because the Load handler sizes the scroll bar
 * from the two counts. Scrolling or resizing the bar only invalidates panelList, and the paint
 * handler then redraws every row from the bar's current Value down to the end, followed by the
 * header row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ServoShared;

namespace SolviRex
{
	public class VariableMonitor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Number of ordinary variables; they sit at V[0] to V[VarCount-1].
		/// </summary>
		public int VarCount;
		/// <summary>
		/// Number of system variables; the paint handler reads them from V[900] onward, so V must
		/// reach at least index 900 + SystemVarCount - 1.
		/// </summary>
		public int SystemVarCount;
		public VarStructure[] V;
		public SpreadsheetControl panelList;

		private System.Windows.Forms.VScrollBar scrollVariables;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public VariableMonitor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelList = new SpreadsheetControl();
            this.scrollVariables = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // panelList
            // 
            this.panelList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelList.BackColor = System.Drawing.Color.DimGray;
            this.panelList.Location = new System.Drawing.Point(8, 8);
            this.panelList.Name = "panelList";
            this.panelList.Size = new System.Drawing.Size(608, 152);
            this.panelList.TabIndex = 0;
            this.panelList.Paint += new System.Windows.Forms.PaintEventHandler(this.panelList_Paint);
            // 
            // scrollVariables
            // 
            this.scrollVariables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollVariables.Location = new System.Drawing.Point(616, 8);
            this.scrollVariables.Name = "scrollVariables";
            this.scrollVariables.Size = new System.Drawing.Size(16, 152);
            this.scrollVariables.TabIndex = 1;
            this.scrollVariables.Resize += new System.EventHandler(this.scrollVariables_Resize);
            this.scrollVariables.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scrollVariables_Scroll);
            // 
            // VariableMonitor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(648, 173);
            this.Controls.Add(this.scrollVariables);
            this.Controls.Add(this.panelList);
            this.Name = "VariableMonitor";
            this.Text = "VariableMonitor";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.VariableMonitor_Load);
            this.ResumeLayout(false);

		}
		#endregion


		private void panelList_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int i;

			int j;

			int n;

			string str;

			Rectangle r = new Rectangle(0, 0, 100, 20); //  This is the rectangle bound for strings
			Font f = new Font("Times New Roman", 12);
			StringFormat sf = new StringFormat();
			System.Text.StringBuilder sb;

			sf.LineAlignment = StringAlignment.Center;
			sf.Alignment = StringAlignment.Far;

			n = scrollVariables.Value;

			for(i=n; i<VarCount + SystemVarCount; i++)
			{
				// Each row is 20 pixels tall and sits below the 20-pixel header, so the row at the
				// scroll position is drawn at y = 20, the next at y = 40, and so on.
				r.Y = (i - n) * 20 + 20;
				r.Height = 20;

				//  row background
				r.X = 75;
				r.Width = 650;
				if (i%2 == 0)
					e.Graphics.FillRectangle(Brushes.White, r);
				else
					e.Graphics.FillRectangle(Brushes.WhiteSmoke, r);

				// Maps the display row to an array slot: ordinary rows map directly, and later
				// rows jump to the system block. With VarCount 5, row i = 7 gives j = 900 + 2 =
				// 902.
				if (i<VarCount)
					j = i;
				else
					j = 900+(i-VarCount);
				// first box is variable name
				r.X = 75;
				r.Width = 200;
				e.Graphics.DrawRectangle(Pens.Silver, r);
				sf.Alignment = StringAlignment.Near;
				e.Graphics.DrawString(V[j].Name, f, Brushes.Black, r, sf);
				// second box is variable value
				r.X = r.X + r.Width;
				r.Width = 100;
				e.Graphics.DrawRectangle(Pens.Silver, r);
				sf.Alignment = StringAlignment.Far;
				// ValueType 0 shows the numeric Value; any other ValueType shows StringValue.
				if (V[j].ValueType == 0)
					e.Graphics.DrawString(V[j].Value.ToString(), f, Brushes.Black, r, sf);
				else
					e.Graphics.DrawString(V[j].StringValue, f, Brushes.Black, r, sf);

				// third box is device type
				r.X = r.X + r.Width;
				r.Width = 100;
				e.Graphics.DrawRectangle(Pens.Silver, r);
				sf.Alignment = StringAlignment.Near;
				switch(V[j].DeviceType)
				{
					case 0:
						e.Graphics.DrawString("PC", f, Brushes.Black, r, sf);
						break;
					case 1:		//	PMAC
						// {0:D} prints the device address as a plain integer after the device
						// label.
						e.Graphics.DrawString(String.Format("PMAC{0:D}", V[j].DeviceAddress), f, Brushes.Black, r, sf);
						break;
					case 2:		// Galil
						e.Graphics.DrawString(String.Format("Galil{0:D}", V[j].DeviceAddress), f, Brushes.Black, r, sf);
						break;
					case 3:		//  Baldor
						e.Graphics.DrawString(String.Format("Baldor{0:D}", V[j].DeviceAddress), f, Brushes.Black, r, sf);
						break;
					case 4:		// SMAC
						e.Graphics.DrawString(String.Format("SMAC{0:D}", V[j].DeviceAddress), f, Brushes.Black, r, sf);
						break;
				}


				// fourth box is indirect information
				r.X = r.X + r.Width;
				r.Width = 250;
				e.Graphics.DrawRectangle(Pens.Silver, r);
				sb = new System.Text.StringBuilder();
				// Builds the address text: Type 0 shows the raw Query, and Types 1 to 10 open a
				// bracketed address with a letter prefix. Types 5 to 10 print Number as six hex
				// digits, so 255 gives 0000FF.
				switch(V[j].Type)
				{
					case 0:
						sb.Append(V[j].Query);
						break;
					case 1:
						sb.Append("P[" + V[j].Number.ToString());
						break;
					case 2:
						sb.Append("Q[" + V[j].Number.ToString());
						break;
					case 3:
						sb.Append("M[" + V[j].Number.ToString());
						break;
					case 4:
						sb.Append("I[" + V[j].Number.ToString());
						break;
					case 5:
						sb.Append("X:$[" + V[j].Number.ToString("X6"));
						break;
					case 6:
						sb.Append("Y:$[" + V[j].Number.ToString("X6"));
						break;
					case 7:
						sb.Append("X:$[" + V[j].Number.ToString("X6"));
						break;
					case 8:
						sb.Append("Y:$[" + V[j].Number.ToString("X6"));
						break;
					case 9:
						sb.Append("D:$[" + V[j].Number.ToString("X6"));
						break;
					case 10:
						sb.Append("L:$[" + V[j].Number.ToString("X6"));
						break;					
				}
				// An IndexVar from 0 to 999 adds an offset term naming the indexing variable. For
				// example, Type 2 with Number 10, IndexVar 3 and IndexAmount 2 yields "Q[10 +
				// (<name of V[3]> * 2)]".
				if ((V[j].IndexVar >= 0)&&(V[j].IndexVar < 1000))
				{
					if ((V[j].Type >= 1)&&(V[j].Type <= 4))
						sb.Append(" + (" + V[V[j].IndexVar].Name + " * " + V[j].IndexAmount.ToString() +")");
					if ((V[j].Type >= 5)&&(V[j].Type <= 10))
						sb.Append(" + (" + V[V[j].IndexVar].Name + " * " + V[j].IndexAmount.ToString() +")");
				}
				if (V[j].Type != 0)
					sb.Append("]");
				// After the closing bracket, Types 5 and 6 get a ",U" suffix and Types 7 and 8 get
				// ",S".
				if ((V[j].Type == 5)||(V[j].Type == 6))
					sb.Append(",U");
				if ((V[j].Type == 7)||(V[j].Type == 8))
					sb.Append(",S");
				str = sb.ToString();
				e.Graphics.DrawString(str, f, Brushes.Black, r, sf);

				//***  indicator
				r.X = 0;
				r.Width = 75;
				r.Y = (i-n) * 20 + 20;
				r.Height = 20;
				e.Graphics.FillRectangle(Brushes.Silver, r);
				e.Graphics.DrawRectangle(Pens.Black, r);
				sf.Alignment = StringAlignment.Far;
				// Shows the one-based array slot rather than the row, so system slot 902 is
				// labelled 903.
				e.Graphics.DrawString(String.Format("{0:D}", j+1), f, Brushes.Black, r, sf);

				//***  status
				if (V[j].Status == 0)
				{
					e.Graphics.FillEllipse(Brushes.Lime, 5, r.Y + 2, 16, 16);
				}
				if (V[j].Status == 1)
				{
					e.Graphics.FillEllipse(Brushes.Yellow, 5, r.Y+2, 16, 16);
				}
				if (V[j].Status == -1)
				{
					e.Graphics.FillEllipse(Brushes.Red, 5, r.Y + 2, 16, 16);
				}
				e.Graphics.DrawEllipse(Pens.White, 5, r.Y + 2, 16, 16);
			}

			// The header is drawn after the rows, so it always covers the top 20 pixels.
			r.Y = 0;
			r.Height = 20;
			r.X = 75;
			r.Width = 200;
			e.Graphics.FillRectangle(Brushes.Blue, r);
			e.Graphics.DrawRectangle(Pens.Black, r);
			sf.Alignment = StringAlignment.Near;
			e.Graphics.DrawString("Variable Name", f, Brushes.White, r, sf);
			r.X = r.X + r.Width;
			r.Width = 100;
			e.Graphics.FillRectangle(Brushes.Blue, r);
			e.Graphics.DrawRectangle(Pens.Black, r);
			e.Graphics.DrawString("Value", f, Brushes.White, r, sf);
			r.X = r.X + r.Width;
			r.Width = 100;
			e.Graphics.FillRectangle(Brushes.Blue, r);
			e.Graphics.DrawRectangle(Pens.Black, r);
			e.Graphics.DrawString("Location", f, Brushes.White, r, sf);
			r.X = r.X + r.Width;
			r.Width = 250;
			e.Graphics.FillRectangle(Brushes.Blue, r);
			e.Graphics.DrawRectangle(Pens.Black, r);
			e.Graphics.DrawString("Type", f, Brushes.White, r, sf);

			r.Y = 0;
			r.Height = 20;
			r.X = 0;
			r.Width = 75;
			e.Graphics.FillRectangle(Brushes.Blue, r);
			e.Graphics.DrawRectangle(Pens.Black, r);
			sf.Alignment = StringAlignment.Near;
			e.Graphics.DrawString("Number", f, Brushes.White, r, sf);
			// The font and string format are created on each paint and disposed here once drawing
			// is finished.
			f.Dispose();
			sf.Dispose();
		}

		private void scrollVariables_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			panelList.Invalidate();
		}

		private void scrollVariables_Resize(object sender, EventArgs e)
		{
			panelList.Invalidate();
		}

		/// <summary>
		/// Must run after VarCount and SystemVarCount are set, since the scroll range comes from
		/// them.
		/// </summary>
		private void VariableMonitor_Load(object sender, EventArgs e)
		{
			scrollVariables.Minimum = 0;
			scrollVariables.Maximum = SystemVarCount + VarCount - 1;
			// With LargeChange 1, Value can reach Maximum, which is the last row index. With 12
			// rows, Maximum is 11, so the last row can be scrolled up to the top of the grid.
			scrollVariables.LargeChange = 1;
			scrollVariables.SmallChange = 1;		
		}
	}
}
