using System;
using System.IO;
using System.Threading;
using Xunit;

namespace SolviRex.Tests
{
	/// <summary>Code tool programs (RobotScript in VB.NET, compiled through the vbnc stand-in) run against the PMAC stand-in.</summary>
	public class RobotTests
	{
		public RobotTests()
		{
			string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs"));
			if (!Environment.GetEnvironmentVariable("PATH").Contains(Stubs))
				Environment.SetEnvironmentVariable("PATH", Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
		}

		static ToolCode Program(ServoEngine SE, string Code)
		{
			SE.Tool[0] = new ToolWindow(0);
			ToolCode T = new ToolCode(1);
			SE.Tool[1] = T;
			SE.ToolCount = 2;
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
			T.bnRun_Click(null, EventArgs.Empty);
			for (int i = 0; i < 200 && T.IsRunning() == 1; i++) Thread.Sleep(50);
			Assert.Equal(0, T.IsRunning());
			string R;
			SE.Controller.PMAC.GetResponse(0, "P3101 P3103 P3128 M7124 P3100", out R);
			Assert.Equal("1\r\n50\r\n100\r\n1\r\n0\r\n", R);   // speed in slot 0, delay in slot 1, output 1 on; slots taken
		}

		[Fact]
		public void CodeToolWithACompileErrorShowsItAndDoesNotRun()
		{
			ServoEngine SE = new ServoEngine();
			ToolCode T = Program(SE, "RS.Delay(");
			string[] Error = Ui.Answer(System.Windows.Forms.DialogResult.OK);
			T.bnRun_Click(null, EventArgs.Empty);
			Assert.Equal("Error compiling code.", Error[0]);
			Assert.Equal(0, T.IsRunning());
			Assert.Null(SE.ToolAssembly[1]);
		}
	}
}
