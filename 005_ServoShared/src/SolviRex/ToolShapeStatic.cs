/*
 * Draws a fixed shape with text on a page, rotated about the centre of its bounding box. The
 * properties expose ToolBase fields to a property grid, clamping or converting values on the way
 * in. Font packs two values into one integer: the size times 1000 plus the face code.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;


namespace SolviRex
{
	[Serializable()]
	public class ToolShapeStatic : ToolBase
	{
		///////////////////////////////////////////////////////////////////////////////////
		//
		//  This Class adds any static shape or text to the page
		//  A user can put a line around a group or text on the page - forever
		//
		///////////////////////////////////////////////////////////////////////////////////


		/// <summary>
		/// //////////////////////////////////////////////////////////////////////////////////////////////////
		/// 
		///  The EditShape property sets and reads all the parameters of a tool shape
		///   at once.  It is used on a property grid shape editor
		/// 
		/////////////////////////////////////////////////////////////////////////////////////////////////////
		/// </summary>
		[Editor(typeof(EditorShape), typeof(System.Drawing.Design.UITypeEditor)), Category("Appearance"), Description("Shape")]
		public EditShapeStruct Shapee
		{
			// Bundles the geometry and the three colors for the shape editor.
			get
			{
				EditShapeStruct R;
				R.Shape=Shape;
				R.Angle=Angle;
				R.XAdjust=XAdjust;
				R.YAdjust=YAdjust;
				R.Pen=Pen1;
				R.Brush=Brush1;
				R.TextColor=TextColor1;
				return R;
			}
			set
			{
				// The setter writes back only the four geometry fields; the pen, brush and text
				// colors keep their current values.
				EditShapeStruct EV=value;
				Shape=EV.Shape;
				Angle=EV.Angle;
				XAdjust=EV.XAdjust;
				YAdjust=EV.YAdjust;
			}
		}
		[Category("Appearance"), Description("Font")]
		public FontEnum TextFont
		{
			get
			{
				// A value under 1000 has no size part and is converted first, so reading this
				// property can change Font. For example, Font 12003 reads as size 12 and face 3.
				if(Font<1000)
					Font=ConvertOldFontToNew(Font);
				return (FontEnum)(Font%1000);
			}
			set
			{
				// Keeps the size part and replaces the face: Font 12003 set to face 5 becomes
				// 12005.
				Font=(Font/1000)*1000+(int)value;
			}
		}	
		[Description("Font Size"), Category("Appearance")]
		public int TextFontSize
		{
			get
			{
				int T;

				T=Font/1000;
				return T;
			}
			set
			{
				// Keeps the face and sets the size to at least 2: Font 12003 set to 14 becomes
				// 14003, and set to 1 becomes 2003.
				Font=(Font%1000)+Math.Max(2, value)*1000;
			}
		}
		[Description("Text"), Category("Appearance"), Editor(typeof(LongStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TextString
		{
			get
			{
				return Text;
			}
			set
			{
				Text=value;
			}
		}
		[Category("Appearance"), Description("Text Alignment")]
		public System.Drawing.ContentAlignment TextAlignment
		{
			get
			{
				// Codes 0 to 8 go row by row from top-left to bottom-right; any other code reads
				// as TopRight.
				switch(Justification)
				{
					case 0: return ContentAlignment.TopLeft;
					case 1: return ContentAlignment.TopCenter;
					case 2: return ContentAlignment.TopRight;
					case 3: return ContentAlignment.MiddleLeft;
					case 4: return ContentAlignment.MiddleCenter;
					case 5: return ContentAlignment.MiddleRight;
					case 6: return ContentAlignment.BottomLeft;
					case 7: return ContentAlignment.BottomCenter;
					case 8: return ContentAlignment.BottomRight;
					default: return ContentAlignment.TopRight;
				}
			}
			set
			{
				// A value not listed leaves the code at 0, which is TopLeft.
				Justification=0;
				switch(value)
				{
					case ContentAlignment.TopLeft: Justification=0; break;
					case ContentAlignment.TopCenter: Justification=1; break;
					case ContentAlignment.TopRight: Justification=2; break;
					case ContentAlignment.MiddleLeft: Justification=3; break;
					case ContentAlignment.MiddleCenter: Justification=4; break;
					case ContentAlignment.MiddleRight: Justification=5; break;
					case ContentAlignment.BottomLeft: Justification=6; break;
					case ContentAlignment.BottomCenter: Justification=7; break;
					case ContentAlignment.BottomRight: Justification=8; break;
				}
			}
		}
		[Description("This color is used for text."), Category("Appearance")]
		public System.Drawing.Color TextColor
		{
			get
			{
				return TextColor1;
			}
			set
			{
				TextColor1=value;
			}
		}
		[Description("This color is used for borders."), Category("Appearance")]
		public System.Drawing.Color BorderColor
		{
			get
			{
				return Pen1;
			}
			set
			{
				Pen1=value;
			}
		}
		[Description("This color is used to fill objects."), Category("Appearance")]
		public System.Drawing.Color FillColor
		{
			get
			{
				return Brush1;
			}
			set
			{
				Brush1=value;
			}
		}
		[Category("Appearance"), Description("Border thickness can range from 0 to 5 pixels.")]
		public virtual int BorderThickness
		{
			get
			{
				return Thickness1;
			}
			set
			{
				// Clamped to 0..5, so 7 becomes 5 and -1 becomes 0.
				Thickness1=Math.Min(5, Math.Max(0, value));
			}
		}
	

		public ToolShapeStatic(int Num):base()
		{
			Type=12;	//text
			Number=Num;
			Shape=1; //rectangle
			Brush1=Color.LightSkyBlue;
			Text="Text";
		}

		public override void Draw(Graphics dc, double Value)
		{
			Pen P;
			Brush B;
			int W, H;
			float CenterX, CenterY;

			P=new Pen(Pen1, Thickness1);

			// The centre is truncated to whole pixels, and the absolute width and height let
			// corners be given in either order.
			CenterX=(int)((X1+X2)/2.0f);
			CenterY=(int)((Y1+Y2)/2.0f);
			W=Math.Abs(X2-X1);
			H=Math.Abs(Y2-Y1);
			// Translating to the centre and then rotating makes ShapeMaker draw around the origin,
			// so the shape turns about its own centre.
			dc.TranslateTransform(CenterX, CenterY);
			dc.RotateTransform((float)Angle);
			ShapeMaker.Draw(dc, Shape, W, H, XAdjust, YAdjust, Pen1, Brush1, TextColor1, Thickness1);
			B=new SolidBrush(TextColor1);
			// Text is drawn after the shape and under the same transform, so it sits on top and
			// rotates with it.
			DrawText(dc, Text, B, W, H);
			B.Dispose();
			P.Dispose();
		}
	}
}
