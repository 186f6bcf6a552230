/*
 * Holds the fields every page tool shares and moves them to and from binary streams and XML nodes,
 * plus text and font helpers for drawing. Subclasses override the virtual lifecycle and drawing
 * methods. They extend Save, Load, SaveXml and LoadXml by calling the base first and appending
 * their own data, so base fields lead in each format. Binary Save and Load must list the fields in
 * exactly the same order. The XML side matches elements by name and tolerates missing or unknown
 * ones.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml;

namespace SolviRex
{
	/// <summary>
	/// ToolBase is the base of every tool a page is drawn from.  It holds the data every tool shares,
	/// saves and loads it (XML and binary) and gives the drawing helpers the tools use.
	/// Font = face (Font % 1000) + size * 1000; a Font below 1000 is the old numbering.
	/// </summary>
	[Serializable]
	public class ToolBase
	{
		/// <summary>
		/// Face numbers taken from Font % 1000; FontFromNumber maps each to a face name and style.
		/// </summary>
		public enum FontEnum
		{
			Arial = 0,
			ArialBold,
			ArialItalic,
			TimesNewRoman,
			TimesNewRomanBold,
			CourierNew,
			CourierNewBold,
			Tahoma,
			TahomaBold,
			Verdana,
			VerdanaBold,
		}

		[Browsable(false)] public int Type;
		[Browsable(false)] public int Number;
		[Browsable(false)] public string Name;
		[Browsable(false)] public string Text;
		[Browsable(false)] public string Text2;
		[Browsable(false)] public int X1, Y1, X2, Y2;
		[Browsable(false)] public double Angle;
		[Browsable(false)] public int Shape;
		[Browsable(false)] public int Persistent;
		[Browsable(false)] public int XAdjust, YAdjust;
		[Browsable(false)] public int Thickness1, Thickness2;
		[Browsable(false)] public Color Pen1, Pen2;
		[Browsable(false)] public Color Brush1, Brush2;
		[Browsable(false)] public Color TextColor1, TextColor2;
		[Browsable(false)] public int Font;
		[Browsable(false)] public int Justification;
		[Browsable(false)] public int Precision;
		[Browsable(false)] public int EnableHighlight;
		[Browsable(false)] public double MinValue, MaxValue;
		/// <summary>
		/// Variable references the tool reads. Null stands for none, and both loaders produce null
		/// rather than an empty array.
		/// </summary>
		[Browsable(false)] public VarRefStruct[] VarRef;
		[Browsable(false)] public bool Active;
		/// <summary>
		/// Runtime links: not serialized and not copied by CopyFrom. LinkToParent or Activate sets
		/// them.
		/// </summary>
		[NonSerialized] public ServoEngine ParentEngine;
		[NonSerialized] public ServoForm ParentForm;

		public ToolBase()
		{
			Name = "";
			Text = "";
			Text2 = "";
			X1 = 0; Y1 = 0; X2 = 160; Y2 = 100;
			Thickness1 = 1; Thickness2 = 1;
			Pen1 = Color.Black; Pen2 = Color.Black;
			Brush1 = Color.White; Brush2 = Color.White;
			TextColor1 = Color.Black; TextColor2 = Color.Black;
			// Face 0 (Arial) at 10 points, i.e. 10000.
			Font = (int)FontEnum.Arial + 10 * 1000;
			// 4 is Center_Middle, centred both ways; with MinValue at 0 the default value range is
			// 0..100.
			Justification = 4;
			MaxValue = 100.0;
		}

		/// <summary>
		/// Absolute differences, so the size is the same whichever corner is stored first.
		/// </summary>
		[Browsable(false)] public virtual int SizeWidth { get { return Math.Abs(X2 - X1); } }
		[Browsable(false)] public virtual int SizeHeight { get { return Math.Abs(Y2 - Y1); } }
		[Browsable(false)] public virtual int PositionX { get { return X1; } }
		[Browsable(false)] public virtual int PositionY { get { return Y1; } }

		public virtual void Activate(ServoForm Parent) { ParentForm = Parent; }
		public virtual void DeActivate() { }
		public virtual void Resize(int x1, int y1, int x2, int y2) { X1 = x1; Y1 = y1; X2 = x2; Y2 = y2; }
		public virtual void Draw(Graphics dc, double Value) { }
		public virtual void Draw(Graphics dc, VarStructure[] V) { }
		/// <summary>
		/// By default a moving tool ignores the given position and angle and draws as if still.
		/// </summary>
		public virtual void DrawMotion(Graphics dc, double Value, int x1, int y1, int x2, int y2, double angle) { Draw(dc, Value); }
		public virtual void PerformAction() { }

		public virtual void LinkToParent(ServoEngine SE, ServoForm SF)
		{
			ParentEngine = SE;
			ParentForm = SF;
		}

		/// <summary>
		/// Copies every persisted field and clones the VarRef array so the two tools do not share
		/// it. Number, Active and the parent links stay as they were.
		/// </summary>
		public virtual void CopyFrom(ToolBase TB)
		{
			Type = TB.Type; Name = TB.Name; Text = TB.Text; Text2 = TB.Text2;
			X1 = TB.X1; Y1 = TB.Y1; X2 = TB.X2; Y2 = TB.Y2; Angle = TB.Angle; Shape = TB.Shape;
			Persistent = TB.Persistent; XAdjust = TB.XAdjust; YAdjust = TB.YAdjust;
			Thickness1 = TB.Thickness1; Thickness2 = TB.Thickness2; Pen1 = TB.Pen1; Pen2 = TB.Pen2;
			Brush1 = TB.Brush1; Brush2 = TB.Brush2; TextColor1 = TB.TextColor1; TextColor2 = TB.TextColor2;
			Font = TB.Font; Justification = TB.Justification; Precision = TB.Precision;
			EnableHighlight = TB.EnableHighlight; MinValue = TB.MinValue; MaxValue = TB.MaxValue;
			VarRef = TB.VarRef == null ? null : (VarRefStruct[])TB.VarRef.Clone();
		}

		//**********************************************************************
		// Binary files: Type first (ServoEngine.FileOpen reads it), then the rest
		//**********************************************************************
		public virtual void Save(BinaryWriter bw)
		{
			// Type is written here but not read back by Load, whose stream must already be
			// positioned after it.
			bw.Write(Type);
			// BinaryWriter.Write(string) throws on null, so these strings must be non-null; the
			// constructor starts them empty.
			bw.Write(Name); bw.Write(Text); bw.Write(Text2);
			bw.Write(X1); bw.Write(Y1); bw.Write(X2); bw.Write(Y2);
			bw.Write(Angle); bw.Write(Shape); bw.Write(Persistent);
			bw.Write(XAdjust); bw.Write(YAdjust); bw.Write(Thickness1); bw.Write(Thickness2);
			// Colours are written as 32-bit ARGB ints, and Load rebuilds them with Color.FromArgb.
			bw.Write(Pen1.ToArgb()); bw.Write(Pen2.ToArgb()); bw.Write(Brush1.ToArgb()); bw.Write(Brush2.ToArgb());
			bw.Write(TextColor1.ToArgb()); bw.Write(TextColor2.ToArgb());
			bw.Write(Font); bw.Write(Justification); bw.Write(Precision); bw.Write(EnableHighlight);
			bw.Write(MinValue); bw.Write(MaxValue);
			// The VarRef count precedes the entries, with 0 for a null array. Each entry's twelve
			// fields follow in the order Load reads them.
			int n = VarRef == null ? 0 : VarRef.Length;
			bw.Write(n);
			for (int i = 0; i < n; i++)
			{
				bw.Write(VarRef[i].Name ?? ""); bw.Write(VarRef[i].VarNumber); bw.Write(VarRef[i].VarBitExtract);
				bw.Write(VarRef[i].VarBit1); bw.Write(VarRef[i].VarBitLength); bw.Write(VarRef[i].VarEnableScale);
				bw.Write(VarRef[i].VarRawMin); bw.Write(VarRef[i].VarRawMax);
				bw.Write(VarRef[i].VarScaledMin); bw.Write(VarRef[i].VarScaledMax);
				bw.Write(VarRef[i].VarCombine); bw.Write(VarRef[i].Pen.ToArgb());
			}
		}

		public virtual void Load(BinaryReader br, int Ver)
		{
			// Reads the fields in exactly the order Save writes them after Type.
			Name = br.ReadString(); Text = br.ReadString(); Text2 = br.ReadString();
			X1 = br.ReadInt32(); Y1 = br.ReadInt32(); X2 = br.ReadInt32(); Y2 = br.ReadInt32();
			Angle = br.ReadDouble(); Shape = br.ReadInt32(); Persistent = br.ReadInt32();
			XAdjust = br.ReadInt32(); YAdjust = br.ReadInt32(); Thickness1 = br.ReadInt32(); Thickness2 = br.ReadInt32();
			Pen1 = Color.FromArgb(br.ReadInt32()); Pen2 = Color.FromArgb(br.ReadInt32());
			Brush1 = Color.FromArgb(br.ReadInt32()); Brush2 = Color.FromArgb(br.ReadInt32());
			TextColor1 = Color.FromArgb(br.ReadInt32()); TextColor2 = Color.FromArgb(br.ReadInt32());
			Font = br.ReadInt32(); Justification = br.ReadInt32(); Precision = br.ReadInt32(); EnableHighlight = br.ReadInt32();
			MinValue = br.ReadDouble(); MaxValue = br.ReadDouble();
			int n = br.ReadInt32();
			// A count of 0 gives a null VarRef, the same case Save wrote as 0.
			VarRef = n == 0 ? null : new VarRefStruct[n];
			for (int i = 0; i < n; i++)
			{
				VarRef[i].Name = br.ReadString(); VarRef[i].VarNumber = br.ReadInt32(); VarRef[i].VarBitExtract = br.ReadInt32();
				VarRef[i].VarBit1 = br.ReadInt32(); VarRef[i].VarBitLength = br.ReadInt32(); VarRef[i].VarEnableScale = br.ReadInt32();
				VarRef[i].VarRawMin = br.ReadDouble(); VarRef[i].VarRawMax = br.ReadDouble();
				VarRef[i].VarScaledMin = br.ReadDouble(); VarRef[i].VarScaledMax = br.ReadDouble();
				VarRef[i].VarCombine = br.ReadInt32(); VarRef[i].Pen = Color.FromArgb(br.ReadInt32());
			}
		}

		//**********************************************************************
		// XML files: <Tool><Type>TypeEnum name</Type>...</Tool>
		//**********************************************************************
		public virtual void SaveXml(XmlTextWriter w)
		{
			w.WriteStartElement("", "Tool", "");
			SaveBaseData(w);
			w.WriteEndElement();
		}

		public void SaveBaseData(XmlTextWriter w)
		{
			// Type is stored as its TypeEnum name, which LoadXml parses back with Enum.Parse.
			w.WriteElementString("Type", ((TypeEnum)Type).ToString());
			w.WriteElementString("Name", Name);
			w.WriteElementString("Text", Text);
			w.WriteElementString("Text2", Text2);
			w.WriteElementString("X1", X1.ToString()); w.WriteElementString("Y1", Y1.ToString());
			w.WriteElementString("X2", X2.ToString()); w.WriteElementString("Y2", Y2.ToString());
			// The "R" round-trip format keeps each double exact when it is read back.
			w.WriteElementString("Angle", Angle.ToString("R"));
			w.WriteElementString("Shape", Shape.ToString());
			w.WriteElementString("Persistent", Persistent.ToString());
			w.WriteElementString("XAdjust", XAdjust.ToString()); w.WriteElementString("YAdjust", YAdjust.ToString());
			w.WriteElementString("Thickness1", Thickness1.ToString()); w.WriteElementString("Thickness2", Thickness2.ToString());
			w.WriteElementString("Pen1", Pen1.ToArgb().ToString()); w.WriteElementString("Pen2", Pen2.ToArgb().ToString());
			w.WriteElementString("Brush1", Brush1.ToArgb().ToString()); w.WriteElementString("Brush2", Brush2.ToArgb().ToString());
			w.WriteElementString("TextColor1", TextColor1.ToArgb().ToString()); w.WriteElementString("TextColor2", TextColor2.ToArgb().ToString());
			w.WriteElementString("Font", Font.ToString());
			w.WriteElementString("Justification", Justification.ToString());
			w.WriteElementString("Precision", Precision.ToString());
			w.WriteElementString("EnableHighlight", EnableHighlight.ToString());
			w.WriteElementString("MinValue", MinValue.ToString("R"));
			w.WriteElementString("MaxValue", MaxValue.ToString("R"));
			// One VarRef element per entry, after all scalar fields; a null array writes none.
			if (VarRef != null)
				foreach (VarRefStruct R in VarRef)
				{
					w.WriteStartElement("", "VarRef", "");
					w.WriteElementString("Name", R.Name ?? "");
					w.WriteElementString("VarNumber", R.VarNumber.ToString());
					w.WriteElementString("VarBitExtract", R.VarBitExtract.ToString());
					w.WriteElementString("VarBit1", R.VarBit1.ToString());
					w.WriteElementString("VarBitLength", R.VarBitLength.ToString());
					w.WriteElementString("VarEnableScale", R.VarEnableScale.ToString());
					w.WriteElementString("VarRawMin", R.VarRawMin.ToString("R"));
					w.WriteElementString("VarRawMax", R.VarRawMax.ToString("R"));
					w.WriteElementString("VarScaledMin", R.VarScaledMin.ToString("R"));
					w.WriteElementString("VarScaledMax", R.VarScaledMax.ToString("R"));
					w.WriteElementString("VarCombine", R.VarCombine.ToString());
					w.WriteElementString("Pen", R.Pen.ToArgb().ToString());
					w.WriteEndElement();
				}
		}

		/// <summary>Reads the base fields from a Tool node: 0 when all read, -1 not a Tool, -2 a bad value.</summary>
		public virtual int LoadXml(XmlNode N)
		{
			// Elements match by name in any order. A field with no element keeps its current
			// value, and unknown names are skipped.
			int Result = 0;
			if (N.Name != "Tool") return -1;
			System.Collections.ArrayList Refs = new System.Collections.ArrayList();
			for (XmlNode q = N.FirstChild; q != null; q = q.NextSibling)
			{
				// Each child has its own try, so one bad value sets Result to -2 while the
				// remaining children are still read.
				try
				{
					string s = q.InnerText;
					switch (q.Name)
					{
						case "Type": Type = (int)Enum.Parse(typeof(TypeEnum), s); break;
						case "Name": Name = s; break;
						case "Text": Text = s; break;
						case "Text2": Text2 = s; break;
						case "X1": X1 = Convert.ToInt32(s); break;
						case "Y1": Y1 = Convert.ToInt32(s); break;
						case "X2": X2 = Convert.ToInt32(s); break;
						case "Y2": Y2 = Convert.ToInt32(s); break;
						case "Angle": Angle = Convert.ToDouble(s); break;
						case "Shape": Shape = Convert.ToInt32(s); break;
						case "Persistent": Persistent = Convert.ToInt32(s); break;
						case "XAdjust": XAdjust = Convert.ToInt32(s); break;
						case "YAdjust": YAdjust = Convert.ToInt32(s); break;
						case "Thickness1": Thickness1 = Convert.ToInt32(s); break;
						case "Thickness2": Thickness2 = Convert.ToInt32(s); break;
						case "Pen1": Pen1 = Color.FromArgb(Convert.ToInt32(s)); break;
						case "Pen2": Pen2 = Color.FromArgb(Convert.ToInt32(s)); break;
						case "Brush1": Brush1 = Color.FromArgb(Convert.ToInt32(s)); break;
						case "Brush2": Brush2 = Color.FromArgb(Convert.ToInt32(s)); break;
						case "TextColor1": TextColor1 = Color.FromArgb(Convert.ToInt32(s)); break;
						case "TextColor2": TextColor2 = Color.FromArgb(Convert.ToInt32(s)); break;
						case "Font": Font = Convert.ToInt32(s); break;
						case "Justification": Justification = Convert.ToInt32(s); break;
						case "Precision": Precision = Convert.ToInt32(s); break;
						case "EnableHighlight": EnableHighlight = Convert.ToInt32(s); break;
						case "MinValue": MinValue = Convert.ToDouble(s); break;
						case "MaxValue": MaxValue = Convert.ToDouble(s); break;
						// A VarRef that fails to parse throws out of LoadVarRef, so it is left out
						// and Result becomes -2.
						case "VarRef": Refs.Add(LoadVarRef(q)); break;
					}
				}
				catch
				{
					Result = -2;
				}
			}
			// The collected references replace VarRef in document order; no VarRef elements leave
			// it null.
			VarRef = Refs.Count == 0 ? null : (VarRefStruct[])Refs.ToArray(typeof(VarRefStruct));
			return Result;
		}

		private static VarRefStruct LoadVarRef(XmlNode N)
		{
			// Name starts empty, and a conversion error propagates to the caller's catch.
			VarRefStruct R = new VarRefStruct();
			R.Name = "";
			for (XmlNode q = N.FirstChild; q != null; q = q.NextSibling)
			{
				string s = q.InnerText;
				switch (q.Name)
				{
					case "Name": R.Name = s; break;
					case "VarNumber": R.VarNumber = Convert.ToInt32(s); break;
					case "VarBitExtract": R.VarBitExtract = Convert.ToInt32(s); break;
					case "VarBit1": R.VarBit1 = Convert.ToInt32(s); break;
					case "VarBitLength": R.VarBitLength = Convert.ToInt32(s); break;
					case "VarEnableScale": R.VarEnableScale = Convert.ToInt32(s); break;
					case "VarRawMin": R.VarRawMin = Convert.ToDouble(s); break;
					case "VarRawMax": R.VarRawMax = Convert.ToDouble(s); break;
					case "VarScaledMin": R.VarScaledMin = Convert.ToDouble(s); break;
					case "VarScaledMax": R.VarScaledMax = Convert.ToDouble(s); break;
					case "VarCombine": R.VarCombine = Convert.ToInt32(s); break;
					case "Pen": R.Pen = Color.FromArgb(Convert.ToInt32(s)); break;
				}
			}
			return R;
		}

		//**********************************************************************
		// Drawing helpers
		//**********************************************************************

		/// <summary>Draws the text in a w*h box centred on the origin, by Font and Justification (0..8 = HorzAlignment).</summary>
		public void DrawText(Graphics dc, string S, Brush B, int w, int h)
		{
			// Null or empty text draws nothing and creates no font.
			if (S == null || S.Length == 0) return;
			StringFormat SF = new StringFormat();
			// Justification packs both alignments: n % 3 picks Near, Center or Far across, and n /
			// 3 does the same down. For example, 7 gives centred text at the bottom.
			SF.Alignment = (StringAlignment)(Justification % 3);
			SF.LineAlignment = (StringAlignment)(Justification / 3 % 3);
			// A new Font is made per call and disposed right after drawing.
			Font F = FontFromNumber(Font);
			dc.DrawString(S, F, B, new RectangleF(-w * 0.5f, -h * 0.5f, w, h), SF);
			F.Dispose();
			SF.Dispose();
		}

		public Font FontFromNumber(int N)
		{
			// Numbers below 1000 use the old scheme and are converted first. Size is the thousands
			// part with a 2-point floor: 12005 gives Courier New at 12 points, and 1003 gives
			// Times New Roman at 2 rather than 1.
			if (N < 1000) N = ConvertOldFontToNew(N);
			float Size = Math.Max(2, N / 1000);
			switch ((FontEnum)(N % 1000))
			{
				case FontEnum.ArialBold: return new Font("Arial", Size, FontStyle.Bold);
				case FontEnum.ArialItalic: return new Font("Arial", Size, FontStyle.Italic);
				case FontEnum.TimesNewRoman: return new Font("Times New Roman", Size);
				case FontEnum.TimesNewRomanBold: return new Font("Times New Roman", Size, FontStyle.Bold);
				case FontEnum.CourierNew: return new Font("Courier New", Size);
				case FontEnum.CourierNewBold: return new Font("Courier New", Size, FontStyle.Bold);
				case FontEnum.Tahoma: return new Font("Tahoma", Size);
				case FontEnum.TahomaBold: return new Font("Tahoma", Size, FontStyle.Bold);
				case FontEnum.Verdana: return new Font("Verdana", Size);
				case FontEnum.VerdanaBold: return new Font("Verdana", Size, FontStyle.Bold);
				// Face 0 and any face number without a case become regular Arial.
				default: return new Font("Arial", Size);
			}
		}

		/// <summary>The old numbering counted Arial sizes from 6 points up, two points a step.</summary>
		public int ConvertOldFontToNew(int Old)
		{
			// Old value 2 gives 10000, Arial at 10 points. Negatives count as 0, giving 6 points.
			return (int)FontEnum.Arial + (6 + 2 * Math.Max(0, Old)) * 1000;
		}

		/// <summary>Scales the colour's brightness by Factor (1 = unchanged), keeping its alpha.</summary>
		public Color ColorModify(Color C, double Factor)
		{
			// Factors above 1 brighten, with channels capped at 255.
			return ShapeMaker.ColorMultiply(C, Factor);
		}
	}
}
