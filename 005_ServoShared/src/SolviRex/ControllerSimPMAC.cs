using System;
using System.Windows.Forms;
using SolviRex;
using SPNameSpace;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;

namespace SolviRex
{
    /// <summary>
    /// Controller class for the PMACSim simulator.
    /// 
    /// This implementation uses RemoteSP.dll as the interface
    /// to PMACSim.
    /// 
    /// PMACSim must be running before the controller is opened.
    /// 
    /// </summary>
	public class ControllerSimPMAC: ControllerBase
	{
		public SP obj;				//object linked to the remotesp interface

		/// <summary>
		/// Static because the channel belongs to the process, not to one controller; every instance
		/// checks this one flag before registering.
		/// </summary>
		private static bool ChannelRegistered = false;	//http channel registered once per process

		public ControllerSimPMAC()
		{
			obj = null;
			Connected = new int[8];
			for (int i = 0; i < 8; i++)
				Connected[i] = 0;
		}

		/// <summary>
		/// Out-of-range addresses fall back to DefaultAddress. Opening an address that is already
		/// connected returns -1 rather than reconnecting. All eight addresses share the single obj,
		/// so each Open replaces it.
		/// </summary>
		public override int Open(int DeviceAddress)
		{
			//validate address
			if (DeviceAddress < 0 || DeviceAddress > 7)
				DeviceAddress = DefaultAddress;

			//check for connection
			if (Connected [DeviceAddress] == 1)
				return -1;

			//open connection to PMACSim
			//register http channel
			if (!ChannelRegistered)
			{
				ChannelServices.RegisterChannel(new HttpClientChannel ());
				ChannelRegistered = true;
			}

			//open object link defined in remote sp
			obj = (SP)Activator.GetObject(typeof(SP), "http://localhost:8086/SP");

			//check open
			if (obj == null)
			{
				Connected [DeviceAddress] = 0;
				return -1;
			}
			Connected[DeviceAddress] = 1;
			return 0;
		}

		public override int Close(int DeviceAddress)
		{
			if (DeviceAddress < 0 || DeviceAddress > 7)
				DeviceAddress = DefaultAddress;

			Connected[DeviceAddress] = 0;
			return 0;
		}

		public override int GetResponse(int DeviceAddress, string Command, out string Response)
		{
			// -1 selects the default address. Any other out-of-range value is rejected here,
			// whereas Open and Close fall back to the default.
			if (DeviceAddress == -1)
				DeviceAddress = DefaultAddress;

			if (DeviceAddress < 0 || DeviceAddress > 7)
			{
				Response = "Invalid device address.";
				return -1;
			}

			if (Connected [DeviceAddress] != 1)
			{
				Response = "Not connected to device.";
				return -1;
			}

			//P, Q, M and I variables are read ("P100") and set ("P100=1") in the simulator, as a PMAC answers them
			Response = "";
			// Each space-separated token is handled in order. Example: "P100=1 Q5" writes P100,
			// then appends Q5's value and "\r\n". RemoveEmptyEntries guarantees Part[0] exists.
			foreach (string Part in Command.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] NameValue = Part.Split('=');
				// The leading '?' keeps real letters at 1 to 4 (P=1, Q=2, M=3, I=4). A '?' gives 0
				// and an unknown letter gives -1, and both fail the check below.
				int Type = "?PQMI".IndexOf(char.ToUpper(Part[0])), Number;
				double Value = 0.0;
				// The first token that is not a variable turns the whole reply into the banner and
				// returns 0. Reads collected so far are dropped, but earlier writes have already
				// been done. A bare "P" fails the number parse.
				if (Type < 1 || obj == null || !int.TryParse(NameValue[0].Substring(1), out Number))
				{
					Response = "This is a PMAC simulator.";
					return 0;
				}
				// "P1=abc" fails with -1, after any earlier tokens were already processed.
				if (NameValue.Length > 1 && !double.TryParse(NameValue[1], out Value))
				{
					Response = "Invalid value.";
					return -1;
				}
				if (NameValue.Length > 1)
					obj.WriteVariable(Type, Number, Value);
				else
				{
					obj.ReadVariable(Type, Number, ref Value);
					Response += Value.ToString() + "\r\n";
				}
			}
			return 0;
		}

        public override int ReadVariable(VarStructure V, out double DoubleValue, out string StringValue)
        {
            //Get DeviceAddress from variable
            int DeviceAddress = V.DeviceAddress;
            if (DeviceAddress < 0 || DeviceAddress > 7)
                DeviceAddress = DefaultAddress;

            //initializations
            StringValue = "";
            DoubleValue = 0.0;

            //check for connection
            if (Connected[DeviceAddress] == 0)
                return -1;

            //calc number
            int v = V.Number;
            // An index variable shifts the number. Example: Number 100, engine variable IndexVar
            // holding 2, IndexAmount 10 gives 110. IndexVar outside 0..999 means no index.
            if (V.IndexVar >= 0 && V.IndexVar < 1000)
                v += Convert.ToInt32(ParentEngine.V[V.IndexVar].Value) * V.IndexAmount;

            //return string value if present
            if (V.ValueType == VarStructure.VariableStringValue)
            {
                StringValue = "This is a PMAC Simulator.";
                return 0;
            }

            //read variable
            if (obj == null)
                DoubleValue = 0.0;
            else
                obj.ReadVariable(V.Type, v, ref DoubleValue);

            return 0;
        }

        public override int WriteVariable(VarStructure V, double Value, int Precision)
        {
            //Get DeviceAddress from variable
            int DeviceAddress = V.DeviceAddress;
            if (DeviceAddress < 0 || DeviceAddress > 7)
                DeviceAddress = DefaultAddress;

            //check for connection
            if (Connected[DeviceAddress] == 0)
                return -1;

            //calc number
            int n = V.Number;
            if (V.IndexVar >= 0 && V.IndexVar < 1000)
                n += Convert.ToInt32(ParentEngine.V[V.IndexVar].Value) * V.IndexAmount;

            //write variable
            if (obj != null)
                obj.WriteVariable(V.Type, n, Value);

             return 0;
        }
	}
}
