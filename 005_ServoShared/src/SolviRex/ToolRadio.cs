/*
 * Draws a radio-style list on a WinForms Button: a header row, then one row per entry in Labels,
 * each with a shape marker drawn in the lit colors when its zero-based index equals the last value
 * given to Draw. The designer properties are aliases over generic ToolBase fields such as the
 * colors, Text, VarRef, Font and Justification, so the property grid and the renderer share one
 * set of state. Activate creates the button and hooks PaintButton to its Paint event, and Draw
 * only records the value and invalidates the button, so all rendering happens in PaintButton.
 * Labels are saved after the base data in both the XML and binary formats.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace SolviRex
{
	/// <summary>
	/// Summary description for ToolRadio.
	/// </summary>
	[Serializable]
    public class ToolRadio : ToolBase
    {
        /// <summary>
        /// Font packs two numbers: size times 1000 plus the FontEnum value, so 12003 is size 12
        /// with font 3. The getter first rewrites any value below 1000 through ConvertOldFontToNew,
        /// so reading this property can change Font. The setter keeps the thousands part and
        /// replaces only the font number.
        /// </summary>
        [Category("Appearance")]
        [Description("Font")]
        public FontEnum TextFont
        {
            get
            {
                if(Font < 1000)  //old font, just for backwards compatibility
                {
                    Font = ConvertOldFontToNew(Font);
                }
                return (FontEnum)(Font %1000);
            }
            set
            {
                Font = Font/1000 * 1000 + (int)value;
            }
        }

        /// <summary>
        /// Size is the thousands part of Font. The setter keeps the font number and clamps the size
        /// to at least 2: with Font 12003, setting 1 stores 2003 and setting 14 stores 14003.
        /// </summary>
        [Category("Appearance")]
        [Description("Font Size")]
        public int TextFontSize
        {
            get
            {
                return Font/1000;
            }
            set
            {
                Font = Font %1000 + Math.Max(2, value) * 1000;
            }
        }

        /// <summary>
        /// Justification numbers the nine alignments row by row, so Justification / 3 picks top,
        /// middle or bottom and Justification % 3 picks left, center or right. Any number outside 0
        /// to 8 reads back as TopRight.
        /// </summary>
        [Category("Appearance")]
        [Description("Text Alignment")]
        public ContentAlignment TextAlignment
        {
            get
            {   
                switch (this.Justification)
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
                // Reset first, so a value that matches none of the nine cases stores 0 (TopLeft)
                // instead of keeping the old number.
                Justification = 0;
                switch (value)
                {
                    case ContentAlignment.TopLeft: Justification = 0;
                        break;

                    case ContentAlignment.TopCenter: Justification = 1;
                        break;
                    
                    case ContentAlignment.TopRight: Justification = 2;
                        break;

                    case ContentAlignment.MiddleLeft: Justification = 3;
                        break;

                    case ContentAlignment.MiddleCenter: Justification = 4;
                        break;

                    case ContentAlignment.MiddleRight: Justification = 5;
                        break;

                    case ContentAlignment.BottomLeft: Justification = 6;
                        break;

                    case ContentAlignment.BottomCenter: Justification = 7;
                        break;

                    case ContentAlignment.BottomRight: Justification = 8;
                        break;

                    default: break;
                }
            }
        }

        /// <summary>
        /// In PaintButton, TextColor1 colors the header, the labels, the outline and the lit
        /// marker's text, while TextColor2 is the button background and also the unlit marker's
        /// text color.
        /// </summary>
        [Category("Appearance")]
        [Description("This color is used for text.")]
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

        [Category("Appearance")]
        [Description("This color is used for the background.")]
        public virtual Color BackgroundColor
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

        [Category("Appearance")]
        [Description("This color is used to border the selected item.")]
        public virtual Color LitBorderColor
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
        [Category("Appearance")]
        [Description("This color is used to border the unselected lights.")]
        public virtual Color UnlitBorderColor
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
        [Description("This color is used to fill the selected item.")]
        public virtual Color LitFillColor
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
        [Description("This color is used to fill the unselected items.")]
        public virtual Color UnlitFillColor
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

        [Category("Labels")]
        [Description("This text will be displayed above the buttons.")]
        [Editor(typeof(LongStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Header
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        [Category("Variable Expression")]
        [Description("This variable expression will be evaluated to provide highlighting, animations, etc...")]
        [Editor(typeof(VarEditSlider), typeof(System.Drawing.Design.UITypeEditor))]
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

        /// <summary>
        /// One entry per selectable row, with Labels[i] drawn in row i + 1. It can be null, for
        /// example after a binary load of zero labels, and then only the header row is drawn.
        /// </summary>
        public string[] Labels;

        [NonSerialized]
        public System.Windows.Forms.Button MyButton;

        /// <summary>
        /// Returns and replaces the same array that Labels refers to, so edits made through the
        /// grid change the drawn rows directly.
        /// </summary>
        [Category("Labels")]
        [Description("This is a list of labels.  The label corresponding to the value of the variable expression will be displayed")]
        public string[] LabelList
        {
            get
            {
                return Labels;
            }
            set
            {
                Labels = value;
            }
        }

        /// <summary>
        /// The getter bundles the geometry with Pen1, Brush1 and TextColor1 for the shape editor,
        /// but the setter writes back only Shape, Angle, XAdjust and YAdjust. Colors change only
        /// through the color properties.
        /// </summary>
        [Category("Appearance")]
        [Description("Shape")]
        [Editor(typeof(EditorShape), typeof(System.Drawing.Design.UITypeEditor))]
        public EditShapeStruct Shapee
        {
            get
            {
                EditShapeStruct defButton;
                defButton.Shape = Shape;
                defButton.Angle = Angle;
                defButton.XAdjust = XAdjust;
                defButton.YAdjust = YAdjust;

                defButton.Pen = Pen1;
                defButton.Brush = Brush1;
                defButton.TextColor = TextColor1;
                
                return defButton;
            }
            set
            {
                EditShapeStruct defButton = (EditShapeStruct)value;
                    this.Shape = defButton.Shape;
                    this.Angle = defButton.Angle;
                    this.XAdjust = defButton.XAdjust;
                    this.YAdjust = defButton.YAdjust;
            }
        }

        /// <summary>
        /// MiddleLeft sets Justification to 3, which PaintButton reads as left-aligned labels.
        /// LatestValue 0 lights the first of the three placeholder labels until Draw is called.
        /// </summary>
        public ToolRadio(int Num)
        {
            Type = (int)TypeEnum.Radio;
            Number = Num;
            Pen1 = Color.Silver;
            Pen2 = Color.Silver;
            TextColor1 = Color.Black;
            TextColor2 = Color.LightGray;
            Brush2 = Color.Black;
            Brush1 = Color.LimeGreen;
            
            TextAlignment = ContentAlignment.MiddleLeft;
            
            Text = "Radio";
            Shape = ShapeMaker.Shapes.Rectangle;

            Labels = new string[3];
            Labels[0] = "Select 0";
            Labels[1] = "Select 1";
            Labels[2] = "Select 2";

            LatestValue = 0.0;
        }

        //---------------------------------------------
        // Disk  I/O 
        //---------------------------------------------
        public override void SaveXml(XmlTextWriter w)
        {
            w.WriteStartElement("", "Tool", "");
       
            this.SaveBaseData(w);

            // A null array writes no ButtonLabel elements. LoadXml then reads this back as an
            // empty array, not as null.
            if (Labels != null) for(int i = 0; i < Labels.Length; i++) w.WriteElementString("ButtonLabel", Labels[i]);
            
            w.WriteEndElement();
        }

        /// <summary>
        /// Returns the base result, -1 if the node is not a Tool element, or -2 if any child fails
        /// while being read. The name check comes after base.LoadXml, so a rejected node has
        /// already gone through the base load.
        /// </summary>
        public override int LoadXml(XmlNode N)
        {
            int rVal = base.LoadXml(N);

            if (N.Name != "Tool") return -1;

            // The first pass counts ButtonLabel children so the array has the exact size. The
            // second pass fills it in document order, and other child elements are skipped in both
            // passes.
            int numOfTargets = 0;
            XmlNode NN = N.FirstChild;
            for(;NN != null;NN = NN.NextSibling)
            {
                if (NN.Name == "ButtonLabel") numOfTargets++;  
            }

            this.Labels = new string[numOfTargets];

            numOfTargets = 0;

            NN = N.FirstChild;
            for(;NN != null;NN = NN.NextSibling)
            {
               try
               {
                  switch(NN.Name)
                  {
                     case "ButtonLabel":
                     {
                         Labels[numOfTargets] = NN.InnerText;
                         numOfTargets++;
                         break;
                     }
                  }
               }
               catch
               {
                  // A failure on one child marks the whole load as -2, but the loop goes on with
                  // the remaining siblings.
                  rVal = -2;
               }
            }

            return rVal;
        }

        /// <summary>
        /// The binary layout after the base data is an Int32 count followed by that many strings.
        /// Load reads them back in the same order.
        /// </summary>
        public override void Save(BinaryWriter bw)       
        {
            base.Save(bw);

            // A null array is saved as count 0, and Load turns count 0 back into null, so an empty
            // list also comes back as null.
            if (Labels == null) bw.Write(0);
            else 
            {
                bw.Write (Labels.Length);

                for(int i = 0; i < Labels.Length; i++)
                {
                    bw.Write(Labels[i]);
                }
            }
           
        }

        public override void Load(BinaryReader br, int Ver)        
        {
            base.Load(br, Ver);

            int num = br.ReadInt32();

            if (num == 0) Labels = null;
            else Labels = new string[num];
            
            for(int i = 0; i < num; i++)
            {
                Labels[i] = br.ReadString();
            }
        }

        public override void CopyFrom(ToolBase TB)
        {
            ToolRadio T = (ToolRadio)TB;

            base.CopyFrom(T);

            
            // A new array is allocated, so later changes to one tool's list do not affect the
            // other tool's list.
            if (T.Labels == null) Labels = null;
            else 
            {
                int numOfLabels = T.Labels.Length;
                Labels = new string[numOfLabels];

                for(int i = 0; i < numOfLabels; i++) Labels[i] = T.Labels[i];
            }
        }
        /// <summary>
        /// This is the last value passed to Draw. PaintButton compares it exactly with each label
        /// index, so 1.0 lights the second label, while 1.5 or -1 lights none.
        /// </summary>
        public double LatestValue;
        /// <summary>
        /// dc is not used. The value is stored even while inactive, so the first paint after
        /// Activate shows it; while active, Invalidate makes the button raise Paint, which runs
        /// PaintButton.
        /// </summary>
        public override void Draw(Graphics dc, double Value)
        {            
            LatestValue = Value; 
            if(Active) 
            {
                MyButton.Invalidate();
            }
        }

        private void PaintButton(object sender, System.Windows.Forms.PaintEventArgs e) 
        {
            int X,Y;
            int i, h, w;
            Pen litpen, pen;
            Brush brush, textbrush;
            RectangleF rec = new System.Drawing.RectangleF(0,0,0,0);
            StringFormat Format;

            litpen = new Pen(this.TextColor1, Thickness1);
            pen = new Pen(this.Pen2, Thickness2);
            brush = new SolidBrush(this.Brush2);
            textbrush = new SolidBrush(this.TextColor1);
            Format = new StringFormat();
            X = Math.Abs(this.X2 - this.X1);
            Y = Math.Abs(this.Y2 - this.Y1);

            Format.LineAlignment = StringAlignment.Center;
            Format.FormatFlags = StringFormatFlags.NoWrap;

            // The origin is the button's top-left corner. Drawing to X - 1 and Y - 1 keeps the
            // right and bottom edges of the outline inside the button.
            e.Graphics.DrawRectangle(litpen, 0, 0, X - 1, Y - 1);


            if(Labels != null) w = Labels.Length + 1;
            else w = 1;

            // The height is split into one header row plus one row per label. For Y 100 with three
            // labels, w is 4 and h is 25, and the rows start at 0, 25, 50 and 75. Because each row
            // top is computed from i * Y / w rather than i * h, rounding does not add up down the
            // list.
            h = (int)(Y / w);

		    for(i = 0; i < w; i++) 
            {
                rec.Y = (int)(i * Y / w);
                rec.Height = h;

                if(i == 0)
                {
                    rec.X = 0;
                    rec.Width = X;
                    Format.Alignment = StringAlignment.Center;
                    e.Graphics.DrawString(Header, this.FontFromNumber(Font), textbrush, rec, Format);
                }
                else
                {
                    // Label text starts h pixels in, leaving an h by h square on the left for the
                    // marker. The width is kept at least 1 for very narrow tools.
                    rec.X = h;
                    rec.Width = Math.Max(1, X - h);
                    // Only the column part of Justification is used here; LineAlignment always
                    // centers the text vertically within the row.
                    if (Justification % 3 == 0)
                    {
                        //Left
                        Format.Alignment = StringAlignment.Near;
                    }
                    if (Justification % 3 == 1)
                    {
                        //Middle
                        Format.Alignment = StringAlignment.Center;
                    }
                    if (Justification % 3 == 2)
                    {
                        //Right
                        Format.Alignment = StringAlignment.Far;
                    }

                    e.Graphics.DrawString(Labels[i - 1], this.FontFromNumber(Font), textbrush, rec, Format);
                    
					// The origin moves to the center of the marker square before ShapeMaker.Draw,
					// with the marker sized at 70 percent of the row height (h 25 gives 17). The
					// opposite translation afterwards puts the origin back for the next row.
					e.Graphics.TranslateTransform(h * .5f, rec.Y + h * .5f);

                    if(this.LatestValue == i - 1)
                    {
                        ShapeMaker.Draw(e.Graphics, Shape, (int)(h * .7), (int)(h * .7), XAdjust, YAdjust, Pen1, Brush1, TextColor1, 1);
                    }
                    else
                    {
                        ShapeMaker.Draw(e.Graphics, Shape, (int)(h * .7), (int)(h * .7), XAdjust, YAdjust, Pen2, Brush2, TextColor2, 1);
                    }

					e.Graphics.TranslateTransform(-h * .5f, -rec.Y - h * .5f);
                }
            }

            litpen.Dispose();
            pen.Dispose();
            brush.Dispose();
            textbrush.Dispose();
            Format.Dispose();
        }

        /// <summary>
        /// The new corners are always stored. The button moves only while active; otherwise the
        /// next Activate uses the stored corners.
        /// </summary>
        public override void Resize(int x1, int y1, int x2, int y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
            if(Active)
            {
                MyButton.Location = new Point(X1, Y1);
                MyButton.Size = new Size(X2 - X1, Y2 - Y1);
            }
        }

        /// <summary>
        /// Does nothing if the tool is already active, so repeated calls do not add a second
        /// button. A transparent TextColor2 is replaced by a black button background.
        /// </summary>
        public override void Activate(ServoForm Parent)
        {
            if (!Active)
            {
                Active = true;

                ParentForm = Parent;

                MyButton = new System.Windows.Forms.Button();
                MyButton.Name = Convert.ToString(Number);

                MyButton.Location = new System.Drawing.Point(X1, Y1);
                MyButton.Size = new System.Drawing.Size(X2 - X1, Y2 - Y1);
                if(this.TextColor2 == Color.Transparent) MyButton.BackColor = Color.Black;
                else MyButton.BackColor = this.TextColor2;

                MyButton.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintButton);

                // In development mode, mouse events go to the form's move handlers. Otherwise only
                // MouseDown is forwarded, to the form's ToolRadioButtonMouseDown.
                if(Parent.Development == 1)  //development so allow moving
                {
                    MyButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ParentForm.ToolMouseDown);
                    MyButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ParentForm.ToolMouseUp);
                    MyButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ParentForm.ToolMouseMove);
                }
                else  //bind to don't mull the current toll
                {
                    MyButton.MouseDown += new System.Windows.Forms.MouseEventHandler(Parent.ToolRadioButtonMouseDown);
                }

                Parent.AddToMainPanel(MyButton);
            }
        }

        public override void DeActivate()
        {
            if (Active)
            {
                // Removes and disposes the button and drops the form reference. A second call does
                // nothing, because Active is then false.
                ParentForm.RemoveFromMainPanel(MyButton);
                MyButton.Dispose();
                Active = false;
                ParentForm = null;
            }
        }

    }
}
