namespace SolviRex
{
    /// <summary>
    /// Base of the motion controllers: eight device addresses, each connected (1) or not (0, -1 on a failed open).
    /// A controller that overrides nothing is never connected and answers so.
    /// </summary>
    public class ControllerBase
    {
        public int DefaultAddress;
        /// <summary>
        /// One slot per device address 0 to 7. Callers range-check before indexing.
        /// </summary>
        public int[] Connected = new int[8];
        public ServoEngine ParentEngine;

        public virtual int Open(int DeviceAddress)
        {
            return -1;
        }

        public virtual int Close(int DeviceAddress)
        {
            return -1;
        }

        public virtual int GetResponse(int DeviceAddress, string Command, out string Response)
        {
            // The response is set even on failure, so callers can show it.
            Response = "Not connected to device.";
            return -1;
        }

        /// <summary>
        /// On failure the outputs are 0.0 and an empty string.
        /// </summary>
        public virtual int ReadVariable(VarStructure V, out double DoubleValue, out string StringValue)
        {
            DoubleValue = 0.0;
            StringValue = "";
            return -1;
        }

        public virtual int WriteVariable(VarStructure V, double Value, int Precision)
        {
            return -1;
        }
    }

    /// <summary>
    /// Also overrides nothing and always answers -1.
    /// </summary>
    public class ControllerGalil
        : ControllerBase
    {
        public ControllerGalil()
            : base()
        {
        }
    }
}
