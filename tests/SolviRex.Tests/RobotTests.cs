/*
 * Runs Code tool programs, the robot editor and weld commands against a ServoEngine's PMAC driver
 * objects without hardware. Program wires a ToolCode into a fresh engine, and bnRun_Click then
 * compiles the program and starts it on its own thread. Tests poll IsRunning, then read P
 * registers back. Slot predicts which block of the register mailbox the next command takes, so
 * each result is read from the right block.
 */
using System.Linq;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SolviRex.Tests
{
	/// <summary>Code tool programs (RobotScript in VB.NET, compiled through the vbnc stand-in) run against the PMAC stand-in.</summary>
	public class RobotTests
	{
		/// <summary>
		/// Every test in the class needs the VB compiler found on PATH.
		/// </summary>
		public RobotTests() { StubsOnPath(); }

		/// <summary>The vbnc stand-in on the PATH, as the README asks, for Mono to compile VB.</summary>
		internal static void StubsOnPath()
		{
			// The stubs folder sits one level above the test output folder. It is prepended with
			// ':' as the separator, and only if PATH lacks it.
			string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs"));
			if (!Environment.GetEnvironmentVariable("PATH").Contains(Stubs))
				Environment.SetEnvironmentVariable("PATH", Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
		}

		/// <summary>The mailbox slot the next command takes (the stand-in's memory lasts the whole process).</summary>
		static int Slot(ServoEngine SE, int Ahead, ControllerBase C = null)
		{
			string R;
			(C ?? SE.Controller.PMAC).GetResponse(0, "P3002", out R);
			// P3002 acts as a counter, and the formula yields 3100, 3125, 3150 or 3175. For
			// example, a counter of 5 with Ahead 1 gives (5 + 1) % 4 = 2, so 2 * 25 + 3100 = 3150.
			return 3100 + ((int)double.Parse(R) + Ahead) % 4 * 25;
		}

		static ToolCode Program(ServoEngine SE, string Code, int Number = 1)
		{
			// Slot 0 gets a page window and ToolCount is set just past the tool; for a Number
			// above 1 the slots in between stay empty.
			SE.Tool[0] = new ToolWindow(0);
			ToolCode T = new ToolCode(Number);
			SE.Tool[Number] = T;
			SE.ToolCount = Number + 1;
			// One variable, AutoRepeat, is defined; all the others keep their defaults.
			SE.VarCount = 1; SE.V[0].Name = "AutoRepeat";
			T.LinkToParent(SE, null);
			T.ControllerType = ControllerEnum.PMAC;
			T.Text2 = Code;
			return T;
		}

		[Fact]
		public void CodeToolRunsItsProgramOnItsThreadThroughThePmacMailbox()
		{
			ServoEngine SE = new ServoEngine();
			Assert.Equal(0, SE.Controller.PMAC.Open(0));
			ToolCode T = Program(SE, "RS.SetLinearSpeed(50)\r\nRS.Delay(100)\r\nRS.SetDigitalOutput(1, 1)\r\nRS.WaitForMoves()");
			// Both blocks are worked out before running, because each command moves the counter
			// on.
			int Speed = Slot(SE, 0), Delay = Slot(SE, 1);
			T.bnRun_Click(null, EventArgs.Empty);
			// Polls at most 200 × 50 ms = 10 s; the next assert fails if the program is still
			// running by then.
			for (int i = 0; i < 200 && T.IsRunning() == 1; i++) Thread.Sleep(50);
			Assert.Equal(0, T.IsRunning());
			string R;
			// Several registers in one query come back one value per line, in the order asked.
			SE.Controller.PMAC.GetResponse(0, string.Format("P{0} P{1} P{2} M7124 P{3}", Speed + 1, Speed + 3, Delay + 3, Speed), out R);
			Assert.Equal("1\r\n50\r\n100\r\n1\r\n0\r\n", R);   // speed, then delay in the next slot, output 1 on; slots taken
		}

		[Fact]
		public void CodeToolRunsOnTheSimulatorAndShowsItsCurrentLine()
		{
			// Starts an outside process, so finally must kill it even when an assert fails.
			System.Diagnostics.Process Sim = ControllerTests.Simulator();
			try
			{
				ServoEngine SE = new ServoEngine();
				Assert.Equal(0, SE.Controller.SimPMAC.Open(0));
				ToolCode T = Program(SE, "RS.LineNumber(1)\r\nRS.SetLinearSpeed(50)\r\nRS.LineNumber(2)\r\nRS.Delay(100)", 39);
				T.Name = "CodeCtrl";   // the tool RobotScript's LineNumber reports to
				T.ControllerType = ControllerEnum.SimPMAC;
				ServoForm SF = new ServoForm();
				SF.ParentEngine = SE;
				// Activate on a ServoForm builds the tool's controls, including the lbThreadState
				// label read below.
				T.Activate(SF);
				int Speed = Slot(SE, 0, SE.Controller.SimPMAC), Delay = Slot(SE, 1, SE.Controller.SimPMAC);
				T.bnRun_Click(null, EventArgs.Empty);
				for (int i = 0; i < 200 && T.IsRunning() == 1; i++) Thread.Sleep(50);
				Assert.Equal(0, T.IsRunning());
				string R;
				SE.Controller.SimPMAC.GetResponse(0, string.Format("P{0} P{1} P{2}", Speed + 1, Delay + 3, Delay), out R);
				Assert.Equal("50\r\n100\r\n0\r\n", R);   // speed, then the delay in the next slot, taken
				Ui.Call(T, "timer1_Tick", null, EventArgs.Empty);
				Assert.Equal("Stopped (Line 2)", T.MyCode.lbThreadState.Text);
			}
			finally { Sim.Kill(); }
		}

		[Fact]
		public void CodeToolPausesAndAborts()
		{
			ServoEngine SE = new ServoEngine();
			SE.Controller.PMAC.Open(0);
			// The 20 s sleep keeps the thread busy long enough for pause and abort to act on a
			// running program.
			ToolCode T = Program(SE, "RS.Delay(10)\r\nSystem.Threading.Thread.Sleep(20000)");
			T.bnRun_Click(null, EventArgs.Empty);
			Thread.Sleep(1000);
			T.bnPause_Click(null, EventArgs.Empty);
			// A paused program still counts as running (1); only abort brings it to 0.
			Assert.Equal(1, T.IsRunning());
			T.bnAbort_Click(null, EventArgs.Empty);
			Assert.Equal(0, T.IsRunning());
		}

		[Fact]
		public void MovesAndFramesComeFromTheTeachControl()
		{
			ServoEngine SE = new ServoEngine();
			SE.Controller.PMAC.Open(0);
			ToolCode T = Program(SE, "RS.MoveLinearTo(\"Home\")\r\nRS.SetUserFrame(\"Table\")\r\nRS.MoveLinearTo(\"Nowhere\")");
			ToolTeachPoint Teach = new ToolTeachPoint(2);
			// Home's 10, 20, 30 and 90 and the Table frame's 5 and 45 are the values that reappear
			// in the mailbox.
			Teach.TP.Add(new TeachPoint("Home", 0, 10, 20, 30, 0, 90, 0));
			Teach.UF.Add(new Frame("Table", 5, 6, 7, 0, 0, 45));
			SE.Tool[2] = Teach;
			SE.ToolCount = 3;
			int Move = Slot(SE, 0), UserFrame = Slot(SE, 1);
			T.bnRun_Click(null, EventArgs.Empty);
			for (int i = 0; i < 200 && T.IsRunning() == 1; i++) Thread.Sleep(50);
			string R;
			SE.Controller.PMAC.GetResponse(0, string.Format("P{0} P{1} P{2} P{3}", Move + 3, Move + 4, Move + 5, Move + 7), out R);
			Assert.Equal("10\r\n20\r\n30\r\n90\r\n", R);
			SE.Controller.PMAC.GetResponse(0, string.Format("P{0} P{1}", UserFrame + 3, UserFrame + 8), out R);
			Assert.Equal("5\r\n45\r\n", R);   // the user frame in the next slot
			// The unknown point is logged rather than thrown; Join lets one Contains search every
			// log line.
			Assert.Contains("Unable to locate point: Nowhere", string.Join("|", SE.Log.Msg));
		}

		[Fact]
		public void CodeToolWithACompileErrorShowsItAndDoesNotRun()
		{
			ServoEngine SE = new ServoEngine();
			ToolCode T = Program(SE, "RS.Delay(");
			// Registers the OK reply and returns an array that receives the box's text once it
			// shows.
			string[] Error = Ui.Answer(System.Windows.Forms.DialogResult.OK);
			T.bnRun_Click(null, EventArgs.Empty);
			Assert.Equal("Error compiling code.", Error[0]);
			Assert.Equal(0, T.IsRunning());
			// No assembly is stored for slot 1 after the failed compile.
			Assert.Null(SE.ToolAssembly[1]);

			T.Text2 = "Throw New System.Exception(\"Jammed\")";   // a program that fails while it runs stops and says why
			T.bnRun_Click(null, EventArgs.Empty);
			for (int i = 0; i < 200 && T.IsRunning() == 1; i++) Thread.Sleep(50);
			Assert.Equal(0, T.IsRunning());
			// Msg[24] is the newest log line.
			Assert.EndsWith("stopped: Jammed", SE.Log.Msg[24]);
		}
	}
}

namespace SolviRex.Tests
{
	public class RobotEditorTests
	{
		[Fact]
		public void InsertsCommandsAboveInPlaceOfAndBelowTheCurrentLineAndMovesBetweenLines()
		{
			ServoEngine SE = new ServoEngine();
			SE.Tool[0] = new ToolWindow(0);
			ToolRobotEditor R = new ToolRobotEditor(1);
			SE.Tool[1] = R;
			SE.ToolCount = 2;
			R.LinkToParent(SE, null);
			ServoForm SF = new ServoForm();
			SF.ParentEngine = SE;
			// Activated on a bare ServoForm, without the HMI running, so that its buttons can be
			// clicked directly.
			R.Activate(SF);
			Assert.Equal(System.Drawing.Color.Black, R.MyEditor.BackColor);   // the default border colour frames the editor
			Assert.All(R.MyEditor.Controls.OfType<ButtonBase>(), B => Assert.NotEqual(B.ForeColor.ToArgb(), B.BackColor.ToArgb()));   // labels readable
			OwnerDrawTB Box = R.MyEditor.textBox1;
			Box.Text = "A\nB\n";
			// Line breaks are normalised to \n, so the asserts hold whichever break the box
			// writes.
			Func<string> Lines = () => Box.Text.Replace("\r\n", "\n");

			// Below inserts after the current line, here A; the dialog formats 75 with two
			// decimals.
			R.MyEditor.rbBelow.Checked = true;
			Ui.WhenShown<DlgRobotCommands>(D => Ui.Get<Button>(D, "bnSetLinearSpeed").PerformClick());
			string Units = null;
			Ui.WhenShown<DlgRsSetLinearSpeed>(D => { Units = D.lbUnits.Text; D.textBox1.Text = "75"; Ui.Ok(D); });
			R.MyEditor.bnInsert.PerformClick();
			Assert.Equal("mm/s", Units);
			Assert.Equal("A\nSetLinearSpeed(75.00)\nB\n", Lines());
			Ui.WhenShown<DlgRobotCommands>(D => Ui.Get<Button>(D, "bnSetLinearSpeed").PerformClick());
			Ui.WhenShown<DlgRsSetLinearSpeed>(D => { D.textBox1.Text = "fast"; Ui.Ok(D); });
			R.MyEditor.bnInsert.PerformClick();
			Assert.Equal("A\nSetLinearSpeed(75.00)\nB\n", Lines());   // not a number: nothing inserted

			// Replace swaps the current line, which is now the inserted command, for
			// WaitForMoves().
			R.MyEditor.rbReplace.Checked = true;
			Ui.WhenShown<DlgRobotCommands>(D => Ui.Get<Button>(D, "bnWaitForMoves").PerformClick());
			R.MyEditor.bnInsert.PerformClick();
			Assert.Equal("A\nWaitForMoves()\nB\n", Lines());
			// The current line is the selected text, read through CursorStart and SelectionLength
			// on the \n form.
			Func<string> Current = () => Lines().Substring(Box.CursorStart, Box.SelectionLength);
			R.MyEditor.bnPrev.PerformClick();
			Assert.Equal("A", Current());
			R.MyEditor.bnNext.PerformClick();
			Assert.Equal("WaitForMoves()", Current());

			R.MyEditor.rbAbove.Checked = true;
			Ui.WhenShown<DlgRobotVBCommands>(D => Ui.Get<Button>(D, "bnRem").PerformClick());
			// Command arrives prefilled from the Rem button, and appending keeps that prefix.
			Ui.WhenShown<DlgRsInsertText>(D => { D.Command += "check"; Ui.Ok(D); });
			R.MyEditor.bnInsertVB.PerformClick();
			Assert.Contains("check\nWaitForMoves()", Lines());

			// Delete removes the current line, which is the check line just inserted above.
			R.MyEditor.bnDelete.PerformClick();
			Assert.DoesNotContain("check", Box.Text);
			// Registered before Clear, so the box Clear raises is answered with OK.
			Ui.Answer(DialogResult.OK);
			R.MyEditor.bnClear.PerformClick();
			Assert.Equal("", Box.Text);

			Box.Text = new string('x', 400);
			Box.CursorStart = 400;                  // far right on a long line
			Box.RedrawEditor();
			Box.Text = "A";                         // a shorter text: the cursor starts again
			Box.RedrawEditor();
			Clipboard.SetText("X\r\nY");
			Box.Paste();
			Assert.Equal("X\r\nYA", Box.Text);      // Windows line breaks pasted as one
		}
	}
}

namespace SolviRex.Tests
{
	public class WeldTests
	{
		[Fact]
		public void WeldCommandsSendTheOpenScheduleAndWeldFileCloseClosesIt()
		{
			ServoEngine SE = new ServoEngine();
			SE.Tool[0] = new ToolWindow(0);
			ToolExcel X = new ToolExcel(1);
			X.Name = "ExcelTool";
			SE.Tool[1] = X;
			SE.ToolCount = 2;
			SE.Controller.PMAC.Open(0);
			RobotScript RS = new RobotScript();
			// The RobotScript is wired by hand to the engine's variables, tools, log and PMAC,
			// without any Code tool.
			RS.V = SE.V; RS.Tool = SE.Tool; RS.Log = SE.Log; RS.Controller = SE.Controller.PMAC;
			string F = Ui.Temp("-weld.xls");
			// The weld file is tab-separated name and value lines, followed by a [Setup] section.
			System.IO.File.WriteAllText(F, "Start_ActiveScheduleRS\t0\nStart_TravelSpeedRS\t12.5\nStart_PreflowTimeRS\t0.3\nStart_Stage1CraterFillTimeRS\t1\n" +
				"Start_Stage1VoltageRS\t21\nStart_Stage1WireFeedSpeedRS\t300\nStart_Stage2CraterFillTimeRS\t2\nStart_Stage2VoltageRS\t19\n" +
				"Start_Stage2WireFeedSpeedRS\t250\nUpdate_ActiveScheduleRS\t0\nUpdate_TravelSpeedRS\t11\nUpdate_VoltageRS\t20\nUpdate_WireFeedSpeedRS\t280\n" +
				"Stop_PauseTimeRS\t0.5\nStop_CoolDownTimeRS\t1\nStop_LeaveGasOnRS\t0\nStop_Stage1CraterFillTimeRS\t1\nStop_Stage1VoltageRS\t18\nStop_Stage1WireFeedSpeedRS\t200\n" +
				"Stop_Stage2CraterFillTimeRS\t1\nStop_Stage2VoltageRS\t17\nStop_Stage2WireFeedSpeedRS\t150\nStop_BurnbackTimeRS\t0.2\n" +
				"[Setup]\nSetup_ArcStartTimeoutRS\t4\nSetup_RestartOffsetDistanceRS\t5\nSetup_NumberOfRestartAttemptsRS\t3\n");

			Assert.Equal(0, RS.WeldFile(F));
			Assert.Equal(System.IO.Path.GetFileName(F), X.XL.ActiveWorkbook.Name);   // the Excel tool shows it
			string R;
			SE.Controller.PMAC.GetResponse(0, "P3002", out R);
			// The same formula as Slot with Ahead 0, read just before each command.
			int Slot = 3100 + (int)double.Parse(R) % 4 * 25;
			Assert.Equal(0, RS.WeldStart(2, 3));
			SE.Controller.PMAC.GetResponse(0, string.Format("P{0} P{1} P{2} P{3}", Slot + 3, Slot + 4, Slot + 6, Slot + 13), out R);
			// Preflow 0.3, start travel speed 12.5, stage 1 voltage 21 and WeldStart's second
			// argument 3 come back from offsets 3, 4, 6 and 13.
			Assert.Equal("0.3\r\n12.5\r\n21\r\n3\r\n", R);
			// WeldStart's first argument, 2, is written back into the workbook cell named
			// Start_ActiveScheduleRS.
			Assert.Equal(2.0, ((Excel.Worksheet)X.XL.Worksheets[1]).get_Range("Start_ActiveScheduleRS", Type.Missing).Value2);

			SE.Controller.PMAC.GetResponse(0, "P3002", out R);
			Slot = 3100 + (int)double.Parse(R) % 4 * 25;
			Assert.Equal(0, RS.WeldStop(4));
			SE.Controller.PMAC.GetResponse(0, string.Format("P{0} P{1} P{2}", Slot + 3, Slot + 7, Slot + 12), out R);
			// Stop pause time 0.5, stop stage 1 voltage 18 and burnback time 0.2, from offsets 3,
			// 7 and 12.
			Assert.Equal("0.5\r\n18\r\n0.2\r\n", R);
			Assert.Equal(0, RS.WeldFileClose());
			// Closing the weld file releases the Excel object and leaves XL null.
			Assert.Null(X.XL);
		}
	}
}
