/*
 * Draws a bit field as a row of lamps. Draw splits the box into one cell per bit along its longer
 * side and paints each cell with ShapeMaker. Lit or unlit colours come from that bit of the value.
 * The public properties are property-grid views onto the shared ToolBase fields. The constructor
 * sets up one reference extracting 8 bits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace SolviRex
{
	/// <summary>
	/// A row of lamps, one per bit extracted by the variable expression (VarBitLength bits from VarBit1),
	/// laid along the longer side of the tool, lowest bit first; the Angle turns the row.  Lit lamps use Pen2/Brush2.
	/// </summary>
	[Serializable]
	public class ToolBitArray : ToolBase
	{
		[Category("Variable Expression"), Description("The variable and the bits shown, one lamp a bit.")]
		[Editor(typeof(VarEditBitArray), typeof(UITypeEditor))]
		public virtual VarRefStruct[] Variable { get { return VarRef; } set { VarRef = value; } }

		[Category("Appearance"), Description("Lamp shape")]
		public ShapeEnum LampShape { get { return (ShapeEnum)Shape; } set { Shape = (int)value; } }

		[Category("Appearance"), Description("Rotation Angle in degees (90 turns the row horizontal).")]
		public double RotationAngle { get { return Angle; } set { Angle = value; } }

		[Category("Appearance"), Description("This color is used for unlit lamps.")]
		public Color FillColor { get { return Brush1; } set { Brush1 = value; } }

		[Category("Appearance"), Description("This color is used for lit lamps.")]
		public Color LitFillColor { get { return Brush2; } set { Brush2 = value; } }

		[Category("Appearance"), Description("This color is used for lamp borders.")]
		public Color BorderColor { get { return Pen1; } set { Pen1 = Pen2 = value; } }

		public ToolBitArray(int Num)
		{
			Type = (int)TypeEnum.BitArray;
			Number = Num;
			Shape = (int)ShapeEnum.CircleLamp;
			Brush1 = Color.DarkRed;
			Brush2 = Color.Red;
			Pen1 = Pen2 = Color.Silver;
			VarRef = new VarRefStruct[1];
			VarRef[0].VarNumber = 900;
			VarRef[0].VarBitExtract = 1;
			VarRef[0].VarBitLength = 8;
			VarRef[0].VarRawMax = VarRef[0].VarScaledMax = 100.0;
		}

		/// <summary>The number of lamps: the bits the expression extracts.</summary>
		[Browsable(false)]
		public int Bits { get { return VarRef == null ? 0 : Math.Max(0, Math.Min(64, VarRef[0].VarBitLength)); } }

		public override void Draw(Graphics dc, double Value)
		{
			int n = Bits, w = X2 - X1, h = Y2 - Y1;
			if (n == 0 || w <= 0 || h <= 0) return;
			// The value is truncated to a long and bit k is tested, so 5 lights lamps 0 and 2.
			long v = (long)Value;
			dc.TranslateTransform((X1 + X2) * 0.5f, (Y1 + Y2) * 0.5f);
			dc.RotateTransform((float)Angle);
			// After this the row always runs along local y, whichever side of the box is longer.
			if (w > h) { dc.RotateTransform(-90); int t = w; w = h; h = t; }
			// With h 100 and 8 bits the cells are 12.5 pixels, lamp 0 is centred at -43.75, and
			// each lamp is drawn 2 pixels smaller than its cell.
			float cell = h / (float)n;
			for (int k = 0; k < n; k++)
			{
				bool Lit = ((v >> k) & 1) != 0;
				dc.TranslateTransform(0, -h * 0.5f + cell * (k + 0.5f));
				ShapeMaker.Draw(dc, Shape, Math.Max(1, w - 2), Math.Max(1, (int)cell - 2), XAdjust, YAdjust, Lit ? Pen2 : Pen1, Lit ? Brush2 : Brush1, TextColor1, Thickness1);
				// Undoes the step translation so the next lamp is placed from the row centre
				// again.
				dc.TranslateTransform(0, h * 0.5f - cell * (k + 0.5f));
			}
		}
	}
}
