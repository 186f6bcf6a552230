/*
 * Defines a serializable tool that draws a filled, bordered, optionally rotated rectangle and
 * shows either a computed value or a variable's string as text inside it. Most properties are
 * designer-facing views, tagged with description and category attributes, over fields inherited
 * from ToolBase, and several of them pack or clamp what they store. Draw computes the tool's value
 * once. It picks the normal or highlighted pen, fill and text colors from EnableHighlight and the
 * MinValue–MaxValue range, then paints the box around its center and writes the text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Xml.Serialization;


namespace SolviRex
{
    [Serializable]
    public class ToolVarDisplay : ToolBase
    {									//--- Constructor for this ToolObject
        /// <summary>
        /// Defaults are Type 5 and a Font code of 1, which has no size part and is converted on the
        /// first TextFont read. Justification 5 is MiddleRight and Precision 2 is Decimal2. Y2
        /// gives a height of 25 from Y1, the highlighted border is red, and both the normal and
        /// highlighted fills are LightGray.
        /// </summary>
        public ToolVarDisplay(int Num)
        {
            Type = 5;
            Number = Num;
            Font = 1;
            Justification = 5;
            Precision = 2;
            Y2 = Y1 + 25;
            Pen2 = Color.Red;
            Brush1 = Color.LightGray;
            Brush2 = Color.LightGray;
        }

        //--- Stores which font is selected.
        [DescriptionAttribute("Font"),
        CategoryAttribute("Appearance")]
        public ToolVarDisplay.FontEnum TextFont
        {
            // Font packs size and face as size * 1000 + face, so 12003 means size 12, face 3.
            // Values under 1000 hold no size, and reading this property rewrites Font through
            // ConvertOldFontToNew before taking the remainder.
            get
            {
                if (Font < 1000)
                {
                    Font = ConvertOldFontToNew(Font);
                }

                return (ToolVarDisplay.FontEnum)(Font % 1000);
            }

            // Keeps the size part and replaces the face: Font 12003 set to face 5 becomes 12005.
            set
            {
                Font = (Font / 1000) * 1000 + (int)value;
            }
        }

        //--- Stores the text size in 1000X format.
        [DescriptionAttribute("Font Size"),
        CategoryAttribute("Appearance")]
        public int TextFontSize
        {
            // Integer division drops the face part, so Font 12003 gives 12.
            get
            {
                return Font / 1000;
            }

            // Sizes below 2 are raised to 2 and the face is kept: Font 12003 set to 0 becomes
            // 2003.
            set
            {
                Font = Font % 1000 + (Math.Max(2, value)) * 1000;
            }
        }

        public override int PositionX
        {
            // Reports X1 as the horizontal position, regardless of X2.
            get
            {
                return X1;
            }
        }


        [DescriptionAttribute("Text Alignment"),
        CategoryAttribute("Appearance")]
        public ContentAlignment TextAlignment
        {
            // Justification 0 to 8 runs row by row, top to bottom and left to right within each
            // row; any other stored value reads as TopRight.
            get
            {
                switch (Justification)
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
                // Resetting to 0 first means an alignment not listed below is stored as TopLeft.
                Justification = 0;

                switch (value)
                {
                    case ContentAlignment.TopLeft: Justification = 0; break;
                    case ContentAlignment.TopCenter: Justification = 1; break;
                    case ContentAlignment.TopRight: Justification = 2; break;
                    case ContentAlignment.MiddleLeft: Justification = 3; break;
                    case ContentAlignment.MiddleCenter: Justification = 4; break;
                    case ContentAlignment.MiddleRight: Justification = 5; break;
                    case ContentAlignment.BottomLeft: Justification = 6; break;
                    case ContentAlignment.BottomCenter: Justification = 7; break;
                    case ContentAlignment.BottomRight: Justification = 8; break;
                }
            }
        }



        /// <summary>
        /// Exposes the integer EnableHighlight as an enum. Draw treats 0 as never lit, 2 as lit
        /// only while the value is inside the range, and any other value as always lit.
        /// </summary>
        [DescriptionAttribute("Choose VariableExpression to highlight the display whenever the VariableExpression is between the MinValue and MaxValue setpoints."),
        CategoryAttribute("Highlighting")]
        public HighlightEnum Highlighting
        {
            get
            {
                return (HighlightEnum)(this.EnableHighlight);
            }

            set
            {
                this.EnableHighlight = (int)value;
            }
        }


        [DescriptionAttribute("This value will replace the BorderThickness when an object is highlighted."),
        CategoryAttribute("Highlighting")]
        public virtual int LitBorderThickness
        {
            get
            {
                return Thickness2;
            }

            // Clamped to 0 through 5, so 7 stores 5 and -1 stores 0.
            set
            {//Must be 0-5
                Thickness2 = Math.Min(5, Math.Max(0, value));
            }
        }

        [DescriptionAttribute("This color will replace the BorderColor when an object is highlighted."),
        CategoryAttribute("Highlighting")]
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

        [DescriptionAttribute("This color will replace the TextColor when and object is highlighted."),
        CategoryAttribute("Highlighting")]
        public virtual Color LitTextColor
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

        [DescriptionAttribute("This color will replace the FillColor when an object is highlighted."),
        CategoryAttribute("Highlighting")]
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

        [DescriptionAttribute("Border thickness can range from 0 to 5 pixels."),
        CategoryAttribute("Appearance")]
        public virtual int BorderThickness
        {
            get
            {
                return Thickness1;
            }

            // Same 0 to 5 clamp as LitBorderThickness; this is the width of the normal border pen
            // in Draw.
            set
            {//Must be 0-5
                Thickness1 = Math.Min(5, Math.Max(0, value));
            }
        }


        [DescriptionAttribute("This color is used for borders."),
        CategoryAttribute("Appearance")]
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

        [DescriptionAttribute("This color is used for text."),
        CategoryAttribute("Appearance")]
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

        [DescriptionAttribute("This color is used to fill objects."),
        CategoryAttribute("Appearance")]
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

        [DescriptionAttribute("Display Format"),
        CategoryAttribute("Appearance")]
        public ValFormatEnum DisplayFormat
        {
            // Precision 0 to 6 selects decimal places and -1 to -3 the Hex formats; any other
            // Precision reads as Decimal0.
            get
            {
                switch (Precision)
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

            // An unlisted format leaves Precision as it was.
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
                    case ValFormatEnum.Hex1: Precision = -1; break;
                    case ValFormatEnum.Hex2: Precision = -2; break;
                    case ValFormatEnum.Hex3: Precision = -3; break;
                    default: break;
                }
            }
        }


        /// <summary>
        /// MaxValue is the inclusive upper bound Draw checks when highlighting mode is 2.
        /// </summary>
        [DescriptionAttribute("Maximum value for the Variable Expression."),
        CategoryAttribute("Variable Expression")]
        public virtual double LitRangeMax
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

        [DescriptionAttribute("Minimum value for the Variable Expression."),
        CategoryAttribute("Variable Expression")]
        public virtual double LitRangeMin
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

        [DescriptionAttribute("Rotation Angle in degees."),
        CategoryAttribute("Appearance")]
        public virtual double RotationAngle
        {
            get
            {
                return Angle;
            }

            // Clamped to 0 through 360 degrees, so -30 stores 0 and 400 stores 360.
            set
            {
                Angle = Math.Min(360.0, Math.Max(0.0, value));

            }
        }



        [Editor(typeof(VarEditSlider),typeof(UITypeEditor)),
        DescriptionAttribute("This variable expression will be evaluated to provide highlighting, animations, etc..."),
        CategoryAttribute("Variable Expression")]
        public virtual VarRefStruct[] Variable
        {
            // Returns the VarRef array itself, so changes to its elements act on the tool
            // directly.
            get
            {
                return this.VarRef;
            }

            set
            {
                this.VarRef = value;
            }
        }


        //--- Draws the Tool in the passed graphics device
        public override void Draw(System.Drawing.Graphics dc, VarStructure[] V)
        {
            int X, Y, W, H;
            Pen P;
            Brush B;
            Brush C;
            // Computed once from ParentEngine and this tool's Number, then used both for the range
            // test and as the displayed number.
            double CalcValue = ZenrodorMath.CalculateToolValue(ParentEngine, Number);

            // Normal colors apply when highlighting is off, or in mode 2 when no variable is set
            // or the value lies outside MinValue to MaxValue. The bounds are inclusive, so with
            // Min 0 and Max 10 a value of 10 lights the tool and 10.5 does not.
            if (this.EnableHighlight == 0 || (this.EnableHighlight == 2 && (this.VarRef == null || CalcValue < MinValue || CalcValue > MaxValue)))
            {
                P = new Pen(Pen1, (float)Thickness1);
                B = new SolidBrush(Brush1);
                C = new SolidBrush(TextColor1);
            }
            else
            {
                P = new Pen(Pen2, (float)Thickness2);
                B = new SolidBrush(Brush2);
                C = new SolidBrush(TextColor2);
            }

            // Center and size come from the two corners in either order: X1 = 100 and X2 = 40 give
            // center 70 and width 60.
            X = (int)((X1 + X2) / 2.0f);
            Y = (int)((Y1 + Y2) / 2.0f);
            W = Math.Abs(X2 - X1);
            H = Math.Abs(Y2 - Y1);

            // Translating to the center before rotating makes Angle turn the box about its own
            // center, which is why it is drawn from -W/2, -H/2.
            dc.TranslateTransform(X, Y);
            dc.RotateTransform((float)Angle);
            // The fill is drawn first and the border second, so the border stays visible over the
            // fill.
            dc.FillRectangle(B, (int)(-W / 2), (int)(-H / 2), W, H);
            dc.DrawRectangle(P, (int)(-W / 2), (int)(-H / 2), W, H);


            // With exactly one variable whose entry in V has ValueType 1, its StringValue is shown
            // as is; otherwise CalcValue is formatted with Precision. VarNumber indexes straight
            // into V.
            if (VarRef != null && VarRef.Length == 1 && V[VarRef[0].VarNumber].ValueType ==1)
            {
                DrawText(dc, V[VarRef[0].VarNumber].StringValue, C, W, H);
            }
            else
            {
                DrawText(dc, txt.ValToText(CalcValue, Precision), C, W, H);
            }
            
            // The pen and brushes are created on every call, so they are released here.
            P.Dispose();
            B.Dispose();
            C.Dispose();
        }

    }
}
