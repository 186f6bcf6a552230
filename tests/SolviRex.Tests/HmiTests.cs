/*
 * Drives the runtime HMI form against projects that Ui.Save writes to disk, with no controller
 * connected. Each test builds a ServoEngine with Project, whose slot 0 is a page window. It starts
 * the form through Run, which resets the private static ThreadControl before construction. It then
 * clicks controls or calls protected handlers by reflection, and checks the engine's variables,
 * log and page. Wait pumps the Windows message loop so that timers and deferred layout run on the
 * test thread. Dispose closes whatever form H last held, so every test must keep its form in H.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SolviRex.Tests
{
	/// <summary>ServoHMI as Main builds it, offline behind its licence check, on projects ServoEditor saved.</summary>
	public class HmiTests : IDisposable
	{
		/// <summary>
		/// Set by Run, or directly in the splash test, and closed by Dispose after the test.
		/// </summary>
		ServoHMI H;

		/// <summary>
		/// Slot 0 always gets a fresh page window, and each passed tool is numbered by the slot it
		/// lands in, so the first argument is tool 1. ToolCount ends at Tools.Length + 1. The tests
		/// count page windows in slot order with slot 0 as page 1: twelve pages after slot 0 make
		/// the Popup window page 14.
		/// </summary>
		internal static ServoEngine Project(params ToolBase[] Tools)
		{
			ServoEngine SE = new ServoEngine();
			SE.Tool[SE.ToolCount++] = new ToolWindow(0);
			foreach (ToolBase T in Tools) { T.Number = SE.ToolCount; SE.Tool[SE.ToolCount++] = T; }
			return SE;
		}

		/// <summary>PC variables of the given names, as ServoEditor's variable dialog makes them.</summary>
		static void Vars(ServoEngine SE, params string[] Names)
		{
			// Only the first Names.Length entries are touched. Higher-numbered variables such as
			// 901 to 904 keep what the runtime itself puts there.
			SE.VarCount = Names.Length;
			for (int i = 0; i < Names.Length; i++) { SE.V[i].Name = Names[i]; SE.V[i].DeviceAddress = -1; SE.V[i].IndexVar = -1; }
		}

		/// <summary>
		/// A page window holding only a title; the popup test reads this title back from the popup
		/// form.
		/// </summary>
		static ToolWindow Page(string Title) { ToolWindow W = new ToolWindow(0); W.Text = Title; return W; }

		internal ServoHMI Run(ServoEngine SE, string[] Args = null)
		{
			// The project is saved first so the form loads it from a real file argument, the way a
			// user would start it.
			string F = Ui.Save(SE);
			// ThreadControl is private and static, so it outlives forms from earlier tests in the
			// same process; it is put back to 0 before every construction.
			typeof(ServoHMI).GetField("ThreadControl", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
			H = new ServoHMI(Args ?? new[] { F });   // a project argument: the splash closes itself, offline
			H.WindowState = FormWindowState.Normal;
			H.Show();
			// 300 ms of message pumping lets timers tick and layout settle before the caller
			// asserts.
			Wait(300);
			return H;
		}

		internal static void Wait(int ms)
		{
			// Sleeping alone would block the UI thread and freeze the form's timers. Pumping every
			// 10 ms keeps them running, so Wait(700) gives about 70 pump cycles.
			DateTime End = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < End) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
		}

		/// <summary>
		/// xUnit calls this after every test, failed or not; H is null when a test throws before
		/// any form exists.
		/// </summary>
		public void Dispose() { if (H != null) { H.Close(); H.Dispose(); } }

		/// <summary>
		/// Reads from the running form's engine, which loaded its own copy from the saved file;
		/// that is why tests fetch tools again after Run instead of using the objects they built.
		/// </summary>
		T Tool<T>(int i) where T : ToolBase { return (T)H.SE.Tool[i]; }

		[Fact]
		public void StartsOnPageOneAndKeepsItLive()
		{
			ToolVarDisplay Clock = new ToolVarDisplay(0);
			Clock.VarRef = new VarRefStruct[1];
			// The display is tied to variable 901, whose value the test then watches change on its
			// own.
			Clock.VarRef[0].VarNumber = 901;
			ToolButton B = new ToolButton(0);
			B.Resize(100, 100, 200, 150);
			ServoEngine SE = Project(Clock, B, Page("Second"));
			Run(SE);
			Assert.Equal(new System.Drawing.Rectangle(100, 100, 100, 50), Tool<ToolButton>(2).MyButton.Bounds);   // over its painted shape on first show
			Assert.Equal("SolviRex HMI Version 2.01", H.Text);
			Assert.Equal(0, H.Online);
			Assert.Equal(1, H.SE.Page);
			Assert.Equal(500, H.SF.Width);
			// Two reads 700 ms apart must differ, both for variable 901 and for the static Ticker,
			// so the form keeps updating while offline.
			double Time = H.SE.V[901].Value;
			int Tick = ServoHMI.Ticker;
			Wait(700);
			Assert.NotEqual(Time, H.SE.V[901].Value);
			Assert.NotEqual(Tick, ServoHMI.Ticker);
			Assert.Equal(DateTime.Now.DayOfYear, H.SE.V[902].Value);
			Assert.Equal(1, H.SE.V[904].Value);
		}

		[Fact]
		public void WithoutAProjectTheSplashAsksAndAWrongPasscodeRunsOffline()
		{
			string F = Ui.Save(Project(new ToolButton(0)));
			string Id = null;
			// WhenShown handlers must be registered before the constructor, since the splash opens
			// inside it. The splash is given the saved file and its Online button is clicked.
			Ui.WhenShown<Splash>(S => { S.FileName = F; ((Button)S.Controls.Cast<Control>().First(C => C.Text == "Online")).PerformClick(); });
			// The first box is read before the wrong code is typed. The nested handler answers the
			// message box that follows and appends its text, which builds the combined Id checked
			// below.
			Ui.WhenShown<DlgPasscode>(D => { Id = D.textBox1.Text; D.textBox2.Text = "123456"; Ui.WhenShown(M => M.GetType().Name == "MessageBoxForm", M => { Id += "|" + M.Text; M.DialogResult = DialogResult.OK; }); Ui.Ok(D); });
			typeof(ServoHMI).GetField("ThreadControl", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
			// An empty argument array is what makes the splash appear, unlike Run, which passes
			// the file.
			H = new ServoHMI(new string[0]);
			Assert.Equal("-1|Invalid Password", Id);   // no computer id here: the licence check cannot pass
			Assert.Equal(0, H.Online);
			// 2 means slot 0 plus the one button, so the file picked in the splash was loaded.
			Assert.Equal(2, H.SE.ToolCount);
		}

		[Fact]
		public void ButtonsSetVariablesSwitchPagesSendCommandsAndRunCode()
		{
			ToolButton Set = new ToolButton(0), Go = new ToolButton(0), Cmd = new ToolButton(0), Code = new ToolButton(0), Off = new ToolButton(0), Open = new ToolButton(0);
			Set.ButtonAction.VarToSet = 0; Set.ButtonAction.ValToSet = 7;
			Go.ButtonAction.NewPage = 2;
			Cmd.ButtonAction.DeviceType = 1; Cmd.ButtonAction.Command = "#1J+";
			// The code names its variable as Speed inside V[...], which Vars gives to variable 0.
			// Clicked after Set, it turns 7 into 7 * 3 = 21.
			Code.ButtonAction.CodeType = 1; Code.ButtonAction.Code = "V[Speed].Value = V[Speed].Value * 3; return 0;";
			Off.EnableHighlight = (int)HighlightEnum.Always;
			Open.ButtonAction.NewFile = "Missing.ss";
			ServoEngine SE = Project(Set, Go, Cmd, Code, Off, Open, Page("Second"));
			Vars(SE, "Speed");
			Run(SE);
			// Tool numbers follow Project's order: 1 Set, 2 Go, 3 Cmd, 4 Code, 5 Off, 6 Open.
			Tool<ToolButton>(1).MyButton.PerformClick();
			Assert.Equal(7, H.SE.V[0].Value);
			Tool<ToolButton>(4).MyButton.PerformClick();
			Assert.Equal(21, H.SE.V[0].Value);
			Tool<ToolButton>(3).MyButton.PerformClick();
			// Msg[24] holds the newest log line and Msg[23] the one before, so the command is
			// logged first and its reply after it.
			Assert.Contains("Response: Not connected to device.", H.SE.Log.Msg[24]);
			Assert.Contains("PMAC0 Command:  #1J+", H.SE.Log.Msg[23]);
			Tool<ToolButton>(5).MyButton.PerformClick();
			Assert.EndsWith("This button is currently disabled.", H.SE.Log.Msg[24]);
			Tool<ToolButton>(6).MyButton.PerformClick();
			Assert.Contains("Unable to start Missing.ss", H.SE.Log.Msg[24]);
			// The page switch comes last so that every earlier click happens while page 1 is
			// shown.
			Tool<ToolButton>(2).MyButton.PerformClick();
			Assert.Equal(2, H.SE.Page);
		}

		[Fact]
		public void TerminalShowsTheCommandAndTheControllersAnswer()
		{
			Run(Project(new ToolTerminal(0), Page("Second")));
			// PageSwitch is called by reflection, away and back. The short wait lets the
			// terminal's layout settle before its bounds are compared.
			Ui.Call(H, "PageSwitch", 2);
			Ui.Call(H, "PageSwitch", 1);
			Wait(100);
			ToolTerminal T = Tool<ToolTerminal>(1);
			Assert.Equal(T.MyTerminal.textBox1.Top, T.MyTerminal.textBox2.Bottom);   // the history fills the control above the command line
			T.MyTerminal.textBox1.Text = "I10";
			// OnKeyPress is protected, so the carriage return is delivered by reflection; it sends
			// the typed command and clears the line.
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(T.MyTerminal.textBox1, new object[] { new KeyPressEventArgs('\r') });
			Assert.Contains("Command: I10", T.MyTerminal.textBox2.Text);
			Assert.Contains("Response: Not connected to device.", T.MyTerminal.textBox2.Text);
			Assert.Equal("", T.MyTerminal.textBox1.Text);
		}

		[Fact]
		public void PasswordToolLogsUsersInAndOut()
		{
			ToolPassword P = new ToolPassword(0);
			P.Passwords = new[] { new PasswordStruct { Username = "op", Password = "42", Level = 3 } };
			Run(Project(P));
			P = Tool<ToolPassword>(1);
			P.MyPassword.textBox1.Text = "op"; P.MyPassword.textBox2.Text = "42";
			P.MyPassword.buttonLogin.PerformClick();
			// A good login puts the account's Level into variable 903.
			Assert.Equal(3, H.SE.V[903].Value);
			P.MyPassword.textBox1.Text = "op"; P.MyPassword.textBox2.Text = "41";
			P.MyPassword.buttonLogin.PerformClick();
			Assert.Equal("Invalid!", P.MyPassword.textBox1.Text);
			// A failed login also sets it back to 0.
			Assert.Equal(0, H.SE.V[903].Value);
			// Set by hand so that the logout check starts from a logged-in level.
			H.SE.V[903].Value = 3;
			P.MyPassword.buttonLogout.PerformClick();
			Assert.Equal(0, H.SE.V[903].Value);
			Assert.Equal("Logged Out!", P.MyPassword.textBox1.Text);
		}

		[Fact]
		public void PageFourteenPopsUpAndAPageSwitchClosesIt()
		{
			ToolButton Open = new ToolButton(0), Back = new ToolButton(0);
			Open.ButtonAction.NewPage = 14;
			Back.ButtonAction.NewPage = 1;
			// Tools 1 to 15 are Open, twelve titled pages, the Popup page and Back.
			ToolBase[] Tools = new ToolBase[] { Open }.Concat(Enumerable.Range(2, 12).Select(i => (ToolBase)Page("Page " + i))).Concat(new ToolBase[] { Page("Popup"), Back }).ToArray();
			Run(Project(Tools));
			string Shown = null;
			int PopPage = 0;
			// The handler runs while the popup is open. It records the popup's title and PopPage,
			// then clicks its first control, the Back button placed after the Popup page.
			Ui.WhenShown<PopupWindow>(W => { Shown = W.Text; PopPage = H.SE.PopPage; ((Button)W.SF.Controls[0]).PerformClick(); });
			Tool<ToolButton>(1).MyButton.PerformClick();
			Assert.Equal("Popup", Shown);
			Assert.Equal(14, PopPage);
			// -1 once the page switch has closed the popup.
			Assert.Equal(-1, H.SE.PopPage);
			Assert.Equal(1, H.SE.Page);
		}

		[Fact]
		public void TitleMenuOpensVariablesConnectionsAndPads()
		{
			ToolVarEdit E = new ToolVarEdit(0);
			// An empty Text makes the edit an inline text box, which the number pad then types
			// into.
			E.Text = "";
			ServoEngine SE = Project(E);
			Vars(SE, "Speed");
			Run(SE);
			ContextMenu M = Ui.Get<ContextMenu>(H, "contextMenu1");
			Assert.Equal(new[] { "Variables", "Connections", "Number Pad", "Keyboard" }, M.MenuItems.Cast<MenuItem>().Select(I => I.Text).ToArray());

			M.MenuItems[0].PerformClick();
			VariableMonitor Mon = Application.OpenForms.OfType<VariableMonitor>().Single();
			Assert.Equal(1, Mon.VarCount);
			Mon.Close();

			string[] Listed = null;
			Ui.WhenShown<Connections>(C => { Listed = C.Controls.OfType<ListBox>().Single().Items.Cast<object>().Select(o => o.ToString()).ToArray(); C.Close(); });
			M.MenuItems[1].PerformClick();
			Assert.Equal(new[] { "No controller is connected." }, Listed);

			TextBox Box = H.SF.Controls.OfType<TextBox>().Single();
			Box.Focus();
			// Hidden is true when any two controls on a form overlap, so each pad must lay out its
			// keys with no overlap.
			Func<Form, bool> Hidden = P => P.Controls.Cast<Control>().Any(A => P.Controls.Cast<Control>().Any(B => A != B && A.Bounds.IntersectsWith(B.Bounds)));
			M.MenuItems[2].PerformClick();
			PadNumber Pad = Application.OpenForms.OfType<PadNumber>().Single();
			Assert.False(Hidden(Pad));
			// Clear empties the box, then 1, 2, . and 5 are typed and Back removes the 5, leaving
			// "12.".
			foreach (string K in new[] { "Clear", "1", "2", ".", "5", "Back" }) Pad.Controls.Cast<Control>().First(C => C.Text == K).PerformClick_();
			Assert.Equal("12.", Box.Text);
			Pad.Close();
			M.MenuItems[3].PerformClick();
			PadKeyboard Keys = Application.OpenForms.OfType<PadKeyboard>().Single();
			Assert.False(Hidden(Keys));
			foreach (string K in new[] { "Q", "Space" }) Keys.Controls.Cast<Control>().First(C => C.Text == K).PerformClick_();
			// The keyboard appends to the same focused box: Q, then a space.
			Assert.Equal("12.Q ", Box.Text);
			Keys.Close();
		}

		[Fact]
		public void MainAndStartCodeRunAndACompileErrorIsShown()
		{
			ToolMeter Meter = new ToolMeter(0);
			Meter.VarRef = new VarRefStruct[1];
			ServoEngine SE = Project(Meter);
			SE.VarCount = 2; SE.V[0].Name = "Count"; SE.V[1].Name = "Started";
			SE.MainCodeType = 1;
			SE.MainCode = "V[Count].Value = V[Count].Value + 1; return 0;";
			SE.StartCode = "V[Started].Value = V[Started].Value + 5; return 0;";
			Run(SE);
			// Four seconds lets the main code run several times (Count at least 2), while the
			// start code runs once (Started exactly 5).
			Wait(4000);
			Assert.True(H.SE.V[0].Value >= 2, H.SE.V[0].Value.ToString());
			Assert.Equal(5, H.SE.V[1].Value);
			// Closed before the second Run, which replaces H.
			H.Close();

			SE.MainCode = "V[Count].Value = V[Count; return 0;";   // a bracket left open: shown as a compile error
			// Answer is registered before Run, so the compile error box is answered with OK and
			// its text is captured.
			string[] Error = Ui.Answer(DialogResult.OK);
			Run(SE);
			Assert.Equal("Error compiling Main Program Code", Error[0]);
			// No assembly is kept after a failed compile.
			Assert.Null(H.SE.MainAssembly);
		}

		[Fact]
		public void VariableEditsAreTakenWithinLimitsAndStringsThroughTheirDialog()
		{
			ToolVarEdit Inline = new ToolVarEdit(0), Dialog = new ToolVarEdit(0), Str = new ToolVarEdit(0);
			foreach (ToolVarEdit E in new[] { Inline, Dialog, Str }) { E.VarRef = new VarRefStruct[1]; E.MinValue = 0; E.MaxValue = 100; }
			Inline.Text = "";
			// A non-empty Text makes the edit open a dialog on mouse down; for the string variable
			// it also becomes the dialog's title.
			Dialog.Text = "Speed"; Dialog.VarRef[0].VarNumber = 1;
			Str.Text = "Name"; Str.VarRef[0].VarNumber = 2;
			ServoEngine SE = Project(Inline, Dialog, Str);
			Vars(SE, "", "", "");
			// ValueType 1 makes variable 2 a string, so its edit opens the string dialog instead
			// of the number one.
			SE.V[2].ValueType = 1;
			Run(SE);
			// The boxes are named after their tool numbers 1 to 3.
			TextBox[] Boxes = Enumerable.Range(1, 3).Select(n => H.SF.Controls.OfType<TextBox>().Single(B => B.Name == n.ToString())).ToArray();
			MethodInfo Leave = typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance);
			MethodInfo Down = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
			H.Activate();
			Boxes[0].Focus();
			Boxes[0].Text = "42";
			Wait(500);                              // typed at a normal pace: the redraws leave it alone
			Leave.Invoke(Boxes[0], new object[] { EventArgs.Empty });
			Assert.Equal(42, H.SE.V[0].Value);
			Boxes[0].Text = "420"; Leave.Invoke(Boxes[0], new object[] { EventArgs.Empty });
			Assert.Equal(42, H.SE.V[0].Value);      // out of range: refused

			// $1F is taken as hexadecimal: 0x1F = 31, which lies inside 0 to 100.
			Ui.WhenShown<DlgToolEdit>(D => { D.textBox1.Text = "$1F"; Ui.Ok(D); });
			Down.Invoke(Boxes[1], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
			Assert.Equal(31, H.SE.V[1].Value);
			// -5 is below MinValue 0, so 31 stays.
			Ui.WhenShown<DlgToolEdit>(D => { D.textBox1.Text = "-5"; Ui.Ok(D); });
			Down.Invoke(Boxes[1], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
			Assert.Equal(31, H.SE.V[1].Value);

			string Title = null;
			Ui.WhenShown<ToolVarEditDlgString>(D => { Title = D.lbTitle.Text; D.textBox1.Text = "Weld A"; Ui.Ok(D); });
			Down.Invoke(Boxes[2], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
			Assert.Equal("Name", Title);
			Assert.Equal("Weld A", H.SE.V[2].StringValue);
		}

		[Fact]
		public void SliderAndRadioRowSetTheirVariables()
		{
			ToolSlider Slider = new ToolSlider(0);
			ToolRadio Radio = new ToolRadio(0);
			Slider.VarRef = new VarRefStruct[1];
			Radio.VarRef = new VarRefStruct[1];
			Radio.VarRef[0].VarNumber = 1;
			ServoEngine SE = Project(Slider, Radio);
			Vars(SE, "", "");
			Run(SE);
			H.SF.Controls.OfType<TrackBar>().Single().Value = 7500;
			// A track bar value of 7500 becomes 75 in the variable with the slider's default
			// settings, compared to six decimal places.
			Assert.Equal(75, H.SE.V[0].Value, 6);
			// OnMouseDown is protected, so the click at 7/8 of the height is invoked directly.
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Tool<ToolRadio>(2).MyButton, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, Tool<ToolRadio>(2).MyButton.Height * 7 / 8, 0) });
			Assert.Equal(2, H.SE.V[1].Value);   // the last of the three choices below the header
		}

		[Fact]
		public void Tool3DRunsItsCodeOnEachPaintAndItsScrollbarsTurnTheView()
		{
			Tool3D View = new Tool3D(0);
			// A 3D tool's Text is its per-paint code; Run compiles it into ToolAssembly[1].
			View.Text = "V[Frames].Value = V[Frames].Value + 1; return 0;";
			ServoEngine SE = Project(View);
			Vars(SE, "Frames");
			Run(SE);
			UC_3D U = Tool<Tool3D>(1).My3D;
			Assert.NotNull(H.SE.ToolAssembly[1]);
			// Refresh paints synchronously, so the code has run at least once before Frames is
			// read.
			U.Refresh();
			double Frames = H.SE.V[0].Value;
			Assert.True(Frames > 0);
			U.Controls.OfType<HScrollBar>().Single().Value = 1000;   // turning the view paints it again
			Assert.True(H.SE.V[0].Value > Frames);
		}

		[Fact]
		public void JJBlockDataAnalyzeStoresOffsetsAndAppendsItsLine()
		{
			Run(Project(new ToolJJBlockData(0)));
			string File_ = "D:\\Blocking\\BlockingData.txt";   // the tool's own path: on Linux a file in the working folder
			// Deleted first so that the single-line check counts only this analysis.
			File.Delete(File_);
			try
			{
				Tool<ToolJJBlockData>(1).MyBlockData.buttonAnalyze.PerformClick();
				double X, Y, R, Ht, Ta, Tm;
				Tool<ToolJJBlockData>(1).AnalyzeOffsets(out X, out Y, out R, out Ht, out Ta, out Tm);
				// Variables 11 to 16 receive the six offsets in order, the last one as Tm doubled.
				Assert.Equal(new[] { X, Y, R, Ht, Ta, Tm * 2 }, Enumerable.Range(11, 6).Select(i => H.SE.V[i].Value).ToArray());
				Assert.Single(File.ReadAllLines(File_));
			}
			finally { File.Delete(File_); }
		}
	}

	static class ControlClick
	{
		/// <summary>
		/// Lets the pad loops click whatever control they find; the cast throws if that control is
		/// not a Button.
		/// </summary>
		public static void PerformClick_(this Control C) { ((Button)C).PerformClick(); }
	}
}
