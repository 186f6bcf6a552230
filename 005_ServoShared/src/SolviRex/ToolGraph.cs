/*
 * Draws a rotatable strip chart that keeps a history of samples for each pen in VarRef, plus the
 * designer properties and the XML and binary persistence for its two own settings. Many properties
 * are thin views over ToolBase fields (Pen1, Brush1, Thickness1, XAdjust, YAdjust and others),
 * some of them with clamping. On each Draw, Activate first resizes Data to pens times Storage.
 * When Auto is 1, each pen's history then shifts one slot and takes the engine's current variable
 * value before the lines are plotted. Save and Load must write and read Auto and Storage in the
 * same order after the base data.
 */
namespace SolviRex
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Drawing2D;
	using System.Xml;
	using System.IO;
	using System.ComponentModel;

	[Serializable]
	public class ToolGraph: ToolBase  
	{


 		/// <summary>
 		/// History length per pen. Pen j owns Data[j*Storage] through Data[j*Storage+Storage-1],
 		/// oldest first; with Storage 100, pen 2 uses indices 200..299.
 		/// </summary>
 		int Storage;  // Number of data points to stor
 		int Auto;		// 1 to accumulate data

        // User variables
 		public double[] Data;	      // Data storage ( 0 to Storage times # of pens );
	
		// ------------------------------------
		// Font
		// ------------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("Font")]
		public FontEnum TextFont
		{
			get
			{
				// Font packs size*1000 plus the font number. Values under 1000 are run through
				// ConvertOldFontToNew and stored back before decoding, so 12003 gives font 3.
				if( Font < 1000 )
				  Font = ConvertOldFontToNew( Font );

				return(FontEnum)(Font%1000);
			}
			set
			{
				// Keeps the size part and replaces only the font part, e.g. 12003 set to 5 becomes
				// 12005.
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
				// Size is forced to at least 2, so setting 1 on font 3 stores 2003.
				Font = Font%1000 + (Math.Max(2,value))*1000;
			}
		}



		// ------------------------------------
		// Text Color
		// ------------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("This color is used for the text labels. (Set to 'Transparent' to remove labels.)")]
		public virtual Color TextColor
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

		// ------------------------------------
		// Number Format    
		// ------------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("Label Precision")]
		public ValFormatEnum DisplayFormat
		{
			get
			{
				// Positive Precision means decimal places and negative means hex digits. Any other
				// value reads back as Decimal0, and the setter leaves Precision unchanged for enum
				// values it does not list.
				switch( Precision )
				{
					case 0 :  return ValFormatEnum.Decimal0;
					case 1 :  return ValFormatEnum.Decimal1;
					case 2 :  return ValFormatEnum.Decimal2;
					case 3 :  return ValFormatEnum.Decimal3;
					case -1:  return ValFormatEnum.Hex1;
					case -2:  return ValFormatEnum.Hex2;
					case -3:  return ValFormatEnum.Hex3;
					default:  return ValFormatEnum.Decimal0;
				}
			}
			set
			{
				switch( value )
				{
					case ValFormatEnum.Decimal0 :  Precision = 0; break;
					case ValFormatEnum.Decimal1 :  Precision = 1; break;
					case ValFormatEnum.Decimal2 :  Precision = 2; break;
					case ValFormatEnum.Decimal3 :  Precision = 3; break;
					case ValFormatEnum.Hex1	   :  Precision = -1; break;
					case ValFormatEnum.Hex2	   :  Precision = -2; break;
					case ValFormatEnum.Hex3	   :  Precision = -3; break;
				}
			}
		}
		



		// ------------------------------------
		//   Grid Lines Vert 
		// ------------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("Tweak the appearance of this control.  Valid values are from 1 to 100.")]
		public virtual int GridLinesVert
		{
			get
			{
				return XAdjust;
			}
			set
			{
				// Stored range is 0..100. A value of 0 makes Draw skip the vertical gridlines
				// entirely.
				XAdjust = Math.Min(100,Math.Max(0,value));
			}
		}

		// -------------------------------------
		//  Gridlines Horz
		// -------------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("Tweak the appearance of this control.  Valid values are from 1 to 100.")]
		public virtual int GridLinesHorz
		{
			get
			{
				return YAdjust;
			}
			set
			{
				// Stored range is 0..100. A value of 0 skips both the horizontal gridlines and
				// their scale labels.
				YAdjust = Math.Min(100,Math.Max(0,value));
			}
		}





		// ---------------------------------
		// Border Color
		//  -------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("This color is used for borders and text.")]
		public virtual Color BorderColor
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
		public virtual Color FillColor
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
				Thickness1 = Math.Min( 5, Math.Max( 0, value ));
			}
		}

		// ---------------------------------
		// Grid Line Color
		//  -------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("This color is used for the gridlines.")]
		public Color GridLineColor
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

		[Category("Appearance")]
		[DescriptionAttribute("This value is used for the gridline thickness.")]
		public int GridLineThickness
		{
			get { return Thickness2; }
			set
			{
				Thickness2 = Math.Min( 5, Math.Max( 0, value ));
			}
		}

		// ---------------------------------
		// Graph Range Max
		// ---------------------------------
		[Category("Variable Expression")]
		[DescriptionAttribute("Maximum value for the Variable Expression.")]
		public virtual double GraphRangeMax
		{
			get
			{
				return MaxValue;
			}
			set
			{
				MaxValue = value;
			}
		}

		// ----------------------------------
		// Graph Range Min
		// ----------------------------------
		[Category("Variable Expression")]
		[DescriptionAttribute("Minimum value for the Variable Expression.")]
		public virtual double GraphRangeMin
		{
			get
			{
				return MinValue;
			}
			set
			{
				MinValue = value;
			}
		}


		// -------------------------------------
		//  Rotation Angle
		// -------------------------------------
		[Category("Appearance")]
		[DescriptionAttribute("Rotation Angle in degees.")]
		public virtual double RotationAngle
		{
			get { return Angle; }
			set
			{
				// Clamped to 0..360 degrees. Draw rotates the whole chart about its centre by this
				// angle.
				Angle = Math.Min(360.0,Math.Max(0,value));
			}
		}

        // -------------------------------
		// Variable 
		// --------------------------------
		[Category("Variable Expression")]
		[DescriptionAttribute("This variable expression will be evaluated to provide highlighting, animations, etc...")]
		[EditorAttribute( typeof(VarEditGraph), typeof(System.Drawing.Design.UITypeEditor))]
        public virtual VarRefStruct[] Expression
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



		// ----------------------------------------
		// Auto Update
		// ----------------------------------------
		[Category("Variable Expression")]
		[DescriptionAttribute("Automatically add a data point to the end of the graph each time the window updates.")]
		public virtual bool AutoUpdate
		{
			get
			{
				if( Auto == 1)
					return true;
				else
					return false;
			}
			set
			{
				if( value )
					Auto = 1;
				else
					Auto = 0;
			}
		}

		// --------------------------------
		// Data Points
		// ----------------------------------
		[Category("Variable Expression")]
		[DescriptionAttribute("Number of data points (per series) to record.")]
		public virtual int DataPoints
		{
			get
			{
				return Storage;
			}
			set
			{
				// Changing this size makes the next Activate allocate a fresh, zeroed Data array,
				// so the recorded history is lost.
				Storage = Math.Max( 1, value );	// at least the newest point
			}
		}



		// ---------------------------------
		// Constructor
		// ---------------------------------
		public ToolGraph( int Num )
		{

			Type = (int)TypeEnum.Graph;

			Number = Num;
			Auto = 1;
			Storage = 100;


		      // Assign defaults
			Pen1 = Color.Black;			// Border color
			Brush1 = Color.LightGray;	// Fill color
			Pen2 = Color.Silver;			// Gridline color
			Thickness1 = 2;
			Thickness2 = 1;
			MinValue = -100.0;

			XAdjust = 10;
			YAdjust = 10;

			// Moving the left edge in leaves room for the scale labels, which Draw places to the
			// left of the plot area.
			X1 = 60;  // Space for vertical axis labeling by default

		}

		// --------------------------------
		// Save Xml
		// --------------------------------
		public override void SaveXml( XmlTextWriter w  )
		{
			w.WriteStartElement("","Tool","");

			SaveBaseData( w );

			// Output only if the value is not the default

			if( Auto != 1 )
                w.WriteElementString("Auto", Auto.ToString() );

			if( Storage != 100 )
                w.WriteElementString("Storage", Storage.ToString() );

			w.WriteEndElement();
		}


		// ------------------------------
		// Save
		// ------------------------------
		public override void Save( BinaryWriter bw )
		{
		   base.Save( bw );

		   // Binary order is base data, then Auto, then Storage, and Load must read in exactly
		   // that order.
		   bw.Write( Auto );
		   bw.Write( Storage );

		}

		// -------------------------------
		// Load Object
		// -------------------------------
		public override int LoadXml( XmlNode N )
		{

			int result;
			XmlNode nd;

			result = base.LoadXml( N );

			// base.LoadXml runs before the name check, so base fields may already be loaded when
			// -1 is returned.
			if( N.Name != "Tool" )
				return -1;

			nd = N.FirstChild;

			while( nd != null )
			{

				try
				{
					switch( nd.Name )
					{
		    			case "Auto"   : Auto = Convert.ToInt32( nd.InnerXml ); break;
			    		case "Storage" : Storage = Convert.ToInt32( nd.InnerXml ); break;
			    	}
				}
				catch
				{
					// A bad number marks the result -2 but the loop goes on, so later elements
					// still load.
					result = -2;
				}
				nd = nd.NextSibling;
			}

			return result;
		}


		// ---------------------------------
		// Load
		// --------------------------------
		public override void Load(BinaryReader br, int Ver )
		{
		   base.Load( br, Ver );

			// Streams older than this version carry neither field, so Auto and Storage keep their
			// current values.
			if( Ver >= 1000003 )
			{
				Auto = br.ReadInt32();
				Storage = br.ReadInt32();
			}
		}


		// ----------------------------------
		// Draw
		// -------------------------------
		public override void Draw(Graphics dc, double Value )
		{
			int i,j,w;
			int h;
			Pen p1;
			int px1,py1;
			float v1,v2;

			Brush b1;

			Font f1 = null;
			Brush br1 = null;

			StringFormat lstring = new StringFormat();
			RectangleF rf1;

			rf1 = new RectangleF();

			// Initialize label printing stuff
			if( TextColor1 != Color.Transparent )
			{
				// Font and brush are created only for visible labels. Otherwise f1 and br1 stay
				// null, and the disposal at the end is guarded by the same test.
				f1 = FontFromNumber( Font );
				br1 = new SolidBrush( TextColor1 );
				lstring.LineAlignment = StringAlignment.Center;
				lstring.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
				lstring.Trimming = StringTrimming.None;

			}

			w = X2 - X1;
			h = Y2 - Y1;
			px1 = (X1+X2)/2;
			py1  = (Y1 + Y2)/2;

			// Move to the centre, rotate, then shift back by half the size, so (0,0)..(w,h) is the
			// plot rectangle in rotated space. With X1=60 and X2=260, w is 200 and the centre x is
			// 160.
			dc.TranslateTransform((float)px1,(float)py1);
			dc.RotateTransform((float)Angle);

			dc.TranslateTransform(-1.0f*w/2.0f,-1.0f*h/2.0f);


			p1 = new Pen( Pen2, Thickness2 );
			b1 = new SolidBrush( Brush1 );

			// Draw background
			dc.FillRectangle( b1, 0, 0, w, h );

			// Draw horizontal gridlines
			if( YAdjust != 0 )
			{
				// The loop runs to YAdjust inclusive, drawing YAdjust+1 lines that include the top
				// and bottom edges.
				for( i = 0; i <= YAdjust; i++ )
				{
					dc.DrawLine( p1, 0f, h*Convert.ToSingle(i)/YAdjust, (float)w, h*Convert.ToSingle(i)/YAdjust );

					// Draw scale values
					if( TextColor1 != Color.Transparent )
					{
					   rf1.X = -100;
					   rf1.Width = 95;
					   // Each label box is two grid steps tall and centred on its line. It spans x
					   // -100..-5, outside the plot, and is right-aligned toward it.
					   rf1.Y = (float)(h * i)/(float)YAdjust - (float)(h)/(float)YAdjust;
					   rf1.Height = (float)(2*h)/(float)YAdjust;
					   lstring.Alignment = StringAlignment.Far;
					   dc.DrawString( txt.ValToText(MaxValue - ((MaxValue-MinValue) * i/(float)YAdjust), Precision), f1, br1, rf1, lstring );

					}

				}
			}

	

			// Draw vertical  gridlines
			if( XAdjust != 0 )
			{
				// Only interior lines are drawn here, XAdjust-1 of them, because the border covers
				// the left and right edges.
				for( i = 1;i < XAdjust; i++ )
				{
					dc.DrawLine( p1, w*Convert.ToSingle(i)/XAdjust, 0f, w*Convert.ToSingle(i)/XAdjust, (float)h );
				}
			}
			p1.Dispose();
			b1.Dispose();

			// Draw Boundary
			p1 = new Pen( Pen1, Thickness1 );
			dc.DrawRectangle( p1, 0,0,w,h );

			p1.Dispose();


			// Draw pen by pen

			if( VarRef != null )
			{
				// Data must match VarRef.Length*Storage before indexing below. The Value argument
				// is not used; samples come from ParentEngine.
				Activate( ParentForm );	// sizes Data again when DataPoints or the pens changed
				for( j =0; j < VarRef.Length; j++ )
				{
					p1 = new Pen( VarRef[j].Pen, 2 );
					b1 = new SolidBrush( ShapeMaker.ColorAdd(VarRef[j].Pen, 150) );

					v2 = 0;

					// Record new data if autoupdate
					if( Auto == 1 )
					{
						// Shift this pen's history left by one, dropping the oldest sample. With
						// Storage 1 nothing shifts and only the newest slot is written.
						for( i = 0; i < Storage-1; i++ ) 
							Data[j*Storage + i] = Data[j*Storage + i+1];
						Data[j*Storage + Storage-1] = ParentEngine.V[VarRef[j].VarNumber].Value;

						if( VarRef[j].VarEnableScale == 1 )
						{
							// When scaling is enabled, the raw sample is converted with the pen's
							// raw and scaled limits before it is stored.
							Data[j*Storage +Storage -1]  = ZenrodorMath.RawToScaled( Data[j*Storage + Storage-1 ], VarRef[j].VarRawMin, VarRef[j].VarRawMax, VarRef[j].VarScaledMin, VarRef[j].VarScaledMax );
						}
					}

					for( i = 0; i < Storage -1; i++ )
					{
					  v1 = Convert.ToSingle( Data[j*Storage+i] );
					  v2 = Convert.ToSingle( Data[j*Storage+i+1] );

					  if( MaxValue != MinValue )
					  {
					    // Normalise to 0..1 over Min..Max. With Min -100, Max 100 and a sample of
					    // 50 this gives 0.75, drawn at y = h - 0.75h = 0.25h.
					    v1 = Convert.ToSingle((v1-MinValue)/(MaxValue-MinValue));
					    v2 = Convert.ToSingle((v2-MinValue)/(MaxValue-MinValue));
					  }
					  else
					  {
					     // Equal limits would divide by zero, so every point is pinned to the
					     // bottom instead.
					     v1 = 0.0f;
					     v2 = 0.0f;
					  }

					  if( v1 > 1 )
					    v1 = 1;
					  if( v1 < 0 )
					    v1 = 0;
					  if( v2 > 1 )
					    v2 = 1;
					  if( v2 < 0 )
					    v2 = 0;

					  // Point i sits at x = w*i/Storage, so the newest point is at
					  // w*(Storage-1)/Storage and one step at the right stays empty.
					  dc.DrawLine( p1, w*i/(float)Storage, h - (h * v1 ), w*(i+1)/(float)Storage, h - (h*v2 ) );
					}
					// The 6x6 marker is centred on the newest point and uses v2 from the last
					// segment. With Storage 1 no segment is drawn, v2 stays 0 and the marker sits
					// on the bottom edge.
					dc.FillEllipse( b1, w*(Storage-1.0f)/Storage-3, h - (h*v2) - 3, 6, 6);
					dc.DrawEllipse( p1, w*(Storage-1.0f)/Storage-3, h - (h*v2) - 3, 6, 6);
					p1.Dispose();
					b1.Dispose();

				}
			}

			if( TextColor1 != Color.Transparent )
			{
			  br1.Dispose();
			  f1.Dispose();
			}
			lstring.Dispose();
			return;
		}



		// ------------------------------
		// Activate
		// ----------------------------
		public override void Activate( ServoForm Parent )
		{

			// Without pens there is nothing to record, so any history is released.
			if( VarRef == null)
			{
				Data = null;
				return;
			}

			// Release old data
			if( (Data == null) || (Data.Length != VarRef.Length*Storage ) )
			    Data = new double[VarRef.Length*Storage];

		}

	}
}
