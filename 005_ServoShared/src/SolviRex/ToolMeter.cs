/*
 * Draws a gauge for one value in the main panel, as a vertical bar, a full dial or a half dial
 * chosen by Shape. The properties expose ToolBase storage fields to the property grid, clamping
 * thicknesses, grid count and angle. Draw maps the value onto 0..1 between MinValue and MaxValue,
 * moves the origin to the tool's center and rotates by Angle, then paints the body, XAdjust grid
 * ticks with optional labels, and the indicator. Setting TextColor1 to Transparent skips all label
 * work, including font and brush creation.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Design;

namespace SolviRex
{
    /// <summary>
    /// ToolMeter derives from ToolBase and draws a meter (gauge)
    /// for displaying a variable in the main panel.
    ///
    /// ToolMeter attributes:
    ///
    /// Shape - selects base shape of the meter
    /// Shape = 0 - Verticle rect
    /// Shape = 1 - Full circle
    /// Shape = 2 - Half circle
    /// XAdjust - defines how many lines are draw for the meter grid
    /// Angle - rotates the meter
    /// Pen1 - color used for border (and grid for some shapes)
    /// Brush1 - color used to fill the object
    /// Pen2 - color used for indicator
    /// Brush2 - color used to fill the indicator
    /// MinValue - value of variable for 0% indicated
    /// MaxValue - value of variable for 100% indicated
    /// VarRef - Command variable that will control the indicator
    /// Rect1 - rect that defines location in panel
    /// </summary>
    [Serializable]
    public class ToolMeter : ToolBase
    {
        [CategoryAttribute("Appearance"), Description("Font")]
        public FontEnum TextFont
        {
            // Font holds size*1000 + face; an old value below 1000 is converted on read.
            get { if (Font < 1000) Font = ConvertOldFontToNew(Font); return (FontEnum)(Font % 1000); }
            set { Font = Font / 1000 * 1000 + (int)value; }
        }

        [Description("Font Size"), CategoryAttribute("Appearance")]
        public int TextFontSize
        {
            get { return Font / 1000; }
            // Size is raised to at least 2; the face part is kept.
            set { Font = (Font % 1000) + Math.Max(2, value) * 1000; }
        }

        [Category("Appearance"), Description("Shape")]
        public MeterEnum Shapee
        {
            get { return (MeterEnum)Shape; }
            set { Shape = (int)value; }
        }

        [Category("Appearance"), Description("Tweak the appearance of this control.  Valid values are from 1 to 100.")]
        public virtual int TweakGridLines
        {
            get { return XAdjust; }
            // Clamped to 0..100; 0 is accepted and makes Draw skip the grid and its labels.
            set { XAdjust = Math.Min(100, Math.Max(0, value)); }
        }

        [Category("Appearance"), Description("This color is used for borders and text.")]
        public virtual Color BorderColor
        {
            get { return Pen1; }
            set { Pen1 = value; }
        }

        [Category("Appearance"), Description("This color is used to fill objects.")]
        public virtual Color FillColor
        {
            get { return Brush1; }
            set { Brush1 = value; }
        }

        [Category("Appearance"), Description("This color is used for the text labels. (Set to 'Transparent' to remove labels.)")]
        public virtual Color TextColor
        {
            get { return TextColor1; }
            set { TextColor1 = value; }
        }

        [Category("Appearance"), Description("Border thickness can range from 0 to 5 pixels.")]
        public virtual int BorderThickness
        {
            get { return Thickness1; }
            // Thickness1 is clamped to 0..5 pixels.
            set { Thickness1 = Math.Min(5, Math.Max(0, value)); }
        }

        [Category("Appearance"), Description("This color will be used to outline the indicator.")]
        public Color IndicatorLineColor
        {
            get { return Pen2; }
            set { Pen2 = value; }
        }

        [Category("Appearance"), Description("This color will be used to fill the indicator.")]
        public Color IndicatorFillColor
        {
            get { return Brush2; }
            set { Brush2 = value; }
        }

        [Category("Appearance"), Description("This is the thickness (in pixels) of the indicator.")]
        public int IndicatorThickness
        {
            get { return Thickness2; }
            set { Thickness2 = Math.Min(5, Math.Max(0, value)); }
        }

        [Category("Variable Expression"), Description("Maximum value for the Variable Expression.")]
        public virtual double MeterRangeMax
        {
            get { return MaxValue; }
            set { MaxValue = value; }
        }

        [Category("Variable Expression"), Description("Minimum value for the Variable Expression.")]
        public virtual double MeterRangeMin
        {
            get { return MinValue; }
            set { MinValue = value; }
        }

        [Category("Appearance"), Description("Rotation Angle in degees.")]
        public virtual double RotationAngle
        {
            get { return Angle; }
            // Clamped to 0..360 degrees; Draw turns the whole meter about its center by this.
            set { Angle = Math.Min(360, Math.Max(0, value)); }
        }

        [Category("Variable Expression"), Description("This variable expression will be evaluated to provide highlighting, animations, etc..."), Editor(typeof(VarEditSlider), typeof(UITypeEditor))]
        public virtual VarRefStruct[] Variable
        {
            get { return VarRef; }
            set { VarRef = value; }
        }

        [Category("Appearance"), Description("Label Precision")]
        public ValFormatEnum DisplayFormat
        {
            // Precision 0..3 reads as decimal formats and -1..-3 as hex formats; any other value
            // reads as Decimal0.
            get
            {
                switch (Precision)
                {
                    case 0:
                        return ValFormatEnum.Decimal0;
                    case 1:
                        return ValFormatEnum.Decimal1;
                    case 2:
                        return ValFormatEnum.Decimal2;
                    case 3:
                        return ValFormatEnum.Decimal3;
                    case -1:
                        return ValFormatEnum.Hex1;
                    case -2:
                        return ValFormatEnum.Hex2;
                    case -3:
                        return ValFormatEnum.Hex3;
                }

                return ValFormatEnum.Decimal0;
            }

            // A value outside the seven listed leaves Precision unchanged.
            set
            {
                switch (value)
                {
                    case ValFormatEnum.Decimal0:
                        Precision = 0;
                        break;
                    case ValFormatEnum.Decimal1:
                        Precision = 1;
                        break;
                    case ValFormatEnum.Decimal2:
                        Precision = 2;
                        break;
                    case ValFormatEnum.Decimal3:
                        Precision = 3;
                        break;
                    case ValFormatEnum.Hex1:
                        Precision = -1;
                        break;
                    case ValFormatEnum.Hex2:
                        Precision = -2;
                        break;
                    case ValFormatEnum.Hex3:
                        Precision = -3;
                        break;
                }
            }
        }
        /// <summary>
        /// XAdjust 10 gives ten grid divisions, so with the range -100..100 the labels step by 20.
        /// </summary>
        public ToolMeter(int Num)
        {
            Type = (int)TypeEnum.Meter;
            Number = Num;
            Shape = 0;
            Brush1 = Color.LightGray;
            Brush2 = Color.Red;
            MinValue = -100.0;
            MaxValue = 100.0;
            X1 = 60;
            XAdjust = 10;
        }

        public override void Draw(Graphics dc, double Value)
        {
            int i;
            float angle, Yper;
            Pen Myp;
            Brush Myb;

            int MyWidth, MyHeight, CenterX, CenterY;
            Point[] P = new Point[3];


            // Bounds run from X1,Y1 to X2,Y2; a zero or negative width or height draws nothing.
            MyWidth = X2 - X1;
            MyHeight = Y2 - Y1;

            // Don't bother if we are too small
            if (MyWidth < 1 || MyHeight < 1) return;

            Font MyFont = null;
            Brush TextBrush = null;
            StringFormat StrFormat = new StringFormat();
            RectangleF StrRect = new RectangleF();

            // Center of the bounds: X1 10 and X2 110 give CenterX 60.
            CenterX = (int)((X1 + X2) * 0.5);
            CenterY = (int)((Y1 + Y2) * 0.5);

            // Setup the graphics transform so that the shape is orientated and offset
            // correctly.
            dc.TranslateTransform(CenterX, CenterY);
            // Translating before rotating makes the rotation turn the meter about its own center;
            // each shape is then drawn around the origin.
            dc.RotateTransform((float)Angle);

            // Normalize Value
            if (MaxValue == MinValue) Yper = 0.0F;
            else Yper = Convert.ToSingle((Value - MinValue) / (MaxValue - MinValue));
            // Yper is the indicator fraction: Min -100, Max 100, Value 50 gives 150/200 = 0.75.
            // Values beyond the range clamp to 0 or 1, and equal limits give 0 instead of dividing
            // by zero.
            if (Yper > 1.0F) Yper = 1.0F;
            if (Yper < 0.0F) Yper = 0.0F;

            // Setup text vars if labels are required
            if (TextColor1 != Color.Transparent)
            {
                MyFont = FontFromNumber(Font);
                TextBrush = new SolidBrush(TextColor1);
                StrFormat.LineAlignment = StringAlignment.Center;
                StrFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                StrFormat.Trimming = StringTrimming.None;
            }

            // Which shape are we supposed to be drawing?
            switch (Shape)
            {
                case 0:
                    // Moves the origin to the top-left corner so the bar is drawn in 0..MyWidth by
                    // 0..MyHeight.
                    dc.TranslateTransform(-MyWidth * 0.5f, -MyHeight * 0.5f);

                    // Bell-shaped horizontal blend between the two colors, strongest in the second
                    // at 20% of the width.
                    LinearGradientBrush LGB = new LinearGradientBrush(new PointF(0.0f, 0.0f), new PointF(MyWidth, 0.0f), ColorModify(Brush1, 0.6), ColorModify(Brush1, 1.0));
                    LGB.SetSigmaBellShape(0.2f, 1.0f);
                    dc.FillRectangle(LGB, 0, 0, MyWidth, MyHeight);
                    LGB.Dispose();

                    LGB = new LinearGradientBrush(new PointF(0.0f, 0.0f), new PointF(MyWidth, 0.0f), ColorModify(Brush2, 0.6), ColorModify(Brush2, 1.0));
                    LGB.SetSigmaBellShape(0.2f, 1.0f);
                    // The indicator fills from the bottom: MyHeight 200 and Yper 0.75 give a
                    // rectangle starting at y 50 with height 150.
                    dc.FillRectangle(LGB, 0, (int)(MyHeight - MyHeight * Yper), MyWidth, (int)(MyHeight * Yper));
                    LGB.Dispose();

                    // Pen2 outlines the indicator; Pen1 then borders the bar and draws the grid.
                    Myp = new Pen(Pen2, Thickness2);

                    dc.DrawRectangle(Myp, 0, (int)(MyHeight - MyHeight * Yper), MyWidth, (int)(MyHeight * Yper));


                    Myp.Dispose();
                    Myp = new Pen(Pen1, Thickness1);

                    dc.DrawRectangle(Myp, 0, 0, MyWidth, MyHeight);

                    if (XAdjust != 0)
                    {
                        // XAdjust+1 ticks from top to bottom, each a short line on the left and
                        // right fifths of the bar.
                        for (i = 0; i <= XAdjust; i++)
                        {
                            dc.DrawLine(Myp, 0, MyHeight * i / (float)XAdjust, MyWidth * 0.2f, MyHeight * i / (float)XAdjust);
                            dc.DrawLine(Myp, MyWidth * 0.8f, MyHeight * i / (float)XAdjust, MyWidth, MyHeight * i / (float)XAdjust);
                            if (TextColor1 != Color.Transparent)
                            {
                                StrRect.X = -100;
                                StrRect.Width = 95;
                                // Label box sits left of the bar (x -100, width 95) and spans two
                                // divisions centered on tick i, so the text lines up with it
                                // vertically.
                                StrRect.Y = (MyHeight * i / (float)XAdjust) - (MyHeight / (float)XAdjust);
                                StrRect.Height = (2 * MyHeight) / (float)XAdjust;
                                StrFormat.Alignment = StringAlignment.Far;

                                // Labels run from MaxValue at the top to MinValue at the bottom:
                                // Max 100, Min -100, XAdjust 10 give 100 at i 0, 0 at i 5, -100 at
                                // i 10.
                                dc.DrawString(txt.ValToText(MaxValue - (((MaxValue - MinValue) * i) / (float)XAdjust), Precision), MyFont, TextBrush, StrRect, StrFormat);
                            }
                        }
                    }

                    Myp.Dispose();
                    break;

                case 1:
                    Myp = new Pen(Pen1, Thickness1);

                    Myb = new SolidBrush(Brush1);
                    dc.FillEllipse(Myb, (int)(-MyWidth * 0.5), (int)(-MyHeight * 0.5), MyWidth, MyHeight);
                    dc.DrawEllipse(Myp, (int)(-MyWidth * 0.5), (int)(-MyHeight * 0.5), MyWidth, MyHeight);

                    // Line from the center straight up marks the start of the scale, where both
                    // MinValue and MaxValue fall.
                    dc.DrawLine(Myp, 0, 0, 0, (int)(-MyHeight * 0.5));

                    if (XAdjust != 0)
                    {
                        // i stops below XAdjust because i == XAdjust would repeat the top tick.
                        // Fraction i/XAdjust turns clockwise from the top (x uses sin, y uses
                        // -cos), and each tick runs from 50% to 45% of the size.
                        for (i = 0; i < XAdjust; i++)
                        {
                            angle = Convert.ToSingle(i) / XAdjust;

                            dc.DrawLine(Myp, (int)(MyWidth * Math.Sin(angle * Math.PI * 2.0) * 0.5), (int)(-MyHeight * Math.Cos(angle * Math.PI * 2.0) * 0.5),
                                        (int)(MyWidth * Math.Sin(angle * Math.PI * 2.0) * 0.45), (int)(-MyHeight * Math.Cos(angle * Math.PI * 2.0) * 0.45));

                            if (TextColor1 != Color.Transparent)
                            {
                                // Labels are 20x20 boxes centered at 40% of the size along the
                                // same direction.
                                StrRect.X = (int)(MyWidth * Math.Sin(angle * Math.PI * 2.0) * (0.4)) - 10;
                                StrRect.Width = 20;
                                StrRect.Y = (int)(-MyHeight * Math.Cos(angle * Math.PI * 2.0) * (0.4)) - 10;
                                StrRect.Height = 20;
                                StrFormat.Alignment = StringAlignment.Center;

                                // Label i shows Min + range*i/XAdjust, so the top one shows
                                // MinValue.
                                dc.DrawString(txt.ValToText(MinValue + (((MaxValue - MinValue) * i) / (float)XAdjust), Precision), MyFont, TextBrush, StrRect, StrFormat);
                            }
                        }
                    }

                    Myb.Dispose();
                    Myp.Dispose();

                    Myp = new Pen(Pen2, Thickness2);

                    Myb = new SolidBrush(Brush2);
                    // Indicator is a triangle: the tip at 48% of the size in the Yper direction,
                    // the two base points at 3% on either side, perpendicular to it. Yper 0.25
                    // puts the tip at (0.48*MyWidth, 0), pointing right before rotation.
                    P[0].X = (int)(MyWidth * Math.Sin(Yper * Math.PI * 2.0) * 0.48);
                    P[0].Y = (int)(-MyHeight * Math.Cos(Yper * Math.PI * 2.0) * 0.48);
                    P[1].X = (int)(MyWidth * Math.Cos(Yper * Math.PI * 2.0) * 0.03);
                    P[1].Y = (int)(MyHeight * Math.Sin(Yper * Math.PI * 2.0) * 0.03);
                    P[2].X = (int)(-MyWidth * Math.Cos(Yper * Math.PI * 2.0) * 0.03);
                    P[2].Y = (int)(-MyHeight * Math.Sin(Yper * Math.PI * 2.0) * 0.03);

                    // Tension 0 makes the closed curve straight-edged.
                    dc.FillClosedCurve(Myb, P, FillMode.Winding, 0.0f);
                    dc.DrawClosedCurve(Myp, P, 0.0f, FillMode.Winding);

                    Myp.Dispose();
                    Myb.Dispose();
                    break;

                case 2:
                    Myp = new Pen(Pen1, Thickness1);

                    Myb = new SolidBrush(Brush1);
                    // The pie's ellipse is twice as tall and starts at -MyHeight/2, so its center
                    // lies on the bottom edge; sweeping 0 to -180 keeps the upper half.
                    dc.FillPie(Myb, (int)(-MyWidth * 0.5), (int)(-MyHeight * 0.5), MyWidth, MyHeight * 2, 0, -180);
                    dc.DrawArc(Myp, (int)(-MyWidth * 0.5), (int)(-MyHeight * 0.5), MyWidth, MyHeight * 2, 0, -180);

                    // The baseline along the bottom edge closes the half dial.
                    dc.DrawLine(Myp, (int)(-MyWidth * 0.5), (int)(MyHeight * 0.5), (int)(MyWidth * 0.5), (int)(MyHeight * 0.5));

                    if (XAdjust != 0)
                    {
                        // Unlike the full dial, i reaches XAdjust, since the two ends are
                        // different points: i 0 is the left end (MinValue) and i XAdjust the right
                        // end (MaxValue). Ticks run inward from the arc.
                        for (i = 0; i <= XAdjust; i++)
                        {
                            angle = Convert.ToSingle(i) / XAdjust;

                            dc.DrawLine(Myp, (int)(-MyWidth * Math.Cos(angle * Math.PI) * 0.5), (int)(MyHeight * 0.5 - MyHeight * Math.Sin(angle * Math.PI)),
                                        (int)(-MyWidth * Math.Cos(angle * Math.PI) * 0.45), (int)(MyHeight * 0.5 - MyHeight * Math.Sin(angle * Math.PI) * 0.9));

                            if (TextColor1 != Color.Transparent)
                            {
                                StrRect.X = (int)(-MyWidth * Math.Cos(angle * Math.PI) * (0.4)) - 10;
                                StrRect.Width = 20;
                                // Labels sit at 40% of the width and 80% of the height along each
                                // tick direction.
                                StrRect.Y = (int)(MyHeight * 0.5 - MyHeight * Math.Sin(angle * Math.PI) * (0.8)) - 10;
                                StrRect.Height = 20;
                                StrFormat.Alignment = StringAlignment.Center;

                                dc.DrawString(txt.ValToText(MinValue + (((MaxValue - MinValue) * i) / (float)XAdjust), Precision), MyFont, TextBrush, StrRect, StrFormat);
                            }
                        }
                    }

                    Myb.Dispose();
                    Myp.Dispose();

                    Myp = new Pen(Pen2, Thickness2);

                    Myb = new SolidBrush(Brush2);
                    // Same triangle as the full dial, hinged at the bottom center and swept over
                    // half a turn; Yper 0.5 puts the tip straight up at MyHeight*0.5 -
                    // 0.9*MyHeight.
                    P[0].X = (int)(-MyWidth * Math.Cos(Yper * Math.PI) * 0.45);
                    P[0].Y = (int)(MyHeight * 0.5 - MyHeight * Math.Sin(Yper * Math.PI) * 0.9);
                    P[1].X = (int)(-MyWidth * Math.Sin(Yper * Math.PI) * 0.03);
                    P[1].Y = (int)(MyHeight * 0.5 + MyHeight * Math.Cos(Yper * Math.PI) * 0.03);
                    P[2].X = (int)(MyWidth * Math.Sin(Yper * Math.PI) * 0.03);
                    P[2].Y = (int)(MyHeight * 0.5 - MyHeight * Math.Cos(Yper * Math.PI) * 0.03);

                    dc.FillClosedCurve(Myb, P, FillMode.Winding, 0.0f);
                    dc.DrawClosedCurve(Myp, P, 0.0f, FillMode.Winding);

                    Myp.Dispose();
                    Myb.Dispose();
                    break;

                // Any other Shape draws nothing.
                default:
                    break;
            }

            // The text brush and font exist only when labels were enabled, so they are disposed
            // under the same test.
            if (TextColor1 != Color.Transparent)
            {
                TextBrush.Dispose();
                MyFont.Dispose();
            }
            StrFormat.Dispose();
        }
    }
}
