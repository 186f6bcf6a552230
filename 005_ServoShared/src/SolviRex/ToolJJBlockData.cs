/*
 * Shows and analyses a set of profiles (slices), each a run of integer (horizontal, vertical)
 * pairs, with one point per slice marked as the corner. Activate builds a JJBlockData control
 * whose picture box is drawn by PaintData. Its buttons change the current Slice and move that
 * slice's corner, or recompute it with AnalyzeCorner. AnalyzeOffsets fits a circle and a plane
 * through the corner points of all slices, spread evenly around a full turn. Data must hold
 * exactly Slices*Points*2 values, and Corner holds one point index per slice.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace SolviRex
{
	[Serializable] public class ToolJJBlockData : ToolBase
	{
		/// <summary>
		/// Rebuilt by Activate and not serialized.
		/// </summary>
		[ NonSerialized ] public JJBlockData MyBlockData;
		/// <summary>
		/// Fixed at 36 entries, one corner point index per slice, so there is no room for more than
		/// 36 slices.
		/// </summary>
		public int[] Corner;
		/// <summary>
		/// For slice s and point j, the horizontal value is at ((s*Points)+j)*2 and the vertical
		/// value at the next index.
		/// </summary>
		public int[] Data;
		public int Slices;
		public int Points;
		/// <summary>
		/// Current slice being shown and edited, 0-based.
		/// </summary>
		public int Slice;

		//********************************************************************
		// Public Properties
		//********************************************************************
			[ System.ComponentModel.Description("Font") ]
			[ System.ComponentModel.Category("Appearance") ]
			public FontEnum TextFont
			{ get { if (Font < 1000) Font = ConvertOldFontToNew(Font); return (FontEnum)(Font % 1000);  } set {  Font = (Font / 1000) * 1000 + (int)value; } }

			/// <summary>
			/// Same size*1000 plus font enum packing as in ToolCharBox.
			/// </summary>
			[ System.ComponentModel.Category("Appearance") ]
			[ System.ComponentModel.Description("Font Size") ]
			public int TextFontSize
			{ get { return Font/1000;  }  set { Font = (Font % 1000) + (Math.Max(2,value)*1000); }  }

			[ System.ComponentModel.Description("This color is used for the background.") ]
			[ System.ComponentModel.Category("Appearance") ]
			public virtual Color BackgroundColor
			{ get { return Brush1; }  set { Brush1 = value; } }

		//********************************************************************
		// Constructor
		//********************************************************************
		public ToolJJBlockData(int Num)
		{
			// Starts with 5 slices of 1000 synthetic points, 10000 ints in all. Slice 0 runs
			// horizontally from 10000 to 39970 with a sine of amplitude 10000 around 10000. Slices
			// 1-4 run from 0 to 49950 around 12000 with a sine that grows along the slice. Each
			// corner is then located by AnalyzeCorner.
			int i;
			Type = 1000; Number = Num;
			Brush1 = Color.LightSkyBlue;
			X2 = X1 + 200;
			Slices = 5;
			Slice = 0;
			Points = 1000;
			Data = new int[10000];
			Corner = new int[36];
			for (i=0; i<1000; i++)
			{
				Data[(i * 2) + 0] = (int)(10000.0 + ((double)i * 0.001 * 30000.0));
				Data[(i * 2) + 1] = (int)(10000.0 + (10000 * Math.Sin((double)i * 0.05)));
			}

			for (int j=1; j<5; j++)
			for (i=0; i<1000; i++)
			{
				Data[(i * 2) + 0 + (j*2000)] = (int)((double)i * 0.001 * 50000.0);
				Data[(i * 2) + 1 + (j*2000)] = (int)(12000 + ((double)i * 0.001 * 5000.0 * Math.Sin((double)i * 0.13)));
			}

			for (i=0; i<Slices; i++) Corner[i] = AnalyzeCorner(i);
		}

		//********************************************************
		// Make this object identical to TB an object of this type
		// Arrays are copied
		//********************************************************
		public override void CopyFrom(ToolBase TB)
		{
			// Copies Slices and Points and makes new copies of Data and Corner, so later edits to
			// either tool leave the other alone. The current Slice is not copied, and the source's
			// Corner must have at least 36 entries.
			ToolJJBlockData MyTB = (ToolJJBlockData)TB;
			base.CopyFrom(TB);
			Slices = MyTB.Slices;
			Points = MyTB.Points;
			if (MyTB.Data == null) Data = null;
			else
			{
				int count = MyTB.Data.Length;
				Data = new int[count];
				for (int i = 0; i < count; i++) Data[i] = MyTB.Data[i];
			}
			Corner = new int[36];
			for (int i = 0; i < 36; i++) Corner[i] = MyTB.Corner[i];
		}

		/// <summary>
		/// Draws the current slice with the horizontal value running right to left, 50000 units
		/// across the plot width wd, and the vertical value upward, 30000 units up the height ht.
		/// With wd 400, a value of 25000 lands at x 200 and a value of 0 at the right edge, x 400.
		/// </summary>
		private void PaintData(Object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			int x,y,xold,yold,wd,ht,i,j,k;
			int BorderSize = 50, BottomSize = 25;
			double X1, Y1;

			Rectangle CR = ((Control)sender).ClientRectangle;	// the whole picture, however little of it is repainted
			wd = CR.Width - BorderSize; ht = CR.Height - BottomSize;
			if ((wd < 1) || (ht < 1)) return;
			if (Data == null) return;
			// Guards the indexing below, which assumes exactly Slices*Points*2 values.
			if (Data.Length != Slices * Points * 2) return;
			if ((Slice < 0) || (Slice >= Slices)) return;
			Pen TransparentPen = new Pen(Color.Red, 2);
			Brush TransparentBrush = new SolidBrush(Color.White);
			Brush SolidBrush = new SolidBrush(Color.Black);
			Font F = new Font("Times New Roman",10);
			StringFormat T = new StringFormat();
			e.Graphics.FillRectangle(SolidBrush, 0, 0, wd + BorderSize, ht + BottomSize);

			xold = 0; yold = 0;
			for (j = 0; j < Points; j++)
			{
				x = (int)(wd - (Data[((Slice * Points) + j) * 2] * wd / 50000.0));
				y = (int)(ht - (Data[((Slice * Points) + j) * 2 + 1] * ht / 30000.0));
				if (j > 0) e.Graphics.DrawLine(Pens.Blue, xold, yold, x, y);
				xold = x; yold = y;
			}

			// The locals Y1 and X1 hide the position fields. Y1 holds the corner's horizontal
			// value and X1 its vertical one, marked with a red crosshair and a 20-pixel circle.
			Y1 = Data[((Slice * Points) + Corner[Slice]) * 2];
			X1 = Data[((Slice * Points) + Corner[Slice]) * 2 + 1];
			x = (int)(wd - (Y1 * wd / 50000.0));
			y = (int)(ht - (X1 * ht / 30000.0));
			e.Graphics.DrawLine(TransparentPen, 0, y, wd, y);
			e.Graphics.DrawLine(TransparentPen, x, 0, x, ht);
			e.Graphics.DrawEllipse(TransparentPen, x-10, y-10, 20, 20);

			// White strips to the right of and below the plot cover anything drawn past it and
			// then carry the scale labels.
			e.Graphics.FillRectangle(TransparentBrush, wd, 0, wd + BorderSize, ht + BottomSize);
			e.Graphics.FillRectangle(TransparentBrush, 0, ht, wd + BorderSize, ht + BottomSize);
			T.Alignment = StringAlignment.Far;
			T.LineAlignment = StringAlignment.Center;
			T.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
			T.Trimming = StringTrimming.None;
			// Labels every 5 mm at 1000 data units per mm: 0-25 mm up the right side, and 0-45 mm
			// along the bottom counted from the right edge.
			for (i = 0; i < 30; i += 5)
			{
				y = (int)(ht - (i * ht / 30.0));
				e.Graphics.DrawString(i.ToString() + "mm", F, SolidBrush, wd + BorderSize - 5.0f, y, T);
				e.Graphics.DrawLine(Pens.DimGray, 0, y, wd, y);
			}

			T.Alignment = StringAlignment.Center;
			for (k = 0; k < 50; k += 5)
			{
				x = (int)(wd - (k * wd / 50.0));
				e.Graphics.DrawString(k.ToString() + "mm", F, SolidBrush, x, ht + BottomSize - 10.0f, T);
				e.Graphics.DrawLine(Pens.DimGray, x, 0, x, ht);
			}

			TransparentPen.Dispose();
			TransparentBrush.Dispose();
			SolidBrush.Dispose();
			F.Dispose();
			T.Dispose();
		}

		/// <summary>
		/// Previous and Next wrap around the slice count. The label is 1-based, so index 4 of 5
		/// shows Slice 5 of 5.
		/// </summary>
		public void PreviousClicked(Object sender,EventArgs e)
		{
			Slice--;
			if (Slice < 0) Slice = Slices - 1;
			MyBlockData.labelSlice.Text = String.Format("Slice {0:D0} of {1:D0}", Slice + 1, Slices);
			MyBlockData.pictureBox1.Invalidate();
		}
		public void NextClicked(Object sender,EventArgs e)
		{
			Slice++;
			if (Slice >= Slices) Slice = 0;
			MyBlockData.labelSlice.Text = String.Format("Slice {0:D0} of {1:D0}", Slice + 1, Slices);
			MyBlockData.pictureBox1.Invalidate();
		}

		/// <summary>
		/// The corner buttons move the current slice's corner by 25 points or by 1, clamp it to
		/// 0..Points-1, and repaint.
		/// </summary>
		public void RadiusLessClicked(Object sender,EventArgs e)
		{
			Corner[Slice] = Corner[Slice] - 25;
			if (Corner[Slice] < 0) Corner[Slice] = 0;
			MyBlockData.pictureBox1.Invalidate();
		}
		public void RadiusGreaterClicked(Object sender,EventArgs e)
		{
			Corner[Slice] = Corner[Slice] + 25;
			if (Corner[Slice] >= Points) Corner[Slice] = Points - 1;
			MyBlockData.pictureBox1.Invalidate();
		}
		public void RadLessClicked(Object sender,EventArgs e)
		{
			Corner[Slice] = Corner[Slice] - 1;
			if (Corner[Slice] < 0) Corner[Slice] = 0;
			MyBlockData.pictureBox1.Invalidate();
		}
		public void RadGreaterClicked(Object sender,EventArgs e)
		{
			Corner[Slice] = Corner[Slice] + 1;
			if (Corner[Slice] >= Points) Corner[Slice] = Points - 1;
			MyBlockData.pictureBox1.Invalidate();
		}

		public void FindRadiusClicked(Object sender,EventArgs e)
		{
			Corner[Slice] = AnalyzeCorner(Slice);
			MyBlockData.pictureBox1.Invalidate();
		}


		/// <summary>
		/// Finds the first point of slice S where the profile rises steeply, with |dy/dx| above 10
		/// over a step whose horizontal value grows. It then walks back to the nearest earlier
		/// point whose horizontal value is at most 1990 below that point's value, stopping at index
		/// 1. For a steep step at index 500 with value 25000, it returns the last index before 500
		/// with a value of 23010 or less. With no steep step it returns 0.
		/// </summary>
		public int AnalyzeCorner(int S)
		{
			int i, j;
			double dy, dx, m, Min;

			if (Data == null) return 0;
			if ((Slice < 0) || (Slice >= Slices)) return 0;
			if (Data.Length != Slices * 2 * Points) return 0;
			j = 0; m = 10.0;
			for (i=1; i<Points; i++)
			{
				dy = Data[(S * Points * 2) + (i * 2) + 1] - Data[(S * Points * 2) + (i * 2) - 1];
				dx = Data[(S * Points * 2) + (i * 2)] - Data[(S * Points * 2) + (i * 2) - 2];
				if (dx > 0)
				{
					double temp = Math.Abs(dy / dx);
					if (temp > m)
					{
						j = i;
						// Setting i to Points ends the scan at the first steep step.
						i = Points;
					}
				}
			}
			Min = Data[(S * Points * 2) + (j * 2)] - 1990.0;
			while ((j > 1) && (Data[(S * Points * 2) + (j * 2)] > Min)) j--;
			return j;
		}

		/// <summary>
		/// Places slice j's corner at angle j*360/Slices degrees, with its horizontal value as the
		/// distance from the centre and its vertical value as its height. All outputs stay -1 when
		/// Data is missing or has the wrong length.
		/// </summary>
		public void AnalyzeOffsets(out double XOffset, out double YOffset, out double Radius,
                               out double Height, out double TiltAngle, out double TiltAmount)	
		{
            double xp, yp, thetap, a, b, V;
            double Sxp = 0, Syp = 0, SZp = 0, Sthetap = 0;

            XOffset = -1; YOffset = -1; Radius = -1; Height = -1; TiltAngle = -1; TiltAmount = -1;
            if (Data == null) return;
            if (Data.Length != Slices * 2 * Points) return;

            for (int j = 0; j < Slices; j++)
            {
                V = (double)Data[(j * Points * 2) + (Corner[j] * 2) + 1];
                a = (double)Data[(j * Points * 2) + (Corner[j] * 2)];
                thetap = (double)j * 2.0 * 3.141592653589793 / Slices;
                xp = a * Math.Cos(thetap);
                yp = a * Math.Sin(thetap);
                Sxp += xp;
                Syp += yp;
                SZp += V;
                Sthetap += xp * xp + yp * yp;
            }
            // Means of x, y, height and x²+y² over the slices.
            Sxp /= Slices;
            Syp /= Slices;
            SZp /= Slices;
            Sthetap /= Slices;

            double Sxx = 0, Syy = 0, Sxy = 0, SxZ = 0, SyZ = 0, SxT = 0, SyT = 0;
            for (int j = 0; j < Slices; j++)
            {
                V = (double)Data[(j * Points * 2) + (Corner[j] * 2) + 1];
                a = (double)Data[(j * Points * 2) + (Corner[j] * 2)];
                thetap = (double)j * 2.0 * 3.141592653589793 / Slices;
                xp = a * Math.Cos(thetap);
                yp = a * Math.Sin(thetap);
                Sxx += (xp - Sxp) * (xp - Sxp);
                Syy += (yp - Syp) * (yp - Syp);
                Sxy += (xp - Sxp) * (yp - Syp);
                SxZ += (V - SZp) * (xp - Sxp);
                SyZ += (V - SZp) * (yp - Syp);
                SxT += (xp * xp + yp * yp - Sthetap) * (xp - Sxp);
                SyT += (xp * xp + yp * yp - Sthetap) * (yp - Syp);
            }
            // Least-squares circle: solves the 2x2 normal equations for the centre (XOffset,
            // YOffset) by Cramer's rule, and the radius follows from the centre and the means. The
            // shared determinant Sxx*Syy-Sxy² is zero with fewer than three slices, because the
            // corner points then lie on one line.
            a = 0.5 * (SxT * Syy - SyT * Sxy) / (Sxx * Syy - Sxy * Sxy);
            b = 0.5 * (Sxx * SyT - Sxy * SxT) / (Sxx * Syy - Sxy * Sxy);
            XOffset = a; YOffset = b;
            Radius = Math.Sqrt(a * a + b * b + (Sthetap - 2.0 * a * Sxp - 2.0 * b * Syp));

            // Least-squares plane height = a*x + b*y + c from the same equations, with (-a, -b, 1)
            // as its normal scaled to unit length. Height works out to c, the plane's height at x
            // = y = 0.
            a = (SxZ * Syy - SyZ * Sxy) / (Sxx * Syy - Sxy * Sxy);
            b = (Sxx * SyZ - Sxy * SxZ) / (Sxx * Syy - Sxy * Sxy);
            double m = -a, n = -b, o = 1, p = (a * Sxp + b * Syp - SZp), c1 = Math.Sqrt(m * m + n * n + o * o);
            m = m / c1;
            n = n / c1;
            o = o / c1;
            p = p / c1;
            Height = -p / o;
            // Angles are in thousandths of a degree (180000/pi per radian). TiltAngle is the
            // direction of the normal's horizontal part, and TiltAmount is the normal's angle from
            // vertical.
            TiltAngle = (180000.0 * Math.Atan2(m, n)) / Math.PI;
            TiltAmount = (180000.0 * Math.Atan2(Math.Sqrt(m * m + n * n), o)) / Math.PI;
		}

		/// <summary>
		/// Builds the JJBlockData control, always wiring painting and the slice and corner buttons.
		/// With Development equal to 1, mouse events go to the parent; otherwise the Analyze button
		/// goes to the parent's ToolJJBlockDataClicked. Both the control and that button carry the
		/// tool Number as their Name.
		/// </summary>
		public override void Activate(ServoForm Parent)
		{
			if (Active == false)
			{
				Active = true;
				ParentForm = Parent;
				MyBlockData = new JJBlockData();
				MyBlockData.Name = Convert.ToString(Number);
				MyBlockData.buttonAnalyze.Name = Convert.ToString(Number);
				MyBlockData.Location = new Point(X1, Y1);
				MyBlockData.Size = new Size(X2 - X1, Y2 - Y1);
				MyBlockData.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(PaintData);
				MyBlockData.buttonPrevious.Click += new EventHandler(PreviousClicked);
				MyBlockData.buttonNext.Click += new EventHandler(NextClicked);
				MyBlockData.buttonRadiusGreater.Click += new EventHandler(RadiusGreaterClicked);
				MyBlockData.buttonRadiusLess.Click += new EventHandler(RadiusLessClicked);
				MyBlockData.buttonRadGreater.Click += new EventHandler(RadGreaterClicked);
				MyBlockData.buttonRadLess.Click += new EventHandler(RadLessClicked);
				MyBlockData.buttonFindRadius.Click += new EventHandler(FindRadiusClicked);
                if (Parent.Development == 1)
                {
                    MyBlockData.MouseDown += new System.Windows.Forms.MouseEventHandler(Parent.ToolMouseDown);
                    MyBlockData.MouseUp += new System.Windows.Forms.MouseEventHandler(Parent.ToolMouseUp);
                    MyBlockData.MouseMove += new System.Windows.Forms.MouseEventHandler(Parent.ToolMouseMove);
                }
                else
                {
                    MyBlockData.buttonAnalyze.Click += new EventHandler(Parent.ToolJJBlockDataClicked);
                }
				Parent.AddToMainPanel(MyBlockData);
			}
		}

		/// <summary>
		/// Moves MyBlockData as well, so it needs Activate to have run first.
		/// </summary>
		public override void Resize(int x1, int y1, int x2, int y2)
		{
			X1 = x1; Y1 = y1; X2 = x2; Y2 = y2;
			MyBlockData.Location = new Point(X1, Y1);
			MyBlockData.Size = new Size(X2 - X1, Y2 - Y1);
		}

		/// <summary>
		/// Removes and disposes the control and drops the parent; a later Activate builds a new
		/// one.
		/// </summary>
		public override void DeActivate()
		{
			if (Active == true)
			{
				ParentForm.RemoveFromMainPanel(MyBlockData);
				MyBlockData.Dispose();
				Active = false;
				ParentForm = null;
			}
		}
	}


////// End of the File //////
}
