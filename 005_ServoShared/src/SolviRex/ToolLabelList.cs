/*
 * Defines a framed, optionally rotated box that shows a header text followed by one entry from a
 * list of labels; the entry is chosen by the integer part of the value the tool is drawn with. Its
 * properties are editor-facing names over fields stored in ToolBase, such as Text, Pen1, Brush1,
 * TextColor1, VarRef, Font and Justification. The label array is saved and loaded in two formats,
 * XML and binary, each after the base data, and is deep-copied in CopyFrom. Draw leaves its
 * translate and rotate in place on the Graphics, so the caller resets the transform between tools.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace SolviRex
{
    [Serializable]
    public class ToolLabelList : ToolBase
    {
        /// <summary>
        /// Label array; null and empty are both possible, and Draw treats either as no label to
        /// show.
        /// </summary>
        string[] Labels;
        [Category("Appearance"), Description("Font")]
        public FontEnum TextFont
        {
            // Font packs two values: size times 1000 plus the font number, so 12003 means size 12
            // and font 3. A value below 1000 is converted first and written back, so reading this
            // property can change Font.
            get
            {
                if (Font < 1000)
                {
                    Font = ConvertOldFontToNew(Font);
                }
                return (FontEnum)(Font % 1000);
            }
            set
            {
                // Keeps the size part and replaces the font part; a font number of 1000 or more
                // would spill into the size.
                Font = (Font / 1000) * 1000 + (int)value;
            }
        }
        [Category("Appearance"), Description("Font Size")]
        public int TextFontSize
        {
            get
            {
                return Font / 1000;
            }
            set
            {
                // Sizes below 2 are raised to 2, so a value of 1 stores 2000 plus the font number.
                Font = (Font % 1000) + (Math.Max(2, value) * 1000);
            }
        }
        [Category("Appearance"), Description("Text Alignment")]
        public ContentAlignment TextAlignment
        {
            get
            {
                // Justification numbers the nine alignments row by row, top to bottom and left to
                // right; any value outside 0 to 8 reads back as TopRight.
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
                }
                return ContentAlignment.TopRight;
            }
            set
            {
                // An alignment not listed below leaves Justification at 0, which is TopLeft.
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
        [Category("Appearance"), Description("This color is used for text.")]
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
        [Category("Appearance"), Description("This color is used for the border.")]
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
        [Category("Appearance"), Description("This color is used to for the background.")]
        public virtual Color BackgroundColor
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
        [Category("Labels"), Description("This text will be displayed ahead of the label."), Editor(typeof(LongStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Header
        {
            get
            {
                // The header is the same field as ToolBase Text, which Draw places before the
                // selected label.
                return Text;
            }
            set
            {
                Text = value;
            }
        }
        [Category("Variable Expression"), Description("This variable expression will be evaluated to provide highlighting, animations, etc..."), Editor(typeof(VarEditSlider), typeof(System.Drawing.Design.UITypeEditor))]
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
        [Category("Labels"), Description("This is a list of labels.  The label corresponding to the value of the variable expression will be displayed")]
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
        /// New instances start with a white background and the header "Header: ", and they have no
        /// labels until LabelList is set or data is loaded.
        /// </summary>
        public ToolLabelList(int Num)
        {
            Type = (int)TypeEnum.LabelList;
            Number = Num;
            Brush1 = Color.White;
            Text = "Header: ";

        }

        public override void SaveXml(XmlTextWriter w)
        {
            w.WriteStartElement("", "Tool", "");
            SaveBaseData(w);
            // A null array writes no Label elements, so it reads back through LoadXml as an empty
            // array rather than null.
            if (Labels != null)
            {
                for (int i = 0; i < Labels.Length; i++) w.WriteElementString("Label", Labels[i]);
            }
            w.WriteEndElement();
        }

        public override int LoadXml(XmlNode N)
        {
            // Base data is read before the element name is checked, so a node that is not named
            // Tool still passes through base.LoadXml before -1 is returned.
            int c = base.LoadXml(N);
            if (N.Name != "Tool") return -1;

            // The first pass counts the Label children so that the array can be sized exactly; the
            // second pass fills it in document order.
            int j = 0;
            XmlNode L = N.FirstChild;
            while (L != null)
            {
                if (L.Name == "Label") j++;
                L = L.NextSibling;
            }
            Labels = new string[j];

            j = 0;
            L = N.FirstChild;
            while (L != null)
            {
                try
                {
                    switch (L.Name)
                    {
                        case "Label":
                            Labels[j] = L.InnerText;
                            j++;
                            break;
                    }
                }
                catch
                {
                    // A failed label marks the result as -2, and loading continues with the next
                    // sibling.
                    c = -2;
                }
                L = L.NextSibling;
            }
            return c;

        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);

            // The count is written before the strings, and Load reads in that order. An empty
            // array is also written as 0.
            if (Labels == null)
            {
                bw.Write((int)0);
            }
            else
            {
                bw.Write(Labels.Length);

                for (int i = 0; i < Labels.Length; i++)
                {
                    bw.Write((string)Labels[i]);
                }
            }
        }

        public override void Load(BinaryReader br, int Ver)
        {
            int i, n;

            base.Load(br, Ver);

            n = br.ReadInt32();

            // A count of 0 gives null, so an empty array saved here comes back as null.
            if (n == 0)
            {
                Labels = null;
            }
            else
            {
                Labels = new string[n];
                for (i = 0; i < n; i++)
                {
                    Labels[i] = br.ReadString();
                }
            }


        }

        public override void CopyFrom(ToolBase TB)
        {
            int i, n;

            // The cast throws when TB is a different tool type; base data is copied only after it
            // succeeds.
            ToolLabelList T = (ToolLabelList)TB;

            base.CopyFrom(TB);

            if (T.Labels == null)
            {
                Labels = null;
            }
            else
            {
                n = T.Labels.Length;
                // A new array is made so that later changes to either tool's list do not affect
                // the other.
                Labels = new string[n];
                for (i = 0; i < n; i++)
                {
                    Labels[i] = T.Labels[i];
                }
            }


        }


        public override void Draw(Graphics dc, double Value)
        {
            Pen P = new Pen(Pen1, (float)Thickness1);
            Brush B = new SolidBrush(Brush1);
            Brush BT = new SolidBrush(TextColor1);
            int x, y, w, h;

            // The box is centred between the two corners. With X1=10 and X2=50, x is 30, w is 40,
            // and the rectangle runs from -20 to 20 around the rotated origin.
            x = (int)((X1 + X2) * 0.5f);
            y = (int)((Y1 + Y2) * 0.5f);
            w = Math.Abs(X2 - X1);
            h = Math.Abs(Y2 - Y1);

            dc.TranslateTransform(x, y);
            dc.RotateTransform((float)Angle);

            dc.FillRectangle(B, (int)(-w * 0.5), (int)(-h * 0.5), w, h);
            dc.DrawRectangle(P, (int)(-w * 0.5), (int)(-h * 0.5), w, h);

            string S = Text;

            // Value is truncated toward zero, so 2.7 picks label 2 and -0.5 picks label 0. An
            // index outside the array shows only the header.
            if (Labels != null && (int)Value < Labels.Length && (int)Value >= 0)
            {
                S += Labels[(int)Value];
            }

            DrawText(dc, S, BT, w, h);

            // The pen and brushes are made new on every call and released here; the transform set
            // above is not undone.
            P.Dispose();
            B.Dispose();
            BT.Dispose();
        }
    }
}
