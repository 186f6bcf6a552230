/*
 * Tests the controller layer by calling ControllerClass and its device controllers directly, each
 * fact on a fresh ServoEngine. The first fact starts the PMACSim process and checks reads, writes,
 * indexed addresses, string values and terminal commands over it, first through ControllerClass
 * and then through a running ServoHMI's tools. The others check ControllerPMAC's reads of each
 * variable type, ControllerClass's choice of controller by device type, and the drive, Cognex and
 * SQL controllers. Var builds each VarStructure these calls take.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SolviRex.Tests
{
	/// <summary>The controllers called directly (the licence check keeps ServoHMI offline), on the device stand-ins.</summary>
	public class ControllerTests
	{
		static VarStructure Var(int DeviceType, int Type, int Number, string Query = "")
		{
			VarStructure V = new VarStructure();
			// IndexVar -1 means no index variable, so the address is Number as given; tests that
			// index set IndexVar and IndexAmount afterwards.
			V.DeviceType = DeviceType; V.DeviceAddress = -1; V.Type = Type; V.Number = Number; V.IndexVar = -1; V.Query = Query; V.StringValue = "";
			return V;
		}

		/// <summary>Starts the PMACSim stand-in and waits until it serves.</summary>
		internal static Process Simulator()
		{
			// Runs PMACSim.exe under mono from the test binaries' directory, where it must have
			// been copied.
			Process Sim = Process.Start(new ProcessStartInfo("mono", "PMACSim.exe") { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
			// Polls port 8086 up to 100 times, 100 ms apart, so it waits about 10 s at most; if
			// the port never answers, the loop just ends and the process is returned anyway.
			for (int i = 0; i < 100; i++) { try { new TcpClient("localhost", 8086).Close(); break; } catch (SocketException) { System.Threading.Thread.Sleep(100); } }
			return Sim;
		}

		[Fact]
		public void SimPmacReadsBackWhatItWroteThroughTheRunningSimulator()
		{
			Process Sim = Simulator();
			try
			{
				ServoEngine SE = new ServoEngine();
				ControllerClass C = SE.Controller;
				VarStructure P = Var(4, 1, 100);
				double D; string S;
				Assert.Equal(-1, C.ReadVariable(P, out D, out S));                // not connected before Open
				// Device type 4 is SimPMAC, the fifth ControllerEnum name, at address 0.
				Assert.Equal(0, C.Open(4, 0));
				Assert.Equal(1, C.Connected(4, 0));
				Assert.Equal(0, C.WriteVariable(P, 12.5, 1));
				SE.V[3].Value = 2;
				VarStructure Indexed = Var(4, 1, 90);
				Indexed.IndexVar = 3; Indexed.IndexAmount = 5;                    // P90 + 2*5 = P100
				// P100 reached through the index gives back the 12.5 just written.
				Assert.Equal(0, C.ReadVariable(Indexed, out D, out S));
				Assert.Equal(12.5, D);
				// With a string value type the simulator answers with its fixed text instead of
				// the number.
				P.ValueType = VarStructure.VariableStringValue;
				C.ReadVariable(P, out D, out S);
				Assert.Equal("This is a PMAC Simulator.", S);
				// The assignment and the query run in one command line; only the query P100
				// answers, ended by CRLF.
				Assert.Equal(0, C.GetResponse(4, 0, "P101=3 P100", out S));   // PMAC commands on its variables
				Assert.Equal("12.5\r\n", S);
				C.ReadVariable(Var(4, 1, 101), out D, out S);
				Assert.Equal(3, D);
				// A jog command gets a fixed reply, worded with a lower-case "simulator".
				C.GetResponse(4, 0, "#1J+", out S);
				Assert.Equal("This is a PMAC simulator.", S);

				// ServoHMI online (behind its licence check: Online set after the constructor) opens SimPMAC for its tools
				ToolVarDisplay Show = new ToolVarDisplay(0);
				// A single default reference points the display at V[0], which is P100.
				Show.VarRef = new VarRefStruct[1];
				ToolButton Set = new ToolButton(0);
				// Clicking the button sets V[1], P120, to 77.
				Set.ButtonAction.VarToSet = 1; Set.ButtonAction.ValToSet = 77;
				ToolTerminal Term = new ToolTerminal(0);
				Term.DeviceType = 4; Term.DeviceAddress = 1;
				ToolCode Code = new ToolCode(0);
				Code.ControllerType = ControllerEnum.SimPMAC; Code.Text2 = "RS.SetLinearSpeed(50)";
				ServoEngine Project = HmiTests.Project(Show, Set, Term, Code);
				// V[0] and V[1] live on SimPMAC; V[2] is a PC variable with device type 0.
				Project.VarCount = 3; Project.V[0] = Var(4, 1, 100); Project.V[1] = Var(4, 1, 120); Project.V[2] = Var(0, 0, 0);
				Project.V[2].Name = "AutoRepeat";   // every robot program reads it
				Project.V[0].DeviceAddress = Project.V[1].DeviceAddress = 1;   // address 0 is opened for the Code tool alone
				using (HmiTests Hmi = new HmiTests())
				{
					ServoHMI H = Hmi.Run(Project);
					H.Online = 1;
					HmiTests.Wait(3500);
					// P100 is changed behind the HMI's back on connection 0; half a second later
					// the HMI's V[0] must show it.
					C.WriteVariable(P, 33, 0);
					HmiTests.Wait(500);
					Assert.Equal(33, H.SE.V[0].Value);
					((ToolButton)H.SE.Tool[2]).MyButton.PerformClick();
					// The click reached P120 on the simulator.
					C.ReadVariable(Var(4, 1, 120), out D, out S);
					Assert.Equal(77, D);
					Term = (ToolTerminal)H.SE.Tool[3];
					Term.MyTerminal.textBox1.Text = "P100";
					// OnKeyPress is protected, so reflection sends Enter to the terminal's input
					// box as if typed.
					typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Term.MyTerminal.textBox1, new object[] { new KeyPressEventArgs('\r') });
					Assert.Contains("Response: 33", Term.MyTerminal.textBox2.Text);
					RobotTests.StubsOnPath();
					Code = (ToolCode)H.SE.Tool[4];
					Code.bnRun_Click(null, EventArgs.Empty);
					// Waits up to 400 × 50 ms, 20 s, for the robot program to finish.
					for (int i = 0; i < 400 && Code.IsRunning() == 1; i++) HmiTests.Wait(50);
					Assert.Equal(0, Code.IsRunning());
					Assert.DoesNotContain("Unable to communicate with the Robot!", string.Join("|", H.SE.Log.Msg));
				}
				C.Close(4, 0);
				// After Close the address answers -1 with this text.
				Assert.Equal(-1, C.GetResponse(4, 0, "P100", out S));
				Assert.Equal("Not connected to device.", S);
			}
			finally { Sim.Kill(); }
		}

		[Fact]
		public void PmacFallsBackToPComm32AndReadsEveryVariableType()
		{
			ServoEngine SE = new ServoEngine();
			ControllerPMAC P = SE.Controller.PMAC;
			string R; double D; string S;
			// Address -1 has never been opened, so any command is refused.
			Assert.Equal(-1, P.GetResponse(-1, "P1", out R));
			Assert.Equal("Not connected to device.", R);
			Assert.Equal(0, P.Open(0));
			// M20 gets hex $1F, which reads back as 31 below.
			Assert.Equal(0, P.GetResponse(0, "P12=3.5 Q7=-2 M20=$1F I10=3713707", out R));
			Assert.Equal(0, P.GetResponse(0, "P12 Q7", out R));
			Assert.Equal("3.5\r\n-2\r\n", R);

			Assert.Equal(0, P.ReadVariable(Var(1, 3, 20), out D, out S)); Assert.Equal(31, D);
			Assert.Equal(0, P.ReadVariable(Var(1, 4, 10), out D, out S)); Assert.Equal(3713707, D);
			// Type 0 with a Query reads by sending that text, here Q7.
			Assert.Equal(0, P.ReadVariable(Var(1, 0, 0, "Q7"), out D, out S)); Assert.Equal(-2, D);
			Assert.Equal(0, P.WriteVariable(Var(1, 1, 40), 7.25, 2));
			Assert.Equal(-1, P.WriteVariable(Var(1, 5, 0x60800), 1, 0));         // no command writes DPR memory
			// Number 0 plus V[5] 4 times IndexAmount 10 gives P40, which holds the 7.25 just
			// written.
			SE.V[5].Value = 4;
			VarStructure Indexed = Var(1, 1, 0); Indexed.IndexVar = 5; Indexed.IndexAmount = 10;
			Assert.Equal(0, P.ReadVariable(Indexed, out D, out S)); Assert.Equal(7.25, D);

			// Sets an X word to $FFFFFE, a Y word to $001234 and a long word to $800000000001.
			P.GetResponse(0, "WX:$60800,$FFFFFE WY:$60800,$001234 WL:$60801,$800000000001", out R);
			Assert.Equal(0, P.ReadVariable(Var(1, 5, 0x60800), out D, out S)); Assert.Equal(0xFFFFFE, D);    // 16/24-bit unsigned
			// $FFFFFE read as 24-bit signed: 16777214 − 16777216 = −2.
			Assert.Equal(0, P.ReadVariable(Var(1, 7, 0x60800), out D, out S)); Assert.Equal(-2, D);          // 24-bit signed X
			Assert.Equal(0, P.ReadVariable(Var(1, 8, 0x60800), out D, out S)); Assert.Equal(0x1234, D);      // 24-bit signed Y
			// $800000000001 read as 48-bit signed: 2^47 + 1 − 2^48 = −140737488355327.
			Assert.Equal(0, P.ReadVariable(Var(1, 9, 0x60801), out D, out S)); Assert.Equal(-140737488355327.0, D);
			VarStructure Str = Var(1, 1, 12); Str.ValueType = 1;
			P.ReadVariable(Str, out D, out S);
			Assert.Equal("3.5\r\n", S);

			Assert.Equal(0, P.GetBigResponse(0, "P12 P40", out R));
			Assert.Equal("3.5\r\n7.25\r\n", R);
			int[] Block;
			P.UploadMemoryBlock(out Block);
			// The first word holds the X word's low 16 bits, FFFE, above the Y word's 1234.
			Assert.Equal(unchecked((int)0xFFFE1234), Block[0]);

			string F = Ui.Temp(".pmc");
			File.WriteAllText(F, "P300=1\nP301=2 P302=3\n");
			// P302 reading 3 shows every line ran, including a line with two commands.
			Assert.Equal(0, P.DownloadFile(0, F));
			P.GetResponse(0, "P302", out R);
			Assert.Equal("3\r\n", R);
			Assert.Equal(-1, P.DownloadFile(0, F + ".missing"));
			Assert.Equal(0, P.Close(0));
			Assert.Equal(-1, P.ReadVariable(Var(1, 1, 12), out D, out S));
			P.Connected[0] = -1;   // as a failed Open leaves it
			// A failed connection gives -1 and an empty string, not stale text.
			Assert.Equal(-1, P.ReadVariable(Str, out D, out S));
			Assert.Equal("", S);
			Assert.Equal(-1, P.UploadMemoryBlock(out Block));
		}

		[Fact]
		public void ControllerClassDispatchesByDeviceType()
		{
			ControllerClass C = new ControllerClass();
			VarStructure Pc = Var(0, 0, 0);
			Pc.Value = 4.5; Pc.StringValue = "pc";
			double D; string S;
			// A PC variable (device type 0) gives back its own Value and StringValue without any
			// device.
			Assert.Equal(0, C.ReadVariable(Pc, out D, out S));
			Assert.Equal(4.5, D); Assert.Equal("pc", S);
			Assert.Equal(0, C.WriteVariable(Pc, 1, 0));

			Assert.Equal(0, C.Open(1, 2));
			Assert.Equal(1, C.Connected(1, 2));
			Assert.Equal(0, C.GetResponse(1, 2, "P5=9 P5", out S));
			Assert.Equal("9\r\n", S);
			// Address 8 of PMAC was never opened.
			Assert.Equal(-1, C.Connected(1, 8));
			foreach (int Dev in new[] { 2, 3 })
			{
				// Galil and Baldor fail to open here, yet Connected then reports 0, not -1.
				Assert.Equal(-1, C.Open(Dev, 0));
				Assert.Equal(0, C.Connected(Dev, 0));
				Assert.Equal(-1, C.GetResponse(Dev, 0, "MG _TPA", out S));
				Assert.Equal("Not connected to device.", S);
				Assert.Equal(-1, C.ReadVariable(Var(Dev, 0, 0), out D, out S));
			}
			// An unknown device type 9 gives -1 and a generic error text.
			Assert.Equal(-1, C.GetResponse(9, 0, "P1", out S));
			Assert.Equal("SolviRex Error", S);
			Assert.Equal("Baldor NextMovePCI", C.Name(3));
			// The enum order fixes the device type numbers 0 to 4 used throughout these tests.
			Assert.Equal(new[] { "PC", "PMAC", "Galil", "Baldor", "SimPMAC" }, Enum.GetNames(typeof(ControllerEnum)));
		}

		[Fact]
		public void SimpleServoCognexAndSqlOnTheirStandIns()
		{
			ServoEngine SE = new ServoEngine();
			ControllerClass C = SE.Controller;
			SE.VarCount = 2;
			SE.V[0].Number = 10; SE.V[0].IndexVar = 1; SE.V[0].IndexAmount = 2; SE.V[1].Value = 3;   // drive variable 16
			double D;
			// Reading before Open fails.
			Assert.Equal(-1, C.SSi.ReadVariable(1, 0, 16, "", out D));
			Assert.True(C.SSi.Open(1));
			// The write goes through project variable 0, whose indexed number 10 + 3 × 2 = 16 is
			// then read back directly.
			Assert.Equal(0, C.SSi.WriteVariable(1, 0, 6.5, 1));
			Assert.Equal(0, C.SSi.ReadVariable(1, 0, 16, "", out D));
			Assert.Equal(6.5, D);
			SE.V[0].IndexVar = -1; SE.V[0].Number = 5000;   // a number the drive does not have: refused
			Assert.Equal(-1, C.SSi.WriteVariable(1, 0, 1, 0));
			Assert.True(C.SSi.Close(1));

			Assert.Equal(0, C.Cognex.WriteVariable(40, 1234));
			Assert.Equal(0, C.Cognex.ReadVariable(40, out D));
			Assert.Equal(1234, D);

			Assert.False(C.SQL.Open(0));   // no SQL server: the connection string names an Excel file
		}
	}
}
