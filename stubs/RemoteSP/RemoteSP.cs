// Stand-in for RemoteSP.dll, the .NET Remoting library of the PMACSim simulator that ControllerSimPMAC talks to:
// SP keeps the simulator's variables, by type and number, in the process that publishes it (stubs/PMACSim).
// The simulated robot program takes each command written to a mailbox slot (P3100, P3125, P3150, P3175) at once,
// clearing the slot (and, for command 7, wait for moves, the moves-done flag three after it).
using System;
using System.Collections.Generic;

namespace SPNameSpace
{
	public class SP : MarshalByRefObject
	{
		private Dictionary<long, double> Vars = new Dictionary<long, double>();

		public void ReadVariable(int Type, int Number, ref double Value)
		{
			lock (Vars) { if (!Vars.TryGetValue(((long)Type << 32) | (uint)Number, out Value)) Value = 0.0; }
		}

		public void WriteVariable(int Type, int Number, double Value)
		{
			bool Mailbox = Type == 1 && Number >= 3100 && Number < 3200 && (Number - 3100) % 25 == 0;
			lock (Vars)
			{
				if (Mailbox && Value == 7) Vars[((long)Type << 32) | (uint)(Number + 3)] = 0;
				Vars[((long)Type << 32) | (uint)Number] = Mailbox ? 0 : Value;
			}
		}

		public override object InitializeLifetimeService() { return null; }
	}
}
