using System.Windows.Forms;


namespace SolviRex
{
    /// <summary>
    /// Interface shell to ControllerPMAC, ControllerGalil, and ControllerBaldorNextMove.
    /// </summary>
    public class ControllerClass
    {
        /// <summary>
        /// One controller instance per device type, shared by all eight addresses of that type.
        /// </summary>
        public ControllerPMAC PMAC=new ControllerPMAC();
        public ControllerGalil Galil=new ControllerGalil();
        public ControllerBaldorNextMove Baldor=new ControllerBaldorNextMove();

        public ControllerSimPMAC SimPMAC=new ControllerSimPMAC();
        public ControllerSQL SQL=new ControllerSQL();
        public ControllerSimpleServo SSi=new ControllerSimpleServo();
        public ControllerCognexCP Cognex=new ControllerCognexCP();

        /// <summary>
        /// Class Constructor
        /// </summary>
        public ControllerClass()
        {
        }

        /// <summary> Total Number of device types supported </summary>
        public int Count()
        {
            // Matches the type codes 0 to 4 handled by Name; code 0 is the local PC.
            return 5;
        }

        /// <summary> Name of device for a given device type </summary>
        public string Name(int ControllerType)
        {
            // Any code outside 0 to 4 gives "Error".
            string Name="Error";
            switch(ControllerType)
            {
                case 0: Name="PC"; break;
                case 1: Name="PMAC"; break;
                case 2: Name="Galil"; break;
                case 3: Name="Baldor NextMovePCI"; break;
                case 4: Name="SimPMAC"; break;
            }
            return Name;
        }

        /// <summary> Sets the default communications address for this device type </summary>
        public void SetDefaultAddress(int ControllerType, int NewDefaultAddress)
        {
            // Type 0 and unknown codes are ignored. A controller uses DefaultAddress when it is
            // given an address outside 0 to 7.
            switch(ControllerType)
            {
                case 1: PMAC.DefaultAddress=NewDefaultAddress; break;
                case 2: Galil.DefaultAddress=NewDefaultAddress; break;
                case 3: Baldor.DefaultAddress=NewDefaultAddress; break;
                case 4: SimPMAC.DefaultAddress=NewDefaultAddress; break;
            }
        }

        #region ControllerClass Member Functions

        /// <summary>
        /// Connected function.
        /// </summary>
        /// <returns> Connection status of the device, or -1 </returns>
        /// <param name="ControllerType">      Target device type. </param>
        /// <param name="ControllerAddress">   Communications address. </param>
        public int Connected(int ControllerType, int ControllerAddress)
        {
            int Status=-1;
            // Range check before indexing the eight-slot arrays. A result of 1 means connected, 0
            // means closed or never opened, and -1 means the last open failed. Type 0 and unknown
            // types return -1.
            if( ControllerAddress<0 ||ControllerAddress>7) return -1;
            switch(ControllerType)
            {
            case 1: // PMAC
                Status=PMAC.Connected[ControllerAddress]; 
                break;
            case 2: // Galil
                Status=Galil.Connected[ControllerAddress]; 
                break;
            case 3: // Baldor NextMove
                Status=Baldor.Connected[ControllerAddress]; 
                break;
            case 4: // SimPMAC
                Status=SimPMAC.Connected[ControllerAddress]; 
                break;
            }
            return Status;
        }

        /// <summary>
        /// Open<br>
        /// Opens communications to the device driver.  
        /// Before calling this function
        /// make sure that the proper device driver is loaded into the operating system.
        /// This function allows a derived controller class to open communications
        /// with the proper device using its set of device driver functions.
        /// </br>
        /// </summary>
        /// <returns> OK or Error (-1) </returns>
        /// <param name="ControllerType">      Target device type. </param>
        /// <param name="ControllerAddress">   Communications address. </param>
        public int Open(int ControllerType, int ControllerAddress)
        {
            // Type 0 and unknown types return -1 without touching any device. The return
            // convention throughout is 0 for OK and -1 for error.
            int Result=-1;
            switch(ControllerType)
            {
            case 1: // PMAC
                Result=PMAC.Open(ControllerAddress); 
                break;
            case 2: // Galil
                Result=Galil.Open(ControllerAddress); 
                break;
            case 3: // Baldor NextMove
                Result=Baldor.Open(ControllerAddress); 
                break;
            case 4: // SimPMAC
                Result=SimPMAC.Open(ControllerAddress); 
                break;
            }
            return Result;
        }

        /// <summary>
        /// Close<br>
        /// Closes communications to the device driver.  The controller is expected to close 
        /// the proper communications with the device using its own set of device driver functions.
        /// </br>
        /// </summary>
        /// <returns> OK or Error (-1) </returns>
        /// <param name="ControllerType">      Target device type. </param>
        /// <param name="ControllerAddress">   Communications address. </param>
        public int Close(int ControllerType, int ControllerAddress)
        {
            int Result=-1;
            switch(ControllerType)
            {
            case 1: // PMAC
                Result=PMAC.Close(ControllerAddress); 
                break;
            case 2: // Galil
                Result=Galil.Close(ControllerAddress); 
                break;
            case 3: // Baldor NextMove
                Result=Baldor.Close(ControllerAddress); 
                break;
            case 4: // SimPMAC
                Result=SimPMAC.Close(ControllerAddress); 
                break;
            }
            return Result;
        }

        /// <summary>
        /// GetResponse<br>
        /// Sends a command to the device and returns its response.
        /// </br>
        /// </summary>
        /// <returns> OK or Error (-1) </returns>
        /// <param name="ControllerType">      Target device type. </param>
        /// <param name="ControllerAddress">   Communications address. </param>
        /// <param name="Cmd">                 Command sent to the device. </param>
        /// <param name="Res">                 Response of the device. </param>
        public int GetResponse(int ControllerType, int ControllerAddress, string Cmd, out string Res)
        {
            int Result=-1;
            // Type 0 falls to the default branch too. Res must be assigned on every path because
            // it is an out parameter.
            switch(ControllerType)
            {
            case 1: // PMAC
                Result=PMAC.GetResponse(ControllerAddress, Cmd, out Res); 
                break;
            case 2: // Galil
                Result=Galil.GetResponse(ControllerAddress, Cmd, out Res); 
                break;
            case 3: // Baldor NextMove
                Result=Baldor.GetResponse(ControllerAddress, Cmd, out Res); 
                break;
            case 4: // SimPMAC
                Result=SimPMAC.GetResponse(ControllerAddress, Cmd, out Res); 
                break;
            default:
                Res="SolviRex Error";
                break;
            }
            return Result;
        }

        /// <summary>
        /// ReadVariable
        /// </summary>
        /// <param name="V">          Target variable of this read operation. </param>
        /// <param name="DoubleValue">Value contains the requested value if Result is OK.</param>
        public int ReadVariable(VarStructure V, out double DoubleValue, out string StringValue)
        {
            int Result;
            double Value=0;
            string SValue="";
            Result=-1;
            // Type 0 is local: it returns the stored Value and StringValue and never talks to a
            // device.
            switch(V.DeviceType)
            {
            case 0: // Local
                Value=V.Value; SValue=V.StringValue; Result=0; 
                break;
            case 1: // PMAC
                Result=PMAC.ReadVariable(V, out Value, out SValue); 
                break;
            case 2: // Galil
                Result=Galil.ReadVariable(V, out Value, out SValue); 
                break;
            case 3: // Baldor NextMove
                Result=Baldor.ReadVariable(V, out Value, out SValue); 
                break;
            case 4: // SimPMAC
                Result=SimPMAC.ReadVariable(V, out Value, out SValue); 
                break;
            }
            // Copying from locals guarantees both outputs are set (0 and "") when no case matches.
            DoubleValue=Value;
            StringValue=SValue;
            return Result;
        }

        /// <summary>
        /// WriteVariable
        /// </summary>
        /// <returns> OK or Error </returns>
        /// <param name="V">      Target variable of this write operation. </param>
        /// <param name="Value">  The value </param>
        public int WriteVariable(VarStructure V, double Value, int Precision)
        {
            int Result=-1;
            switch(V.DeviceType)
            {
            case 0: // Local
                // A local write stores only Value. Precision is ignored and StringValue is left as
                // it was.
                V.Value=Value; 
                Result=0; 
                break;
            case 1: // PMAC
                Result=PMAC.WriteVariable(V, Value, Precision); 
                break;
            case 2: // Galil
                Result=Galil.WriteVariable(V, Value, Precision); 
                break;
            case 3: // Baldor NextMove
                Result=Baldor.WriteVariable(V, Value, Precision); 
                break;
            case 4: // SimPMAC
                Result=SimPMAC.WriteVariable(V, Value, Precision); 
                break;
            }
            return Result;
        }
        #endregion
    }
}
