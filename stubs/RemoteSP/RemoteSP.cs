// Stand-in for RemoteSP.dll, the .NET Remoting library of the PMACSim simulator that ControllerSimPMAC talks to:
// SP keeps the simulator's variables, by type and number, in the process that publishes it (stubs/PMACSim).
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
			lock (Vars) { Vars[((long)Type << 32) | (uint)Number] = Value; }
		}

		public override object InitializeLifetimeService() { return null; }
	}
}
