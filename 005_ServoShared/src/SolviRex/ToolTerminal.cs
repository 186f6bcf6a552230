/*
 * A serializable terminal tool that stores a controller type and address and exposes them, its
 * font and its colors as categorized properties. It persists these to XML and to a binary stream
 * after the base data. Activate builds a Terminal control from the stored geometry, font and
 * colors, wires either mouse or key events to the parent form and adds it to the main panel.
 * DeActivate undoes this, and Resize works on the control that Activate created. The font field
 * packs size and face into one int as size * 1000 + face.
 */
using System;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SolviRex {
    [Serializable]
    public class ToolTerminal : ToolBase
    {
        public string[] History = new string[100];

        public int DeviceType;
        public int DeviceAddress;

        /// <summary>
        /// The control exists only while the tool is active and is rebuilt by Activate, so it is
        /// kept out of serialization.
        /// </summary>
        [NonSerialized]
        public Terminal MyTerminal;

        [Category("Behavior"), Description("This is the type of controller that the terminal will talk to.")]
        public ControllerEnum ControllerType
        {
            get
            {
                return ((ControllerEnum)DeviceType);
            }
            set
            {
                DeviceType = (int)value;
            }
        }

        [Category("Behavior"), Description("This is the address of the controller that the terminal will talk to. (Default=-1)")]
        public int ControllerAddress
        {
            get
            {
                return (DeviceAddress);
            }
            set
            {
                DeviceAddress = value;
            }
        }

        [Category("Appearance"), Description("Font")]
        public FontEnum TextFont
        {
            get
            {
                // Values under 1000 are passed through ConvertOldFontToNew and written back before
                // decoding, so reading this property can change Font.
                if (Font < 1000)
                    Font = ConvertOldFontToNew(Font);
                // The low three digits hold the face: Font 12003 gives face 3 here and size 12
                // from TextFontSize.
                return ((FontEnum)(Font % 1000));
            }
            set
            {
                // Keeps the size part and replaces the face: Font 12003 set to face 5 becomes
                // 12005.
                Font = ((Font / 1000) * 1000 + (int)value);
            }
        }
        [Category("Appearance"), Description("Font Size")]
        public int TextFontSize
        {
            get
            {
                return ((Font / 1000));
            }
            // Replaces the size part and keeps the face: Font 12003 set to 8 becomes 8003, and set
            // to 1 it becomes 2003.
            set
            {
                // Minimum font size of 2
                Font = Font % 1000 + Math.Max(2, value) * 1000;
            }
        }

        /// <summary>
        /// These five properties rename base fields; Activate applies the command pair to textBox1,
        /// the history pair to textBox2, and Pen1 as the terminal's background.
        /// </summary>
        [Category("Appearance"), Description("This color is used for the command line text.")]
        public virtual Color CommandTextColor
        {
            get
            {
                return (TextColor1);
            }
            set
            {
                TextColor1 = value;
            }
        }
        [Category("Appearance"), Description("This color is used for the command line background.")]
        public virtual Color CommandFillColor
        {
            get
            {
                return (Brush1);
            }
            set
            {
                Brush1 = value;
            }
        }
        [Category("Appearance"), Description("This color is used for the history text.")]
        public virtual Color HistoryTextColor
        {
            get
            {
                return (TextColor2);
            }
            set
            {
                TextColor2 = value;
            }
        }
        [Category("Appearance"), Description("This color is used for the history background.")]
        public virtual Color HistoryFillColor
        {
            get
            {
                return (Brush2);
            }
            set
            {
                Brush2 = value;
            }
        }
        [Category("Appearance"), Description("This color is used for the border of the control.")]
        public virtual Color BorderColor
        {
            get
            {
                return (Pen1);
            }
            set
            {
                Pen1 = value;
            }
        }

        /// <summary>
        /// A DeviceAddress of -1 is the value SaveXml omits, so a new tool writes no DeviceAddress
        /// element.
        /// </summary>
        public ToolTerminal(int Num) {
            Type = 11;
            Number = Num;
            Brush1 = Color.White;
            Brush2 = Color.White;
            Pen1 = Color.LightSkyBlue;
            DeviceType = 1;
            DeviceAddress = -1;
        }

        public override void SaveXml(XmlTextWriter w)
        {
            w.WriteStartElement("", "Tool", "");
            SaveBaseData(w);

            // A value of -1 is not written; on LoadXml an absent element leaves the field as it
            // was.
            if (DeviceType != -1)
                w.WriteElementString("DeviceType", DeviceType.ToString());
            if (DeviceAddress != -1)
                w.WriteElementString("DeviceAddress", DeviceAddress.ToString());
            
            w.WriteEndElement();
        }


        /// <summary>
        /// The order must match Load: base data, then DeviceType, then DeviceAddress, each as a
        /// 32-bit int.
        /// </summary>
        public override void Save(BinaryWriter bw) {
            base.Save(bw);
            bw.Write(DeviceType);
            bw.Write(DeviceAddress);
        }

        public override void Load(BinaryReader br, int Ver) {
            base.Load(br, Ver);
            DeviceType = br.ReadInt32();
            DeviceAddress = br.ReadInt32();
        }

        /// <summary>
        /// Runs the base loader first and keeps its result unless a child fails. Returns -1 when
        /// the node is not named Tool, even though the base has already read it, and -2 when
        /// DeviceType or DeviceAddress is not an integer. Parsing continues past a bad value, and
        /// other child names are skipped.
        /// </summary>
        public override int LoadXml(XmlNode N)
        {
            int Success;
            XmlNode N2;

            Success = base.LoadXml(N);

            N2 = N.FirstChild;

            if (N.Name != "Tool")
                return (-1);

            while (N2 != null)
            {
                try
                {
                    switch (N2.Name)
                    {
                        case "DeviceType":
                            DeviceType = Convert.ToInt32(N2.InnerXml);
                            break;
                        case "DeviceAddress":
                            DeviceAddress = Convert.ToInt32(N2.InnerXml);
                            break;
                    }
                }
                catch
                { Success = -2; }

                N2 = N2.NextSibling;
            }

            return (Success);
        }

        public override void CopyFrom(ToolBase TB)
        {
            // The cast runs before anything is copied, so a tool of another type throws
            // InvalidCastException and leaves this one unchanged.
            ToolTerminal TI = (ToolTerminal)TB;

            base.CopyFrom(TB);

            DeviceType = TI.DeviceType;
            DeviceAddress = TI.DeviceAddress;
        }

        /// <summary>
        /// Does nothing when already active. The size comes from the corners: X1 10 and X2 210 give
        /// a width of 200.
        /// </summary>
        public override void Activate(ServoForm Parent)
        {
            if (!Active)
            {
                Active = true;
                ParentForm = Parent;

                MyTerminal = new Terminal();

                MyTerminal.Name = Convert.ToString(Number);
                MyTerminal.textBox1.Name = Convert.ToString(Number);

                MyTerminal.Location = new Point(X1, Y1);
                MyTerminal.Size = new Size(X2 - X1, Y2 - Y1);

                MyTerminal.Text = Text;

                // Only one set of handlers is attached: mouse events in development mode,
                // otherwise key presses in textBox1.
                if (Parent.Development == 1)
                {
                    MyTerminal.MouseDown += new MouseEventHandler(Parent.ToolMouseDown);
                    MyTerminal.MouseUp += new MouseEventHandler(Parent.ToolMouseUp);
                    MyTerminal.MouseMove += new MouseEventHandler(Parent.ToolMouseMove);
                }
                else
                {
                    MyTerminal.textBox1.KeyPress += new KeyPressEventHandler(Parent.ToolTerminalKey);
                }

                MyTerminal.textBox1.Font = FontFromNumber(Font);
                MyTerminal.textBox2.Font = FontFromNumber(Font);
                MyTerminal.textBox1.ForeColor = TextColor1;
                MyTerminal.textBox2.ForeColor = TextColor2;
                // Transparent is replaced by white for both boxes and for the control background.
                if (Brush1 == Color.Transparent)
                    MyTerminal.textBox1.BackColor = Color.White;
                else
                    MyTerminal.textBox1.BackColor = Brush1;
                if (Brush2 == Color.Transparent)
                    MyTerminal.textBox2.BackColor = Color.White;
                else
                    MyTerminal.textBox2.BackColor = Brush2;
                if (Pen1 == Color.Transparent)
                    MyTerminal.BackColor = Color.White;
                else
                    MyTerminal.BackColor = Pen1;

                Parent.AddToMainPanel(MyTerminal);
            }
        }

        /// <summary>
        /// MyTerminal is null before the first Activate, so calling this then throws
        /// NullReferenceException.
        /// </summary>
        public override void Resize(int x1, int y1, int x2, int y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;

            MyTerminal.Location = new Point(X1, Y1);
            MyTerminal.Size = new Size((X2 - X1), (Y2 - Y1));
        }

        /// <summary>
        /// The control is removed from the panel before it is disposed, and Active is reset so a
        /// later Activate builds a new one.
        /// </summary>
        public override void DeActivate() {
            if (Active)
            {
                ParentForm.RemoveFromMainPanel(MyTerminal);
                MyTerminal.Dispose();
                Active = false;
                ParentForm = null;
            }
        }
    }
}
