/*
 * Shows one variable in a WinForms TextBox that the user can type into at run time, using the same
 * packed Font and nine-way Justification numbering as the radio tool. Activate creates the box and
 * wires its mouse and Leave events to the parent form. Draw refreshes the text from the variable
 * array unless the box has focus, and DeActivate unwires and disposes the box. Precision, shown as
 * DisplayFormat, selects how numbers are formatted, and the Popup Edit Box properties alias the
 * base Text, Text2, MaxValue and MinValue fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace SolviRex
{
    /// <summary>
    /// Summary description for ToolVarEdit.
    /// </summary>
    [Serializable]
    public class ToolVarEdit : ToolBase
    {
        [NonSerialized] System.Windows.Forms.TextBox MyEdit;

        /// <summary>
        /// Font is size times 1000 plus the FontEnum value, so 10002 is size 10 with font 2.
        /// Reading this property rewrites a value below 1000 through ConvertOldFontToNew, and the
        /// setter replaces only the last three digits.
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
                // Keeps the font number and clamps the size to at least 2: Font 10002 set to 0
                // becomes 2002.
                Font = Font %1000 + Math.Max(2, value) * 1000;
            }
        }

        /// <summary>
        /// The nine values run row by row, but Activate uses only the column, because a single-line
        /// TextBox has no vertical alignment. An out-of-range Justification reads as TopRight here.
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
                // Reset first, so an unlisted alignment stores 0.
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
        /// Precision 0 to 6 maps to Decimal0 to Decimal6, and -1 to -3 map to Hex1 to Hex3. Any
        /// other Precision reads as Decimal0, though Draw still passes the raw Precision to
        /// ValToText.
        /// </summary>
        [Category("Appearance")]
        [Description("Display Format")]
        public ValFormatEnum DisplayFormat
        {
            get
            {
                switch (this.Precision)
                {
                    case 0: return ValFormatEnum.Decimal0; 
                    case 1: return ValFormatEnum.Decimal1; 
                    case 2: return ValFormatEnum.Decimal2; 
                    case 3: return ValFormatEnum.Decimal3; 
                    case 4: return ValFormatEnum.Decimal4; 
                    case 5: return ValFormatEnum.Decimal5; 
                    case 6: return ValFormatEnum.Decimal6; 

                    case -1: return ValFormatEnum.Hex1;
                    case -2: return ValFormatEnum.Hex2;
                    case -3: return ValFormatEnum.Hex3;

                    default: return ValFormatEnum.Decimal0; 
                }
            }
            set
            {
                switch (value)
                {
                    case ValFormatEnum.Decimal0: Precision = 0; break; 
                    case ValFormatEnum.Decimal1: Precision = 1; break; 
                    case ValFormatEnum.Decimal2: Precision = 2; break; 
                    case ValFormatEnum.Decimal3: Precision = 3; break; 
                    case ValFormatEnum.Decimal4: Precision = 4; break; 
                    case ValFormatEnum.Decimal5: Precision = 5; break; 
                    case ValFormatEnum.Decimal6: Precision = 6; break; 

                    case ValFormatEnum.Hex1:     Precision = -1; break;
                    case ValFormatEnum.Hex2:     Precision = -2; break;
                    case ValFormatEnum.Hex3:     Precision = -3; break;

                    // An unlisted value leaves Precision unchanged, unlike TextAlignment, which
                    // falls back to 0.
                    default: break;
                }
            }
        }

        //color - Colors used to render the control's borders and content. 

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
        [Description("This color is used to fill objects.")]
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

        /// <summary>
        /// Title is stored in the base Text field, which Activate also puts in the box as its first
        /// content until Draw overwrites it.
        /// </summary>
        [Category("Popup Edit Box")]
        [Description("Text")]
        [Editor(typeof(LongStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Title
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
        [Category("Popup Edit Box")]
        [Description("Text")]
        [Editor(typeof(LongStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Description
        {
            get
            {
                return this.Text2;
            }
            set
            {
                this.Text2 = value;
            }
        }
        

        [Category("Popup Edit Box")]
        [Description("Maximum value for the Variable Expression.")]
        public virtual double ValueMax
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

        [Category("Popup Edit Box")]
        [Description("Minimum value for the Variable Expression.")]
        public virtual double ValueMin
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

        [Category("Variable to Display")]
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
                this.VarRef = value;
            }
        }

        /// <summary>
        /// Justification 5 is MiddleRight, so values are right-aligned. Precision 2 maps to
        /// Decimal2, and the box is made 25 pixels tall below Y1 with a white fill.
        /// </summary>
        public ToolVarEdit(int Num)
        {
            Type = (int)TypeEnum.VariableEdit;
            Number = Num;
            Justification = 5;
            Precision = 2;
            Y2 = Y1 + 25;
            Brush1 = Color.White;
        }

        /// <summary>
        /// Nothing is done while inactive. A null VarRef clears the box, and any length other than
        /// one, including an empty array, shows "Error!". Exactly one reference is used, and its
        /// VarNumber must be a valid index into V.
        /// </summary>
        public override void Draw(Graphics dc, VarStructure[] V)
        {
            if (MyEdit != null && MyEdit.Focused) return;   // what is being typed is taken on Leave
            //if not on a screen, do not draw
            if (Active)
            {
                if (VarRef == null)
                {
                    MyEdit.Text = "";
                    return;
                }

                if (VarRef.Length != 1)
                {
                    MyEdit.Text = "Error!";
                    return;
                }

                // ValueType 0 is numeric. The number shown comes from
                // ZenrodorMath.CalculateToolValue for this tool, not read directly from V, and is
                // formatted with Precision. ValueType 1 shows StringValue as is, and any other
                // type leaves the text unchanged.
                if (V[VarRef[0].VarNumber].ValueType == 0)
                {
                    double Value = ZenrodorMath.CalculateToolValue(ParentEngine, Number);
                    MyEdit.Text = txt.ValToText(Value, Precision);
                    return;
                }

                if (V[VarRef[0].VarNumber].ValueType == 1)
                {
                    MyEdit.Text = V[VarRef[0].VarNumber].StringValue;
                }
            }
        }

        public override void Activate(ServoForm Parent)
        {
            // Guarded by Active, so the box is created only once per activation. It is placed at
            // the stored corners, named with the tool number, and added to the parent's main panel
            // at the end.
            if (!Active)
            {
                Active = true;

                ParentForm = Parent;

                MyEdit = new System.Windows.Forms.TextBox();
                MyEdit.Name = Convert.ToString(Number);
                
                MyEdit.Location = new System.Drawing.Point(X1, Y1);
                MyEdit.Size = new System.Drawing.Size(X2 - X1, Y2 - Y1);
                MyEdit.Text = Text;

                // In development mode the mouse events drive the form's move handlers. Otherwise
                // clicks go to ToolEditVarClicked, and leaving the box calls ToolEditVarLeave.
                if(ParentForm.Development == 1)  //development so allow moving
                {
                    MyEdit.MouseDown += new MouseEventHandler(ParentForm.ToolMouseDown);
                    MyEdit.MouseUp += new MouseEventHandler(ParentForm.ToolMouseUp);
                    MyEdit.MouseMove += new MouseEventHandler(ParentForm.ToolMouseMove);
                }
                else  //bind to don't mull the current toll
                {
                    MyEdit.MouseDown += new MouseEventHandler(ParentForm.ToolEditVarClicked);
                    MyEdit.Leave += new System.EventHandler(ParentForm.ToolEditVarLeave);
                }
    
                // Only the column is used: 0, 3 and 6 align left, 1, 4 and 7 center, and 2, 5 and
                // 8 right. Any other value falls to default, which is left.
                switch (Justification)
                {
                    default:
                    case 0:
                    case 3:
                    case 6:
                        MyEdit.TextAlign = HorizontalAlignment.Left;
                        break;
                    case 1:
                    case 4:
                    case 7:
                        MyEdit.TextAlign = HorizontalAlignment.Center;
                        break;
                    case 2:
                    case 5:
                    case 8:
                        MyEdit.TextAlign = HorizontalAlignment.Right;
                        break;
                }

                MyEdit.Font = FontFromNumber(Font);
                // With AutoSize off, the box keeps the tool's height instead of the height of one
                // line of the font.
                MyEdit.AutoSize = false;
                MyEdit.ForeColor = TextColor1;
                // The TextBox throws on a back color it does not support, such as Transparent; in
                // that case the box falls back to white.
                try
                {
                    MyEdit.BackColor = Brush1;
                }
                catch
                {
                    MyEdit.BackColor = Color.White;
                }
                
                MyEdit.ReadOnly = false;
                ParentForm.AddToMainPanel(MyEdit);
            }
        }

        /// <summary>
        /// There is no Active or null check, so MyEdit must already have been created by Activate
        /// before this is called.
        /// </summary>
        public override void Resize(int x1, int y1, int x2, int y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
            MyEdit.Location = new System.Drawing.Point(X1, Y1);
            MyEdit.Size = new System.Drawing.Size(X2 - X1, Y2 - Y1);
        }

        public override void DeActivate()
        {
            if (Active)
            {
                // Removing with new delegate instances works because delegates compare by target
                // and method. In development mode these handlers were never added, and removing
                // them has no effect.
                MyEdit.MouseDown -= new MouseEventHandler(ParentForm.ToolEditVarClicked);
                MyEdit.Leave -= new System.EventHandler(ParentForm.ToolEditVarLeave);
                ParentForm.RemoveFromMainPanel(MyEdit);
                MyEdit.Dispose();
                Active = false;
                ParentForm = null;
            }
        }
    }
};
