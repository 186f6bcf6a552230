/*
 * Describes a drawable shape whose look switches between a normal and a highlighted set of
 * colours, thicknesses and text, depending on the variable value passed to DrawMotion. Most
 * properties are designer-facing views over ToolBase fields. The four Motion fields are the
 * class's own state, and SaveXml/LoadXml, Save/Load and CopyFrom each carry exactly those four on
 * top of the base data. The binary Save and Load must keep the same field order: two ints and then
 * two doubles.
 */
namespace SolviRex
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.IO;
	using System.Xml;


	[Serializable]
	public class ToolShape: ToolBase  
	{

		/// <summary>
		/// Stored as an int and exposed through Direction as MotionDirectionEnum; 0 is the default
		/// and is not written to XML.
		/// </summary>
		public int MotionType;			// Allows object to move across/up/down
		/// <summary>
		/// Set through BaseObject, which clamps it to 0..999.
		/// </summary>
		public int MotionBase; 			// Used for relative motion
		public double MotionMin;			// Value for no motion
		public double MotionMax;			// Value for MaxTravel motion

		// -----------------------------------
		// Font
		// -----------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("Font")]
		public FontEnum TextFont
		{
			get
			{
				// Font packs size*1000 plus the font number. Values under 1000 are first converted
				// by ConvertOldFontToNew and stored back, so 14002 reads as font 2.
				if( Font < 1000 )
				  Font = ConvertOldFontToNew( Font );

				return(FontEnum)(Font%1000);
			}
			set
			{
				// Only the font part changes and the size part is kept, e.g. 14002 set to 7
				// becomes 14007.
				Font = (Font/1000)*1000 + (int)value;
			}
		}


		// -----------------------------------
		// Font Size
		// -----------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("Font Size")]
		public int TextFontSize
		{
			get
			{
				return Font/1000 ;
			}
			set
			{
				// Sizes below 2 are raised to 2, so setting 0 on font 2 stores 2002.
				Font = Font%1000 + (Math.Max(2,value))*1000;
			}
		}


		// --------------------------------------
		// Text
		// --------------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("Text")]
		[EditorAttribute(typeof(LongStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TextString
		{
			get
			{
                return Text;
			}
			set
			{
                Text = value;
			}
		}


		// ------------------------------------
		// Text Alignment 
		// ------------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("Text Alignment")]

		public ContentAlignment TextAlignment
		{
			get
			{
				    // Maps the stored Justification code to the matching ContentAlignment. An
				    // unrecognised code reads back as TopRight.
				    switch( (HorzAlignment)Justification )
				    {
				      case HorzAlignment.Left_Top:
					      return ContentAlignment.TopLeft;

				      case HorzAlignment.Center_Top:
					      return ContentAlignment.TopCenter;

				      case HorzAlignment.Right_Top:
					      return ContentAlignment.TopRight;

				      case HorzAlignment.Left_Middle:
					      return ContentAlignment.MiddleLeft;

				      case HorzAlignment.Center_Middle:
					      return ContentAlignment.MiddleCenter;

				      case HorzAlignment.Right_Middle:
					      return ContentAlignment.MiddleRight;

				       case HorzAlignment.Left_Bottom:
					      return ContentAlignment.BottomLeft;
			
				      case HorzAlignment.Center_Bottom:
					      return ContentAlignment.BottomCenter;

				      case HorzAlignment.Right_Bottom:
					      return ContentAlignment.BottomRight;

				      default:
					      return ContentAlignment.TopRight; 
			      }
			}
			set
			{
			   // Starts from Left_Top so that an alignment value not listed below leaves Left_Top
			   // stored.
			   Justification = (int)HorzAlignment.Left_Top;

			   switch( (ContentAlignment)value )
			   {
			     case ContentAlignment.TopLeft:
		             Justification = (int)HorzAlignment.Left_Top;
		    		 break;

			     case ContentAlignment.TopCenter:
			         Justification = (int)HorzAlignment.Center_Top;
		    		 break;

			     case ContentAlignment.TopRight:
		             Justification = (int)HorzAlignment.Right_Top;
		    		 break;

			     case ContentAlignment.MiddleLeft:
		             Justification = (int)HorzAlignment.Left_Middle;
		    		 break;

			     case ContentAlignment.MiddleCenter:
			    		Justification = (int)HorzAlignment.Center_Middle;
		    		 break;

			     case ContentAlignment.MiddleRight:
		    	    Justification = (int)HorzAlignment.Right_Middle;
		    		 break;

			     case ContentAlignment.BottomLeft:
	            	Justification = (int)HorzAlignment.Left_Bottom;
			    	 break;

			    case ContentAlignment.BottomCenter:
		    	    Justification = (int)HorzAlignment.Center_Bottom;
			    	 break;

			    case ContentAlignment.BottomRight:
		    	    Justification = (int)HorzAlignment.Right_Bottom;
		    		 break;

			    }
			}
		}

		// ---------------------------------------
		// Shape Selection
		// ---------------------------------------
        [Category("Appearance")]
		[DescriptionAttribute("Shape")]
		[EditorAttribute(typeof(EditorShape), typeof(System.Drawing.Design.UITypeEditor))]
		public EditShapeStruct Shapee
		{
			get
			{
				// Every field of the struct is filled from the current shape state so the editor
				// sees the full appearance.
				EditShapeStruct E;

				E.Shape = Shape;
				E.Angle = Angle;
				E.XAdjust = XAdjust;
				E.YAdjust = YAdjust;
				E.Pen = Pen1;
				E.Brush = Brush1;
				E.TextColor = TextColor1;

				return E;

			}
			set
			{
				EditShapeStruct E = value;

				// Only shape, angle and the two adjustments are taken back. The colours in the
				// struct are not written; they are set through the colour properties instead.
				Shape = E.Shape;
				Angle = E.Angle;
				XAdjust = E.XAdjust;
				YAdjust = E.YAdjust;

			}


		}
		// -----------------------------------
		// Motion Direction
		// -----------------------------------
		[Category("Motion")]
		[DescriptionAttribute("Direction to move based on the value of the Variable Expression.")]
		public MotionDirectionEnum Direction
		{
			get
			{
			  return (MotionDirectionEnum)MotionType;
			}
			set
			{
			  MotionType = (int)value;
			}

		}

		// ---------------------------------
		// Motion Distance
		// ---------------------------------
		[Category("Motion")]
		[DescriptionAttribute("Amount to move (pixels or degrees) when the Variable Expression is at its Minimum Value.")]
		public double DistanceMin
		{
			get
			{
				return MotionMin;
			}
			set
			{
				MotionMin = value;
			}
		}

		[Category("Motion")]
		[DescriptionAttribute("Amount to move (pixels or degrees) when the Variable Expression is at its Maximum Value.")]
		public double DistanceMax
		{
			get
			{
				return MotionMax;
			}
			set
			{
				MotionMax = value;
			}
		}

		// ---------------------------------
		// Motion Base Object
		// ---------------------------------
		[Category("Motion")]
		[DescriptionAttribute("Base object number.")]
		public int BaseObject
		{
			get
			{
				return MotionBase;
			}
			set
			{
				// Clamped to 0..999, so -5 stores 0 and 1500 stores 999.
				MotionBase = Math.Min( 999, Math.Max( 0, value ));
			}
		}


		// ---------------------------------
		// Text Color
		//  -------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("This color is used for text.")]
		public Color TextColor
		{
			get
			{
				return TextColor1;
			}
			set
			{
				TextColor1 = value;
			}
		}

		// ---------------------------------
		// Border Color
		//  -------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("This color is used for borders.")]
		public Color BorderColor
		{
			get
			{
				return Pen1;
			}
			set
			{
				Pen1 = value;
			}
		}

		// ---------------------------------
		// Fill Color
		//  -------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("This color is used to fill objects.")]
		public Color FillColor
		{
			get
			{
				return Brush1;
			}
			set
			{
				Brush1 = value;
			}
		}

		[Category("Appearance")]
		[DescriptionAttribute("Border thickness can range from 0 to 5 pixels.")]
		public virtual int BorderThickness
		{
			get { return Thickness1; }
			set
			{
				// Normal border width, clamped to 0..5 pixels; DrawMotion uses it while the shape
				// is not highlighted.
				Thickness1 = Math.Min( 5, Math.Max( 0, value ));
			}
		}


		// ---------------------------------
		// Highlighting
		//  -------------------------------
		[Category("Appearance (When Highlighted)")]
		[DescriptionAttribute("Choose VariableExpression to highlight the shape whenever the VariableExpression is between the MinValue and MaxValue setpoints.")]
		public HighlightEnum Highlighting
		{
			get
			{
				// Stored as the int EnableHighlight, which DrawMotion tests against 0 and 2 to
				// choose the normal or lit appearance.
				return (HighlightEnum)EnableHighlight;
			}
			set
			{
				EnableHighlight = (int)value;
			}
		}

		// ---------------------------------
		// Lit Text Color
		//  -------------------------------
		[Category("Appearance (When Highlighted)")]
		[DescriptionAttribute("This color will replace the TextColor when an object is highlighted.")]
		public Color LitTextColor
		{
			get
			{
				return TextColor2;
			}
			set
			{
				TextColor2 = value;
			}
		}

		// ---------------------------------
		// Lit Border Color
		//  -------------------------------
		[Category("Appearance (When Highlighted)")]
		[DescriptionAttribute("This color will replace the BorderColor when an object is highlighted.")]
		public Color LitBorderColor
		{
			get
			{
				return Pen2;
			}
			set
			{
				Pen2 = value;
			}
		}

		// ---------------------------------
		// Lit Fill Color
		//  -------------------------------
		[Category("Appearance (When Highlighted)")]
		[DescriptionAttribute("This color will replace the FillColor when an object is highlighted.")]
		public Color LitFillColor
		{
			get
			{
				return Brush2;
			}
			set
			{
				Brush2 = value;
			}
		}

		[Category("Appearance (When Highlighted)")]
		[DescriptionAttribute("This value will replace the BorderThickness value when an object is highlighted.")]
		public int LitBorderThickness
		{
			get { return Thickness2; }
			set
			{
				// Lit border width, clamped to 0..5 pixels; DrawMotion uses it in place of
				// Thickness1 when highlighted.
				Thickness2 = Math.Min( 5, Math.Max( 0, value ));
			}
		}



		// --------------------------------------
		// Lit Text
		// --------------------------------------
		[Category("Appearance (When Highlighted)")]
		[DescriptionAttribute("Text")]
		[EditorAttribute(typeof(LongStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string LitTextString
		{
			get
			{
				return Text2;
			}
			set
			{
				Text2 = value;
			}
		}


		// --------------------------------
		// Variable
		// --------------------------------
		[Category("Variable Expression")]
		[DescriptionAttribute("This variable expression will be evaluated to provide highlighting, animations, etc...")]
		[EditorAttribute( typeof(VarEditSlider), typeof(System.Drawing.Design.UITypeEditor))]
        public virtual VarRefStruct[] Variable
		{
			get
			{
				return VarRef;
			}
			set
			{
				VarRef = value;
			}
		}

		// -------------------------------
		//  Expression Max
		// -------------------------------
		[Category("Variable Expression")]
		[DescriptionAttribute("Maximum value for the Variable Expression.")]
		public virtual double ExpressionMax
		{
			get { return MaxValue; }
			set
			{
				MaxValue = value;
			}
		}

		// ------------------------------------
		//  Expression Min
		// ------------------------------------
		[Category("Variable Expression")]
		[DescriptionAttribute("Minimum value for the Variable Expression.")]
		public virtual double ExpressionMin
		{
			get { return MinValue; }
			set
			{
				MinValue = value;
			}
		}



		// ---------------------------------
		// Constructor
		// ---------------------------------
		public ToolShape( int Num )
		{
			Type = (int)TypeEnum.Shape;

			Number = Num;

            // Set defaults
            Shape = 202;
			Pen1 = Color.Silver;			// Border color
			Brush1 = Color.Red;			// Fill color
			Pen2 = Color.Silver;			// Lit Border color
			Brush2 = Color.LimeGreen;	// Lit Fill color
			Text = "Off";
			Text2 = "On";
			// With the highlight range 0.5..1.5 and range-based highlighting, a value of 1 draws
			// lit and values of 0 or 2 draw normal.
			MinValue = 0.5;
			MaxValue = 1.5;

			MotionType = 0;
			MotionMin = 0;
			MotionMax = 0;
			MotionBase = 0;

			Highlighting = HighlightEnum.VariableExpression;
			// A single variable reference is created so the shape has an expression to evaluate
			// from the start.
			VarRef = new VarRefStruct[1];
			VarRef[0].VarNumber = 900;

		}


		// ---------------------------------
		// Save Xml
		// ---------------------------------
		public override void SaveXml( XmlTextWriter w )
		{
			w.WriteStartElement("","Tool","");

			SaveBaseData( w );

			// Output only if the value is not the default
			if( MotionType != 0 )
			   w.WriteElementString("MotionType",MotionType.ToString());

			if( MotionBase != 0 )
			   w.WriteElementString("MotionBase",MotionBase.ToString());

			if( MotionMin != 0 )
			   w.WriteElementString("MotionMin",MotionMin.ToString("F6") );

			if( MotionMax != 0 )
			   w.WriteElementString("MotionMax",MotionMax.ToString("F6") );

			w.WriteEndElement();
		}


		// ------------------------------
		// Save
		// ------------------------------
		public override void Save(BinaryWriter bw )
		{
		   base.Save( bw );

		   // Order after the base data is MotionType, MotionBase, MotionMin, MotionMax, and Load
		   // reads the same sequence.
		   bw.Write( MotionType );
		   bw.Write( MotionBase );
		   bw.Write( MotionMin );
		   bw.Write( MotionMax );

		}

		// -------------------------------
		// Load Xml
		// -------------------------------
		public override int LoadXml( XmlNode N )
		{

			int result;
			XmlNode nd;

			result = base.LoadXml( N );

			// The base fields are loaded before the element name is checked, so a -1 can follow a
			// partial base load.
			if( N.Name != "Tool" )
				return -1;

			nd = N.FirstChild;

			while( nd != null )
			{

				try
				{
					switch( nd.Name )
					{
		    			case "MotionType"   : MotionType = Convert.ToInt32( nd.InnerXml ); break;
			    		case "MotionBase"	 : MotionBase = Convert.ToInt32( nd.InnerXml ); break;
			    		case "MotionMin"    : MotionMin = Convert.ToDouble( nd.InnerXml ); break;
			    		case "MotionMax" 	 : MotionMax = Convert.ToDouble( nd.InnerXml ); break;
			    	}
				}
				catch
				{
					// A value that fails to convert marks the result -2, but the remaining
					// siblings are still processed.
					result = -2;
				}
				nd = nd.NextSibling;
			}

			return result;

		}

		// -------------------------------
		// Load
		// -------------------------------
		public override void Load(BinaryReader br, int Ver )
		{
		   base.Load( br, Ver );

		   // Unlike the version check in ToolGraph.Load, these four values are read
		   // unconditionally, so every stream reaching here must contain them.
		   MotionType = br.ReadInt32();
		   MotionBase = br.ReadInt32();
		   MotionMin = br.ReadDouble();
		   MotionMax = br.ReadDouble();

		}


        // ------------------------------
        // Copy 
        // ------------------------------
		public override void CopyFrom( ToolBase TB )
		{
		   // The cast comes before base.CopyFrom, so a source that is not a ToolShape throws
		   // InvalidCastException before any field is copied.
		   ToolShape T = (ToolShape)TB;

		   base.CopyFrom( TB );

		   MotionType = T.MotionType;
		   MotionBase = T.MotionBase;
	       MotionMin = T.MotionMin;
		   MotionMax = T.MotionMax;

		}


		// ------------------------------
		// Draw
		// -----------------------------
		public override  void DrawMotion(Graphics dc, double Value, int x1, int y1, int x2, int y2, double angle ){

			Brush br1;
			float cx,cy;
			int cw, ch;


			// Absolute differences let the corners come in either order, so (100,50)-(20,10) gives
			// an 80 by 40 shape.
			cw = Math.Abs( x2 - x1 );
			ch = Math.Abs( y2 - y1 );

			// A zero-width or zero-height shape draws nothing, and the graphics transform is left
			// untouched.
			if( cw <= 0 || ch <= 0 )
				return;

			cx = (float)(x1+x2)/2;
			cy = (float)(y1+y2)/2;


			// The origin moves to the shape's centre and rotates by the angle argument, not by the
			// Angle field, before ShapeMaker draws.
			dc.TranslateTransform( cx,cy );
			dc.RotateTransform( (float)angle);

			// The normal look is used when highlighting is off (0), or when it is 2 and there is
			// no variable or Value lies outside MinValue..MaxValue. Any other EnableHighlight
			// value always draws lit, and the range bounds count as inside.
			if( (EnableHighlight == 0) || ( (EnableHighlight == 2) && ( VarRef == null || (Value < MinValue) || (Value > MaxValue) ) ))
			{
				ShapeMaker.Draw( dc, Shape, cw, ch, XAdjust, YAdjust, Pen1, Brush1, TextColor1, Thickness1 );
				br1 = new SolidBrush( TextColor1 );
				DrawText( dc, Text, br1, cw, ch );
			}
			else
			{
				ShapeMaker.Draw( dc, Shape, cw, ch, XAdjust, YAdjust, Pen2, Brush2, TextColor2, Thickness2 );
				br1 = new SolidBrush( TextColor2 );
				DrawText( dc, Text2, br1, cw, ch );
			}

            // The brush is created in whichever branch ran, so it always exists here.
            br1.Dispose();

		}


	}
}
