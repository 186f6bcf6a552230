/*
 * Tests for the binary project loader, tool painting and value math, and the runtime controls'
 * events. Page builds a ServoEngine the way the programs link one, with a ToolWindow in slot 0 and
 * the given tools after it. PaintForm runs ServoForm's own paint into a bitmap so tests can read
 * pixels. WriteBinary writes a project in a chosen binary layout for the loader to read back.
 * Tests that open dialogs or message boxes register a Ui.WhenShown or Ui.Answer handler before the
 * call that shows them, because the handler's timer has to answer the modal box from inside its
 * message loop.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace SolviRex.Tests
{
	/// <summary>ServoForm as the programs use it, with its paint reachable from a test.</summary>
	public class PaintForm : ServoForm
	{
		/// <summary>
		/// Calls the protected OnPaint with a Graphics over a new w by h bitmap; the Graphics is
		/// disposed before returning, so the drawing is finished when pixels are read.
		/// </summary>
		public Bitmap Paint(int w, int h)
		{
			Bitmap B = new Bitmap(w, h);
			using (Graphics g = Graphics.FromImage(B)) OnPaint(new PaintEventArgs(g, new Rectangle(0, 0, w, h)));
			return B;
		}
	}

	public class ServoSharedTests
	{
		/// <summary>
		/// Constructs every ToolBase subclass in the tool assembly with i as its one argument and
		/// returns the first whose Type equals T, or null if none matches; each subclass is built,
		/// so each needs a constructor taking one int.
		/// </summary>
		internal static ToolBase Create(TypeEnum T, int i)
		{
			foreach (Type C in typeof(ToolBase).Assembly.GetTypes())
				if (C.IsSubclassOf(typeof(ToolBase)))
				{
					ToolBase Tool = (ToolBase)Activator.CreateInstance(C, i);
					if (Tool.Type == (int)T) return Tool;
				}
			return null;
		}

		/// <summary>A page (window) with the given tools after it, linked as the programs link them.</summary>
		static ServoEngine Page(params ToolBase[] Tools)
		{
			// Page(A, B) gives ToolCount 3 with A as tool 1 and B as tool 2; later tests rely on
			// this numbering when they pass a tool number to ZenrodorMath.
			ServoEngine SE = new ServoEngine();
			SE.Tool[0] = new ToolWindow(0);
			for (int i = 0; i < Tools.Length; i++) { SE.Tool[i + 1] = Tools[i]; Tools[i].Number = i + 1; }
			SE.ToolCount = Tools.Length + 1;
			// Linking runs only after every slot and ToolCount are set.
			for (int i = 0; i < SE.ToolCount; i++) SE.Tool[i].LinkToParent(SE, null);
			return SE;
		}

		/// <summary>
		/// The GUID makes each call's path distinct, so tests never share a file; Name serves as
		/// the extension.
		/// </summary>
		static string Temp(string Name) { return Path.Combine(Path.GetTempPath(), "solvirex-" + Guid.NewGuid().ToString("N") + Name); }

		/// <summary>
		/// Fields written only above a version threshold follow the loader's version checks, so
		/// version 1000006 carries every optional block; the last string written becomes EndCode.
		/// </summary>
		static void WriteBinary(string F, int Version, ToolBase[] Tools)
		{
			BinaryWriter BW = new BinaryWriter(File.Create(F));
			BW.Write("SolviRex HMI Version 1.00");
			// Below 1000000 no version is written, so the tool count sits where a version would be
			// read.
			if (Version >= 1000000) { BW.Write(Version); }
			BW.Write(Tools.Length);
			foreach (ToolBase T in Tools) T.Save(BW);
			BW.Write(1);
			BW.Write(1); if (Version >= 1000000) BW.Write(3);
			BW.Write(1); BW.Write(100); BW.Write(-1); BW.Write(0); BW.Write(4.5);
			if (Version >= 1000004) { BW.Write("s"); BW.Write(0); }
			BW.Write("P100"); BW.Write("");
			if (Version >= 1000000) BW.Write(0);
			if (Version >= 1000001) { BW.Write(1); BW.Write("return 0;"); }
			if (Version >= 1000005) { BW.Write("System.dll\r\n"); BW.Write("using System;\r\n"); }
			if (Version >= 1000006) { BW.Write("return 1;"); BW.Write("return 2;"); }
			BW.Close();
		}

		[Fact]
		public void BinaryProjectLoadsNewAndOldVersionsAndRefusesOtherHeaders()
		{
			// The teach point tool at index 2 holds one point, so the load must rebuild both the
			// subclass and its list.
			ToolTeachPoint TP = new ToolTeachPoint(2);
			TP.TP.Add(new TeachPoint("Home", 0, 1, 2, 3, 4, 5, 6));
			ToolBase[] Tools = { new ToolWindow(0), new ToolButton(1), TP, new ToolShape(3) };
			string F = Temp(".ss");

			WriteBinary(F, 1000006, Tools);
			ServoEngine SE = new ServoEngine();
			// FileOpen returns 0 on success; the device address 3 comes from the extra int written
			// for versions of 1000000 and up.
			Assert.Equal(0, SE.FileOpen(F));
			Assert.Equal(4, SE.ToolCount);
			Assert.IsType<ToolTeachPoint>(SE.Tool[2]);
			Assert.Equal("Home", ((TeachPoint)((ToolTeachPoint)SE.Tool[2]).TP[0]).Name);
			Assert.Equal(3, SE.V[0].DeviceAddress);
			Assert.Equal("return 2;", SE.EndCode);

			// 999999: saved on another PC, the tool count stands where the version would, device types 100-199 are PMAC
			BinaryWriter BW = new BinaryWriter(File.Create(F));
			BW.Write("SolviRex HMI Version 1.00");
			BW.Write(1);
			Tools[0].Save(BW);
			BW.Write(1);
			BW.Write(150); BW.Write(1); BW.Write(100); BW.Write(-1); BW.Write(0); BW.Write(4.5); BW.Write("P100"); BW.Write("");
			BW.Close();
			Assert.Equal(0, SE.FileOpen(F));
			Assert.Equal(1, SE.ToolCount);
			Assert.Equal(1, SE.V[0].DeviceType);
			Assert.Equal(-1, SE.V[0].DeviceAddress);

			BW = new BinaryWriter(File.Create(F));
			BW.Write("SolviRex HMI Version 2.00");
			BW.Close();
			// Registered before FileOpen because FileOpen blocks in a message box; the answer
			// fills Refused[0] with the box's caption before FileOpen returns.
			string[] Refused = Ui.Answer(DialogResult.OK);
			Assert.Equal(-1, SE.FileOpen(F));
			Assert.Equal("Incompatible file format ", Refused[0]);
			Assert.Equal(1, SE.ToolCount);   // the project in memory stays

			BW = new BinaryWriter(File.Create(F));
			BW.Write("SolviRex HMI Version 1.00");
			BW.Write(1000006); BW.Write(2);
			Tools[0].Save(BW);
			// The second tool's type is unknown, so reading stops after the window; GetMaxPages
			// then counts only that one page.
			BW.Write(99);   // a tool type no version knows
			BW.Close();
			string[] Bad = Ui.Answer(DialogResult.OK);
			Assert.Equal(-1, SE.FileOpen(F));
			Assert.Equal("Error reading file", Bad[0]);
			Assert.Equal(1, SE.GetMaxPages());   // only the tools read are counted
		}

		[Fact]
		public void GraphRecordsItsVariableOnEachDrawAfterItsPointCountChanges()
		{
			ToolGraph G = new ToolGraph(0);
			// One default VarRef entry makes the graph read variable 0.
			G.VarRef = new VarRefStruct[1];
			ServoEngine SE = Page(G);
			PaintForm SF = new PaintForm();
			SF.ParentEngine = SE;
			G.Activate(SF);
			SE.V[0].Value = 5;
			// Each pass checks that the next paint writes the current value into Data's last slot,
			// so Data must keep at least one element even after DataPoints is set to 0.
			foreach (int N in new[] { 300, 0 })   // raised, then cleared in the property grid
			{
				G.DataPoints = N;
				SF.Paint(300, 200);
				Assert.Equal(5, G.Data[G.Data.Length - 1]);
			}
		}

		[Fact]
		public void ShapeHighlightsInsideItsRangeAndMovesWithItsValue()
		{
			ToolShape Lamp = new ToolShape(0);
			Lamp.X1 = 10; Lamp.Y1 = 10; Lamp.X2 = 50; Lamp.Y2 = 50;
			ToolShape Mover = new ToolShape(0);
			Mover.X1 = 100; Mover.Y1 = 10; Mover.X2 = 140; Mover.Y2 = 50;
			// With MotionType 1, value 0..100 maps to 0..100 px, so 50 shifts Mover from 100..140
			// to 150..190: pixel 170 is covered and pixel 110 is left white.
			Mover.MotionType = 1; Mover.MinValue = 0; Mover.MaxValue = 100; Mover.MotionMin = 0; Mover.MotionMax = 100;
			Mover.VarRef[0].VarNumber = 0;
			ToolShape Rider = new ToolShape(0);
			// MotionBase 2 ties Rider to tool 2, Mover, so Rider's x1 of 100 is reported as 150
			// while Mover is shifted 50 px.
			Rider.X1 = 100; Rider.Y1 = 100; Rider.X2 = 140; Rider.Y2 = 140; Rider.MotionBase = 2;
			ServoEngine SE = Page(Lamp, Mover, Rider);
			PaintForm SF = new PaintForm();
			SF.ParentEngine = SE;

			SE.V[900].Value = 1;   // inside [0.5, 1.5]: lit (green)
			SE.V[0].Value = 50;
			Bitmap B = SF.Paint(300, 200);
			// Pixel (30, 30) lies inside Lamp's 10..50 box.
			Color C = B.GetPixel(30, 30);
			Assert.True(C.G > C.R, C.ToString());
			Assert.NotEqual(Color.White.ToArgb(), B.GetPixel(170, 30).ToArgb());   // moved 50 px right
			Assert.Equal(Color.White.ToArgb(), B.GetPixel(110, 30).ToArgb());

			int x1, y1, x2, y2;
			double a;
			ZenrodorMath.ToolMotionLocation(SE, 3, out x1, out y1, out x2, out y2, out a);
			Assert.Equal(150, x1);                           // carried with its base object

			SE.V[900].Value = 2;   // outside: unlit (red)
			C = SF.Paint(300, 200).GetPixel(30, 30);
			Assert.True(C.R > C.G, C.ToString());
		}

		/// <summary>
		/// Compares pixel by pixel and stops at the first difference; B must be at least as large
		/// as A, which holds here because both come from the same paint size.
		/// </summary>
		static bool Differ(Bitmap A, Bitmap B)
		{
			for (int x = 0; x < A.Width; x++)
				for (int y = 0; y < A.Height; y++)
					if (A.GetPixel(x, y) != B.GetPixel(x, y)) return true;
			return false;
		}

		[Fact]
		public void MeterBitArrayLabelListAndDisplayShowTheValue()
		{
			ToolBitArray Bits = new ToolBitArray(0);
			Bits.X1 = 10; Bits.Y1 = 10; Bits.X2 = 30; Bits.Y2 = 170;   // 8 lamps of 20 px, lowest bit on top
			Bits.VarRef[0].VarNumber = 0;
			ServoEngine SE = Page(Bits);
			PaintForm SF = new PaintForm();
			SF.ParentEngine = SE;
			// 5 is binary 101, so of the lamps centered at y 20, 40 and 60 the first and third are
			// lit.
			SE.V[0].Value = 5;
			Bitmap B = SF.Paint(200, 200);
			int Dark = B.GetPixel(20, 40).R;           // bit 1 dark, bits 0 and 2 lit
			Assert.True(B.GetPixel(20, 20).R > Dark && B.GetPixel(20, 60).R > Dark, Dark.ToString());

			ToolLabelList List = new ToolLabelList(0);
			List.LabelList = new string[] { "Stopped", "Running" };
			ToolBase[] Shown = { new ToolMeter(0), List, new ToolVarDisplay(0) };
			// Each tool gets a fresh page with one default VarRef on variable 0; painting at
			// values 0 and 1 must give different bitmaps, and the type name labels any failure.
			foreach (ToolBase T in Shown)
			{
				T.X1 = 10; T.Y1 = 10; T.X2 = 150; T.Y2 = 150;
				T.VarRef = new VarRefStruct[1];
				SE = Page(T);
				SF.ParentEngine = SE;
				SE.V[0].Value = 0;
				Bitmap Low = SF.Paint(200, 200);
				SE.V[0].Value = 1;
				Assert.True(Differ(Low, SF.Paint(200, 200)), T.GetType().Name);
			}
		}

		[Fact]
		public void ToolValueExtractsBitsScalesAndCombines()
		{
			ToolShape T = new ToolShape(0);
			ServoEngine SE = Page(T);
			// 0xB4 is 180 in decimal.
			SE.V[0].Value = 0xB4;   // 1011 0100
			SE.V[1].Value = 10;
			T.VarRef = new VarRefStruct[1];
			T.VarRef[0].VarBitExtract = 1; T.VarRef[0].VarBit1 = 2; T.VarRef[0].VarBitLength = 4;
			Assert.Equal(13, ZenrodorMath.CalculateToolValue(SE, 1));   // bits 2..5 = 1101

			T.VarRef[0].VarBitExtract = 0;
			T.VarRef[0].VarEnableScale = 1; T.VarRef[0].VarRawMin = 0; T.VarRef[0].VarRawMax = 360; T.VarRef[0].VarScaledMin = 0; T.VarRef[0].VarScaledMax = 100;
			// Raw 180 on 0..360 scales to 50 on 0..100; ScaledToRaw maps 50 back to 180.
			Assert.Equal(50, ZenrodorMath.CalculateToolValue(SE, 1));
			Assert.Equal(180, ZenrodorMath.ScaledToRaw(50, 0, 360, 0, 100));

			// Entry 0 defaults to variable 0 with no bit extraction or scaling, giving 180; entry
			// 1 reads variable 1, which is 10.
			T.VarRef = new VarRefStruct[2];
			T.VarRef[1].VarNumber = 1;
			T.VarRef[1].VarCombine = 1;
			// Combine 1 gives 180 - 10 = 170, and combine 2 gives 180 * 10 = 1800.
			Assert.Equal(170, ZenrodorMath.CalculateToolValue(SE, 1));
			T.VarRef[1].VarCombine = 2;
			Assert.Equal(1800, ZenrodorMath.CalculateToolValue(SE, 1));

			T.VarRef = null;
			// With no VarRef entries the tool's value is 0.
			Assert.Equal(0, ZenrodorMath.CalculateToolValue(SE, 1));
		}

		static void Key(Control C, char K)
		{
			// Invokes Control's protected OnKeyPress by reflection, so the control's key handling
			// runs without a real key event.
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(C, new object[] { new KeyPressEventArgs(K) });
		}

		[Fact]
		public void RuntimeControlsRaiseTheFormsEvents()
		{
			ToolTerminal Term = new ToolTerminal(0);
			ToolPassword Pass = new ToolPassword(0);
			ToolButton Btn = new ToolButton(0);
			// The button should set variable 5 to 3 and switch to page 2 on a click.
			Btn.ButtonAction.VarToSet = 5; Btn.ButtonAction.ValToSet = 3; Btn.ButtonAction.NewPage = 2;
			ServoEngine SE = Page(Term, Pass, Btn);
			ServoForm SF = new ServoForm();
			SF.ParentEngine = SE;
			object Got = null;
			SF.OnToolTerminalKey += (s, e) => { if (e.KeyChar == '\r') Got = s; };
			SF.OnToolPasswordLogin += (s, e) => Got = "login " + ((Control)s).Name;
			SF.OnToolPasswordLogout += (s, e) => Got = "logout";
			ToolSetVarArgs Set = null;
			ToolPageSwitchArgs Switch = null;
			SF.OnToolSetVar += (s, e) => Set = e;
			SF.OnToolPageSwitch += (s, e) => Switch = e;
			// Slots 1 to 3 are activated; the window in slot 0 is not.
			for (int i = 1; i <= 3; i++) SE.Tool[i].Activate(SF);

			Key(Term.MyTerminal.textBox1, '\r');
			Assert.Same(Term.MyTerminal.textBox1, Got);
			Pass.MyPassword.buttonLogin.PerformClick();
			// The login handler reports the sender's Name, and the password tool is tool 2.
			Assert.Equal("login 2", Got);
			Pass.MyPassword.buttonLogout.PerformClick();
			Assert.Equal("logout", Got);
			Btn.MyButton.PerformClick();
			Assert.Equal(5, Set.V);
			Assert.Equal(3, Set.Value);
			Assert.Equal(2, Switch.Page);
		}

		[Fact]
		public void CharBoxUpperCasesItsLetterAndMovesFocusOn()
		{
			ToolCharBox A = new ToolCharBox(0), B = new ToolCharBox(0);
			// B is moved right so the two boxes do not overlap.
			B.X1 = 60; B.X2 = 90;
			ServoEngine SE = Page(A, B);
			Form F = new Form();
			ServoForm SF = new ServoForm();
			SF.ParentEngine = SE;
			SF.Dock = DockStyle.Fill;
			F.Controls.Add(SF);
			A.Activate(SF);
			B.Activate(SF);
			// The form is shown so the boxes have handles and Focused can report true.
			F.Show();
			A.MyEdit.Focus();
			Key(A.MyEdit, 'q');
			Assert.Equal("Q", A.MyEdit.Text);
			Assert.True(B.MyEdit.Focused);
			Key(B.MyEdit, '\b');             // backspace clears and goes back
			Assert.Equal(" ", B.MyEdit.Text);
			Assert.True(A.MyEdit.Focused);
			F.Close();
		}

		[Fact]
		public void TeachPointsAreEditedInTheirControlAndSurviveSaveAndLoad()
		{
			ToolTeachPoint T = new ToolTeachPoint(1);
			ServoEngine SE = Page(T);
			ServoForm SF = new ServoForm();
			SF.ParentEngine = SE;
			T.Activate(SF);
			T.TP.Add(new TeachPoint("A", 0, 1, 2, 3, 0, 0, 0));
			T.TP.Add(new TeachPoint("B", 2, 4, 5, 0, 0, 0, 0));
			// Moving item 1 up one place gives [B, A].
			T.MoveItem(1, -1);
			Assert.Equal("B", ((TeachPoint)T.TP[0]).Name);
			T.CopyItem(0);
			// The copy goes in right after its source, giving [B, B copy, A]; deleting index 2
			// removes A.
			T.DeleteItem(2);
			Assert.Equal(new[] { "B", "B copy" }, new[] { ((TeachPoint)T.TP[0]).Name, ((TeachPoint)T.TP[1]).Name });
			Assert.Equal(2, T.MyTeach.lbPoints.Items.Count);
			Ui.WhenShown(Dlg => Dlg.Text == "Teach Point", Dlg => Dlg.Close());
			// Closing the dialog without OK cancels it, so nothing is added.
			T.MyTeach.bnNewRel.PerformClick();
			Assert.Equal(2, T.TP.Count);          // cancelled: not added
			Ui.WhenShown(Dlg => Dlg.Text == "Teach Point", Ui.Ok);
			T.MyTeach.bnNewRel.PerformClick();
			Assert.Equal(1, ((TeachPoint)T.TP[2]).Type);
			// The second text box gets "1O" with a letter O, which does not parse as a number.
			Ui.WhenShown(Dlg => Dlg.Text == "Teach Point", Dlg => { Dlg.Controls.OfType<TextBox>().ElementAt(1).Text = "1O"; Ui.Ok(Dlg); });
			T.MyTeach.bnNewRel.PerformClick();
			Assert.Equal(3, T.TP.Count);          // a mistyped coordinate: not added
			// Checking the user-frames button makes MoveItem act on the frames list.
			T.MyTeach.rbUserFrames.Checked = true;
			T.UF.Add(new Frame("Table", 10, 0, 0, 0, 0, 90));
			T.MoveItem(0, 1);                     // the only frame: stays
			T.DeActivate();

			string F = Temp(".xml");
			XmlTextWriter W = new XmlTextWriter(F, Encoding.UTF8);
			T.SaveXml(W);
			W.Close();
			XmlDocument D = new XmlDocument();
			D.Load(F);
			ToolTeachPoint R = new ToolTeachPoint(1);
			// LoadXml returns 0 on success; TP[0] keeps B's type 2 and the frame keeps its yaw of
			// 90.
			Assert.Equal(0, R.LoadXml(D.DocumentElement));
			Assert.Equal("TeachCtrl", R.Name);
			Assert.Equal(3, R.TP.Count);
			Assert.Equal(2, ((TeachPoint)R.TP[0]).Type);
			Assert.Equal(90, ((Frame)R.UF[0]).Yaw);
			Assert.Empty(R.TF);
		}

		[Fact]
		public void JJBlockDataAnalyzesOffsetsFromItsProfile()
		{
			ToolJJBlockData T = new ToolJJBlockData(0);
			double X, Y, Radius, Height, TiltAngle, TiltAmount;
			// The default profile gives a positive radius and numeric offsets.
			T.AnalyzeOffsets(out X, out Y, out Radius, out Height, out TiltAngle, out TiltAmount);
			Assert.True(Radius > 0);
			Assert.False(double.IsNaN(X) || double.IsNaN(Y) || double.IsNaN(Height));

			T.Data = new int[10];   // a profile of the wrong size is not analyzed
			T.AnalyzeOffsets(out X, out Y, out Radius, out Height, out TiltAngle, out TiltAmount);
			// A radius of -1 marks a profile that was not analyzed.
			Assert.Equal(-1, Radius);
		}
	}
}
