// Stand-in for PMACSim, the PMAC simulator program that ControllerSimPMAC talks to: it publishes RemoteSP's
// SPNameSpace.SP, which keeps the simulated variables, over .NET Remoting at http://localhost:8086/SP
// until it is stopped.
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Threading;
using SPNameSpace;

class PMACSim
{
	static void Main()
	{
		ChannelServices.RegisterChannel(new HttpServerChannel(8086), false);
		RemotingConfiguration.RegisterWellKnownServiceType(typeof(SP), "SP", WellKnownObjectMode.Singleton);
		Console.WriteLine("PMACSim: serving http://localhost:8086/SP");
		Thread.Sleep(Timeout.Infinite);
	}
}
