/*
 * Makes a general tool record act as a window by mapping its generic fields onto named
 * property-grid properties. X1 and Y1 hold the width and height, Brush1 the background colour,
 * Text the title, Text2 an image file name, and MaxValue the update rate. Draw fills a rectangle
 * from the origin that is X1 wide and Y1 high.
 */
namespace SolviRex
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml.Serialization;

	[Serializable]
	public class ToolWindow : ToolBase
	{
		/// <summary>
		/// This is |X2-X1|. Because the constructor sets X2 to 0, it equals the width while that
		/// width is non-negative.
		/// </summary>
		[Browsable(false)]public override int SizeWidth
		{get{return Math.Abs(X2-X1);}}

		[Browsable(false)]public override int SizeHeight
		{get{return Math.Abs(Y2-Y1);}}

		/// <summary>
		/// This reads the same X1 field that WindowWidth edits, so changing the width also moves
		/// the reported position.
		/// </summary>
		[Browsable(false)]public override int PositionX
		{get{return X1;}}

		[Browsable(false)]public override int PositionY
		{get{return Y1;}}

		[Category("Appearance"),Description("The horizontal size of this window."),ReadOnly(false)]
		public int	WindowWidth	
		{get{return X1;}set{X1=value;}}

		[Category("Appearance"),Description("The vertical size of this window."),ReadOnly(false)]
		public int	WindowHeight	
		{get{return Y1;}set{Y1=value;}}

		[Category("Appearance"),Description("This color is used to fill the client area of the window.")]
		public Color	BackgroundColor
		{get{return Brush1;}	set{Brush1 = value;}}

		[Category("Appearance"),Description("Text"), Editor(typeof(LongStringEditor),typeof (System.Drawing.Design.UITypeEditor))]
		public string Title 
		{get{return Text;}set{Text = value;}}

		[Category("Appearance"),Description("Type the filename of a graphics file (.bmp, .jpg, etc.) to use as a background for this window."), Editor(typeof(LongStringEditor),typeof (System.Drawing.Design.UITypeEditor))]
		public string BackgroundImage
		{get{return Text2;}set{Text2 = value;}}

		[Category("Appearance"),Description("Update rate for this window (in seconds).")]
		public virtual double UpdateRate
		{get{return MaxValue;}set{MaxValue = value;}}

		public ToolWindow(int Num)
		{
			Type = 1;
			Number = Num;
			X1=500;
			Y1=350;
			X2=0;
			Y2=0;
		
			Brush1 = Color.White;		// Background Color
			Text = "Window #1";			// Window Title
			// The default update rate is 0.25 seconds.
			MaxValue = 0.25;			// Update Rate
		}

		public override void Draw(Graphics dc, double Value)
		{
			Rectangle r;

			r = new Rectangle();
			r.X = 0;
			r.Width = X1;
			r.Y = 0;
			r.Height = Y1;

			SolidBrush backBrush;
			backBrush = new SolidBrush(Brush1);

			// If there is no background image then
			// fill in the background with a solid color.
			if (Text2.Length <= 2)
				dc.FillRectangle(backBrush, r);

			// The brush is created on every draw, so it is disposed here to release its GDI
			// resource.
			backBrush.Dispose();
		}
	}
}
