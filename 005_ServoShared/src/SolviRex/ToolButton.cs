/*
 * A persisted, clickable button tool for the runtime panel, built on ToolBase's shared geometry,
 * colour and text fields. Designer-facing properties expose those fields under friendlier names,
 * and ButtonAction holds what a press does. The tool's state round-trips through XML or a
 * versioned binary stream, and CopyFrom duplicates it. Activate builds a WinForms Button that
 * ShapeMaker shapes and rotates and PaintButton draws, then wires either the parent's editing
 * mouse handlers or the runtime press handlers. Draw feeds in the latest expression value, which
 * decides the disabled look and whether clicks are refused. EditorButtonAction edits ButtonAction
 * in the property grid through a modal dialog.
 */
namespace SolviRex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;

    [Serializable]
    public class ToolButton : ToolBase
    {
        /// <summary>
        /// Describes what a press does. The constructor sets its defaults, and SaveXml leaves out
        /// any field that still holds its default.
        /// </summary>
        public ButtonActionStruct ButtonAction;
        /// <summary>
        /// Holds the last value passed to Draw. PaintButton and Button_Clicked compare it with
        /// MinValue and MaxValue to decide whether the button counts as disabled.
        /// </summary>
        public double LatestValue;
        /// <summary>
        /// 0 while the button is up and 1 while the left mouse button is held down. PaintButton
        /// uses it to choose between the raised and pressed looks.
        /// </summary>
        public int ButtonState;
        /// <summary>
        /// These non-serialized members are rebuilt after loading: MyButton by Activate, and the
        /// events by Activate and LinkToParent.
        /// </summary>
        [NonSerialized] public Button MyButton;

        [NonSerialized] public ToolControllerCommandEvent OnToolControllerCommand;
        [NonSerialized] public ToolSetVarEvent OnToolSetVar;
        [NonSerialized] public ToolPageSwitchEvent OnToolPageSwitch;
        [NonSerialized] public ToolRunCodeEvent OnToolRunCode;
        [NonSerialized] public ToolLogMessageEvent OnToolLogMessage;

        [Description("Tweak the appearance of this control.  Valid values are from 1 to 100.")]
        [Category("Appearance")]
        public virtual int ShapeTweak1
        {
            get => XAdjust;
            // Clamped to 0..100 before being stored in XAdjust, which is passed to
            // ShapeMaker.Primitive as a shape parameter.
            set => XAdjust = Math.Min(100, Math.Max(0, value));
        }

        [Category("Appearance")]
        [Description("Tweak the appearance of this control.  Valid values are from 1 to 100.")]
        public virtual int ShapeTweak2
        {
            get => YAdjust;
            set => YAdjust = Math.Min(100, Math.Max(0, value));
        }

        /// <summary>
        /// Font packs two values. The thousands hold the point size and the remainder holds the
        /// FontEnum, so 12005 means size 12, face 5.
        /// </summary>
        [Category("Appearance")]
        [Description("Font")]
        public FontEnum TextFont
        {
            get
            {
                // A value under 1000 has no size part, so it is converted and written back before
                // being unpacked.
                if (Font < 1000)
                {
                    Font = ConvertOldFontToNew(Font);
                }

                return (FontEnum) (Font % 1000);
            }
            // Keeps the size part and replaces the face, so Font 12005 set to face 3 becomes
            // 12003.
            set => Font = Font / 1000 * 1000 + (int) value;
        }

        [Description("Font Size")]
        [Category("Appearance")]
        public int TextFontSize
        {
            get => Font / 1000;
            // Keeps the face and replaces the size, with a floor of 2. With Font 12005, setting a
            // size of 1 gives 2005.
            set => Font = Font % 1000 + Math.Max(2, value) * 1000;
        }

        [Category("Appearance")]
        [Description("Text Alignment")]
        public ContentAlignment TextAlignment
        {
            get
            {
                // Justification 0..8 runs row by row across a 3x3 grid, from top-left to
                // bottom-right. Any out-of-range value reads as TopRight.
                switch (Justification)
                {
                    case 0:
                        return ContentAlignment.TopLeft;
                    case 1:
                        return ContentAlignment.TopCenter;
                    case 2:
                        return ContentAlignment.TopRight;
                    case 3:
                        return ContentAlignment.MiddleLeft;
                    case 4:
                        return ContentAlignment.MiddleCenter;
                    case 5:
                        return ContentAlignment.MiddleRight;
                    case 6:
                        return ContentAlignment.BottomLeft;
                    case 7:
                        return ContentAlignment.BottomCenter;
                    case 8:
                        return ContentAlignment.BottomRight;
                    default:
                        return ContentAlignment.TopRight;
                }
            }
            set
            {
                // An alignment not matched below leaves Justification at 0, which reads back as
                // TopLeft.
                Justification = 0;
                switch (value)
                {
                    case ContentAlignment.TopLeft:
                        Justification = 0;
                        break;
                    case ContentAlignment.TopCenter:
                        Justification = 1;
                        break;
                    case ContentAlignment.TopRight:
                        Justification = 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                        Justification = 3;
                        break;
                    case ContentAlignment.MiddleCenter:
                        Justification = 4;
                        break;
                    case ContentAlignment.MiddleRight:
                        Justification = 5;
                        break;
                    case ContentAlignment.BottomLeft:
                        Justification = 6;
                        break;
                    case ContentAlignment.BottomCenter:
                        Justification = 7;
                        break;
                    case ContentAlignment.BottomRight:
                        Justification = 8;
                        break;
                }
            }
        }

        [Category("Appearance")]
        [Description("Shape")]
        public ButtonEnum Shapee
        {
            get => (ButtonEnum) Shape;
            set => Shape = (int) value;
        }

        [Editor(typeof(EditorButtonAction), typeof(UITypeEditor))]
        [Description("This structure determines what will happen when the button is pressed.")]
        [Category("Button Pressed")]
        public ButtonActionStruct ButtonActions
        {
            get => ButtonAction;
            set => ButtonAction = value;
        }

        [Category("Appearance")]
        [Editor(typeof(LongStringEditor), typeof(UITypeEditor))]
        [Description("Text")]
        public string TextString
        {
            get => Text;
            set => Text = value;
        }


        [Category("Appearance")]
        [Description("This color is used for text.")]
        public Color TextColor
        {
            get => TextColor1;
            set => TextColor1 = value;
        }


        [Category("Appearance")]
        [Description("This color is used to fill objects.")]
        public Color FillColor
        {
            get => Brush1;
            set => Brush1 = value;
        }

        /// <summary>
        /// EnableHighlight 0 means enabled, 1 means disabled, and 2 means disabled while the
        /// expression value lies inside MinValue..MaxValue, as Button_Clicked and PaintButton test
        /// it.
        /// </summary>
        [Category("Appearance (When Disabled)")]
        [Description(
            "Choose VariableExpression to disable the button whenever the VariableExpression is between the MinValue and MaxValue setpoints.")]
        public HighlightEnum Disabled
        {
            get => (HighlightEnum) EnableHighlight;
            set => EnableHighlight = (int) value;
        }

        [Description("This color will replace the TextColor when the button is disabled.")]
        [Category("Appearance (When Disabled)")]
        public Color DisabledTextColor
        {
            get => TextColor2;
            set => TextColor2 = value;
        }

        [Description("This color will replace the FillColor when the button is disabled.")]
        [Category("Appearance (When Disabled)")]
        public Color DisabledFillColor
        {
            get => Brush2;
            set => Brush2 = value;
        }

        [Editor(typeof(LongStringEditor), typeof(UITypeEditor))]
        [Description("This text will replace the button text when the button is disabled.")]
        [Category("Appearance (When Disabled)")]
        public string DisabledTextString
        {
            get => Text2;
            set => Text2 = value;
        }

        [Category("Variable Expression")]
        [Description("Maximum value for the Variable Expression.")]
        public virtual double ExpressionMax
        {
            get => MaxValue;
            set => MaxValue = value;
        }


        [Category("Variable Expression")]
        [Description("Minimum value for the Variable Expression.")]
        public virtual double ExpressionMin
        {
            get => MinValue;
            set => MinValue = value;
        }


        [Category("Appearance")]
        [Description("Rotation Angle in degees.")]
        public virtual double RotationAngle
        {
            get => Angle;
            // Clamped to 0..360 degrees. Resize, Activate and PaintButton all rotate about the
            // control's centre by this angle.
            set => Angle = Math.Min(360, Math.Max(0, value));
        }

        [Category("Variable Expression")]
        [Description(
            "This variable expression will be evaluated to provide highlighting, animations, etc...")]
        [Editor(typeof(VarEditSlider), typeof(UITypeEditor))]
        public virtual VarRefStruct[] Variable
        {
            get => VarRef;
            set => VarRef = value;
        }

        /// <summary>
        /// Num becomes Number, which also names the WinForms button and is passed in run-code
        /// requests. VarToSet -1, the empty strings and the zeros set here are the defaults that
        /// SaveXml omits.
        /// </summary>
        public ToolButton(int Num)
        {
            Type = 3;
            Number = Num;

            Shape = 1;
            Brush1 = Color.LightGray;
            Brush2 = Color.LightGray;
            TextColor2 = Color.DarkGray;

            Y1 = 60;
            Text = "Button";
            Text2 = "Disabled";

            ButtonAction.VarToSet = -1;
            ButtonAction.ValToSet = 0;
            ButtonAction.NewPage = 0;
            ButtonAction.DeviceType = 0;
            ButtonAction.DeviceAddress = 0;
            ButtonAction.Command = "";
            ButtonAction.NewFile = "";
            ButtonAction.CodeType = 0;
            ButtonAction.Code = "";

            ButtonState = 0;

            LatestValue = 0;
        }

        /// <summary>
        /// Only non-default action fields are written. On load, a missing element keeps whatever
        /// the target already holds, which is the constructor default on a new tool.
        /// </summary>
        public override void SaveXml(XmlTextWriter w)
        {
            w.WriteStartElement("", "Tool", "");
            SaveBaseData(w);

            if (ButtonAction.VarToSet != -1)
                w.WriteElementString("ActionVarToSet", ButtonAction.VarToSet.ToString());
            // Written with six decimal places, so 0.1234567 is stored as 0.123457.
            if (ButtonAction.ValToSet != 0)
                w.WriteElementString("ActionValueToSet", ButtonAction.ValToSet.ToString("F6"));
            if (ButtonAction.NewPage != 0)
                w.WriteElementString("ActionNewPage", ButtonAction.NewPage.ToString());
            if (ButtonAction.DeviceType != 0)
                w.WriteElementString("ActionDeviceType", ButtonAction.DeviceType.ToString());
            if (ButtonAction.DeviceAddress != 0)
                w.WriteElementString("ActionDeviceAddress", ButtonAction.DeviceAddress.ToString());
            if (ButtonAction.Command != "")
                w.WriteElementString("ActionCommand", ButtonAction.Command);
            if (ButtonAction.NewFile != "")
                w.WriteElementString("ActionNewFile", ButtonAction.NewFile);
            if (ButtonAction.CodeType != 0)
                w.WriteElementString("ActionCodeType", ButtonAction.CodeType.ToString());
            if (ButtonAction.Code != "")
                w.WriteElementString("ActionCode", ButtonAction.Code);

            w.WriteEndElement();
        }

        /// <summary>
        /// The field order here must match Load exactly. Save always writes the newest layout,
        /// including DeviceAddress, CodeType and Code.
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            bw.Write(ButtonAction.VarToSet);
            bw.Write(ButtonAction.ValToSet);
            bw.Write(ButtonAction.NewPage);
            bw.Write(ButtonAction.DeviceType);
            bw.Write(ButtonAction.DeviceAddress);
            bw.Write(ButtonAction.Command);
            bw.Write(ButtonAction.NewFile);
            bw.Write(ButtonAction.CodeType);
            bw.Write(ButtonAction.Code);
        }

        public override int LoadXml(XmlNode N)
        {
            // Base data is read before the element name is checked, so a node not named Tool still
            // goes through base.LoadXml before -1 is returned.
            int R = base.LoadXml(N);
            var q = N.FirstChild;
            if (N.Name != "Tool") return -1;

            while (q != null)
            {
                try
                {
                    // Child names not listed below are ignored.
                    switch (q.Name)
                    {
                        case "ActionVarToSet":
                            ButtonAction.VarToSet = Convert.ToInt32(q.InnerXml);
                            break;
                        case "ActionValueToSet":
                            ButtonAction.ValToSet = Convert.ToDouble(q.InnerXml);
                            break;
                        case "ActionNewPage":
                            ButtonAction.NewPage = Convert.ToInt32(q.InnerXml);
                            break;
                        case "ActionDeviceType":
                            ButtonAction.DeviceType = Convert.ToInt32(q.InnerXml);
                            break;
                        case "ActionDeviceAddress":
                            ButtonAction.DeviceAddress = Convert.ToInt32(q.InnerXml);
                            break;
                        case "ActionCommand":
                            ButtonAction.Command = q.InnerText;
                            break;
                        case "ActionNewFile":
                            ButtonAction.NewFile = q.InnerText;
                            break;
                        case "ActionCodeType":
                            ButtonAction.CodeType = Convert.ToInt32(q.InnerXml);
                            break;
                        case "ActionCode":
                            ButtonAction.Code = q.InnerText;
                            break;
                    }
                }
                catch
                {
                    // A child that fails to convert sets the result to -2, but the loop continues.
                    // The remaining fields still load, and the bad field keeps its previous value.
                    R = -2;
                }

                q = q.NextSibling;
            }

            return R;
        }

        public override void Load(BinaryReader br, int Ver)
        {
            base.Load(br, Ver);
            ButtonAction.VarToSet = br.ReadInt32();
            ButtonAction.ValToSet = br.ReadDouble();
            ButtonAction.NewPage = br.ReadInt32();
            ButtonAction.DeviceType = br.ReadInt32();
            // Streams older than version 1000002 have no DeviceAddress, CodeType or Code. For them
            // DeviceAddress becomes -1, and a DeviceType in 100..399 is reduced to its hundreds
            // digit, so 205 becomes 2. Values outside that range pass through unchanged.
            if (Ver >= 1000002)
            {
                ButtonAction.DeviceAddress = br.ReadInt32();
            }
            else
            {
                ButtonAction.DeviceAddress = -1;
                if (ButtonAction.DeviceType >= 100 && ButtonAction.DeviceType <= 199) ButtonAction.DeviceType = 1;
                if (ButtonAction.DeviceType >= 200 && ButtonAction.DeviceType <= 299) ButtonAction.DeviceType = 2;
                if (ButtonAction.DeviceType >= 300 && ButtonAction.DeviceType <= 399) ButtonAction.DeviceType = 3;
            }

            ButtonAction.Command = br.ReadString();
            ButtonAction.NewFile = br.ReadString();

            if (Ver >= 1000002)
            {
                ButtonAction.CodeType = br.ReadInt32();
                ButtonAction.Code = br.ReadString();
            }
            else
            {
                ButtonAction.CodeType = 0;
                ButtonAction.Code = "";
            }
        }

        public override void CopyFrom(ToolBase TB)
        {
            // Throws InvalidCastException if TB is not a ToolButton. After the base data, the
            // action fields are copied one by one.
            var v = (ToolButton) TB;
            base.CopyFrom(TB);
            ButtonAction.VarToSet = v.ButtonAction.VarToSet;
            ButtonAction.ValToSet = v.ButtonAction.ValToSet;
            ButtonAction.NewPage = v.ButtonAction.NewPage;
            ButtonAction.DeviceType = v.ButtonAction.DeviceType;
            ButtonAction.DeviceAddress = v.ButtonAction.DeviceAddress;
            ButtonAction.Command = v.ButtonAction.Command;
            ButtonAction.NewFile = v.ButtonAction.NewFile;
            ButtonAction.CodeType = v.ButtonAction.CodeType;
            ButtonAction.Code = v.ButtonAction.Code;
        }

        private void Button_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left mouse button changes the pressed state. Invalidate makes PaintButton
            // redraw with the matching offset.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left) return;
            ButtonState = 1;
            MyButton.Invalidate();
        }

        private void Button_MouseUp(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
                return;
            ButtonState = 0;
            MyButton.Invalidate();
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            // Uses the same disabled test as PaintButton for modes 1 and 2. A refused click is
            // only logged, and nothing in PerformAction runs.
            if (EnableHighlight == 1 ||
                (EnableHighlight == 2 && VarRef != null && LatestValue >= MinValue && LatestValue <= MaxValue))
            {
                if (OnToolLogMessage != null)
                    OnToolLogMessage(this, new ToolLogMessageArgs("This button is currently disabled."));
                return;
            }

            PerformAction();
        }

        /// <summary>
        /// Subscribes the engine's code runner. Activate clears the other events but not this one,
        /// and DeActivate leaves it untouched.
        /// </summary>
        public override void LinkToParent(ServoEngine SE, ServoForm SF)
        {
            ParentEngine = SE;
            ParentForm = SF;
            OnToolRunCode += ParentEngine.ToolRunCode;
        }

        /// <summary>
        /// The controller command, variable set and page switch requests are raised in that order
        /// whenever they have subscribers, whatever the action values are. Receivers therefore get
        /// VarToSet -1 or NewPage 0 as they stand. A NewFile longer than two characters is then
        /// started as a process, and a failure to start is logged rather than thrown. Last,
        /// CodeType 1 asks the engine to run this tool's code, identified by Number.
        /// </summary>
        public override void PerformAction()
        {
            if (OnToolControllerCommand != null)
                OnToolControllerCommand(this,
                    new ToolControllerCommandArgs(ButtonAction.DeviceType, ButtonAction.DeviceAddress, 1, 1,
                        ButtonAction.Command));

            if (OnToolSetVar != null)
                OnToolSetVar(this, new ToolSetVarArgs(ButtonAction.VarToSet, ButtonAction.ValToSet, 0));

            if (OnToolPageSwitch != null)
                OnToolPageSwitch(this, new ToolPageSwitchArgs(ButtonAction.NewPage));

            if (ButtonAction.NewFile.Length > 2)
            {
                var P = new System.Diagnostics.Process();
                P.StartInfo.FileName = ButtonAction.NewFile;
                P.StartInfo.Arguments = "";
                try
                {
                    P.Start();
                }
                catch (Exception Ex)
                {
                    if (OnToolLogMessage != null)
                        OnToolLogMessage(this, new ToolLogMessageArgs("Unable to start " + ButtonAction.NewFile + ": " + Ex.Message));
                }
                P.Dispose();
            }

            if (ButtonAction.CodeType == 1 && OnToolRunCode != null)
                OnToolRunCode(this, new ToolRunCodeArgs(Number));
        }

        /// <summary>
        /// The button is only invalidated when it is Active and the value has changed. The stored
        /// value feeds the disabled test.
        /// </summary>
        public override void Draw(Graphics dc, double Value)
        {
            if (Active && Value != LatestValue)
                MyButton.Invalidate();
            LatestValue = Value;
        }

        private void PaintButton(object sender, PaintEventArgs e)
        {
            // Drawing uses a box 5 pixels smaller than the control, never below 5x5, so a control
            // 3 pixels wide still draws at width 5.
            int w = X2 - X1 - 5;
            int h = Y2 - Y1 - 5;
            if (w < 5) w = 5;
            if (h < 5) h = 5;
            Graphics dc = e.Graphics;

            // Moves the origin to the control's centre and rotates it, matching the transform that
            // Resize and Activate apply to the clip region.
            e.Graphics.TranslateTransform(((float) (X2 - X1)) * 0.5f, ((float) (Y2 - Y1)) * 0.5f);
            e.Graphics.RotateTransform((float) Angle);

            Color BUTTONCOLOR1;
            LinearGradientBrush LB;
            GraphicsPath GS;
            Brush b1, b2;

            // Normal colours apply in mode 0, or in mode 2 when there is no expression or the
            // value is outside MinValue..MaxValue. Every other case uses the disabled colours and
            // text.
            if (EnableHighlight == 0 || (EnableHighlight == 2 &&
                                         (VarRef == null || LatestValue < MinValue || LatestValue > MaxValue)))
            {
                BUTTONCOLOR1 = Brush1;
                // The gradient runs from the full colour to 70% of it across the larger dimension.
                LB = new LinearGradientBrush(new PointF(0, 0), new PointF(Math.Max(w, h), 0),
                    ShapeMaker.ColorMultiply(Brush1, 1),
                    ShapeMaker.ColorMultiply(Brush1, 0.7));
                b2 = new SolidBrush(TextColor1);
            }
            else
            {
                BUTTONCOLOR1 = Brush2;
                LB = new LinearGradientBrush(new PointF(0, 0), new PointF(Math.Max(w, h), 0),
                    ShapeMaker.ColorMultiply(Brush2, 1),
                    ShapeMaker.ColorMultiply(Brush2, 0.7));
                b2 = new SolidBrush(TextColor2);
            }

            // Only shapes 1..12 are drawn. Any other Shape paints nothing and just disposes the
            // brushes.
            if (Shape > 0 && Shape <= 12)
            {
                GS = new GraphicsPath();
                ShapeMaker.Primitive(GS, Shape, w, h, XAdjust, YAdjust);
                LB.SetSigmaBellShape(0.5f, 1);
                LB.RotateTransform(45);
                // A 20-pixel-wide outline at half brightness is drawn before the fills.
                var p1 = new Pen(ShapeMaker.ColorMultiply(BUTTONCOLOR1, 0.5), 20);
                dc.DrawPath(p1, GS);
                p1.Dispose();
                b1 = new SolidBrush(ShapeMaker.ColorAdd(BUTTONCOLOR1, 25));
                // Three offset copies form a bevel. When up, the copies land at (-1,-3), (-3,-1)
                // and (-3,-3), and the moves sum to (-1,-1), so the face sits one pixel up and
                // left. When pressed, the copies land at (0,2), (2,0) and (2,2), and the moves sum
                // to zero, so the face stays centred.
                if (ButtonState == 0)
                {
                    dc.TranslateTransform(-1.0f, -3.0f);
                    dc.FillPath(b1, GS);
                    dc.TranslateTransform(-2.0f, 2.0f);
                    dc.FillPath(b1, GS);
                    dc.TranslateTransform(0.0f, -2.0f);
                    dc.FillPath(b1, GS);
                    dc.TranslateTransform(2.0f, 2.0f);
                }
                else
                {
                    dc.TranslateTransform(0.0f, 2.0f);
                    dc.FillPath(b1, GS);
                    dc.TranslateTransform(2.0f, -2.0f);
                    dc.FillPath(b1, GS);
                    dc.TranslateTransform(0.0f, 2.0f);
                    dc.FillPath(b1, GS);
                    dc.TranslateTransform(-2.0f, -2.0f);
                }

                b1.Dispose();
                // The gradient face is drawn last, on top of the offset copies.
                dc.FillPath(LB, GS);
                LB.Dispose();
                GS.Dispose();
                if (EnableHighlight == 0 || (EnableHighlight == 2 &&
                                             (VarRef == null || LatestValue < MinValue || LatestValue > MaxValue)))
                    DrawText(e.Graphics, Text, b2, w, h);
                else
                    DrawText(e.Graphics, Text2, b2, w, h);
                b2.Dispose();
            }
            else
            {
                LB.Dispose();
                b2.Dispose();
            }
        }

        /// <summary>
        /// Stores the new bounds. When Active, it also moves the button and rebuilds its clip
        /// region from the full size rather than the inset paint box, disposing the old region
        /// first.
        /// </summary>
        public override void Resize(int x1, int y1, int x2, int y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
            int w = X2 - X1;
            int h = Y2 - Y1;

            var GS = new GraphicsPath();
            var M = new Matrix();

            if (Active)
            {
                MyButton.Location = new Point(X1, Y1);
                MyButton.Size = new Size(X2 - X1, Y2 - Y1);
                M.Translate(((float) (X2 - X1)) * 0.5f, ((float) (Y2 - Y1)) * 0.5f);
                M.Rotate((float) Angle);
                if (Shape > 0 && Shape <= 12)
                {
                    ShapeMaker.Primitive(GS, Shape, w, h, XAdjust, YAdjust);
                    GS.Transform(M);
                    if (MyButton.Region != null) MyButton.Region.Dispose();
                    MyButton.Region = new Region(GS);
                }
            }
            GS.Dispose();
            M.Dispose();
        }

        public override void Activate(ServoForm Parent)
        {
            int w = X2 - X1;
            int h = Y2 - Y1;

            var GS = new GraphicsPath();
            var M = new Matrix();
            // Does nothing when already Active, so a repeated call creates no second button.
            if (!Active)
            {
                Active = true;
                ParentForm = Parent;
                MyButton = new Button();
                MyButton.Name = Convert.ToString(Number);
                MyButton.Location = new Point(X1, Y1);
                MyButton.Size = new Size(X2 - X1, Y2 - Y1);
                M.Translate(((float) (X2 - X1)) * 0.5f, ((float) (Y2 - Y1)) * 0.5f);
                M.Rotate((float) Angle);
                if (Shape > 0 && Shape <= 12)
                {
                    ShapeMaker.Primitive(GS, Shape, w, h, XAdjust, YAdjust);
                    GS.Transform(M);
                    MyButton.Region = new Region(GS);
                }

                MyButton.Paint += PaintButton;

                // Clears handlers left from any earlier activation before subscribing again, so a
                // reactivated tool does not raise each request twice.
                OnToolControllerCommand = null;
                OnToolSetVar = null;
                OnToolPageSwitch = null;
                OnToolLogMessage = null;

                // Development 1 routes mouse input to the parent's editing handlers instead of the
                // press handlers, and no action events are subscribed in that case.
                if (Parent.Development == 1)
                {
                    MyButton.MouseDown += Parent.ToolMouseDown;
                    MyButton.MouseUp += Parent.ToolMouseUp;
                    MyButton.MouseMove += Parent.ToolMouseMove;
                }
                else
                {
                    MyButton.MouseDown += Button_MouseDown;
                    MyButton.MouseUp += Button_MouseUp;
                    MyButton.Click += Button_Clicked;

                    OnToolControllerCommand += ParentForm.ToolControllerCommand;
                    OnToolSetVar += ParentForm.ToolSetVar;
                    OnToolPageSwitch += ParentForm.ToolPageSwitch;
                    OnToolLogMessage += ParentForm.ToolLogMessage;
                }

                Parent.AddToMainPanel(MyButton);
            }
            GS.Dispose();
            M.Dispose();
        }

        /// <summary>
        /// Removes and disposes the button. MyButton still refers to the disposed control until the
        /// next Activate replaces it.
        /// </summary>
        public override void DeActivate()
        {
            if (Active)
            {
                ParentForm.RemoveFromMainPanel(MyButton);
                MyButton.Dispose();
                Active = false;
                ParentForm = null;
            }
        }
    }

    /// <summary>
    /// Property grid editor that edits ButtonActions in a modal dialog.
    /// </summary>
    public class EditorButtonAction : UITypeEditor

    {
        private System.Windows.Forms.Design.IWindowsFormsEditorService _Service;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Uses a modal dialog only when there is an instance to edit; otherwise the base style
            // applies.
            if ((context != null) && (context.Instance != null)) return UITypeEditorEditStyle.Modal;

            // Otherwise, just return the previous behavior
            return base.GetEditStyle(context);
        }

        /// <summary>
        /// Finds the engine through the grid's parent form by reading that form's public field SE
        /// via reflection. The engine and the current action are handed to UIButtonAction. OK
        /// copies the dialog's action back; any other result keeps the original value, which the
        /// base call returns.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            _Service = (System.Windows.Forms.Design.IWindowsFormsEditorService) provider.GetService(
                typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
            if (_Service != null)
            {
                var BB = new UIButtonAction();
                var pinfoOwnerGrid = context.GetType().GetProperty("OwnerGrid");
                var ownerGrid = EditorGrid.Of(context);
                object OF = ownerGrid.ParentForm;
                var F = OF.GetType().GetField("SE");
                var SE = (ServoEngine) F.GetValue(OF);
                BB.ParentEngine = SE;
                BB.Action = (ButtonActionStruct) value;
                if (_Service.ShowDialog(BB) == DialogResult.OK) value = BB.Action;
                BB.Dispose();
            }

            return base.EditValue(context, provider, value);
        }
    }
}
