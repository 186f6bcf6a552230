/*
 * Drives cards at addresses 0 to 7 by sending text commands through either a COM device object or
 * PComm32.dll exports, chosen once in the constructor by whether the COM object can be created.
 * Open must succeed for an address before GetResponse, GetBigResponse, ReadVariable, WriteVariable
 * or DownloadFile will act on it, since each checks the Connected array for 1. ReadVariable and
 * WriteVariable turn a VarStructure into a command string, send it through GetResponse and parse
 * the reply. UploadMemoryBlock reads a block of memory words through that same path.
 */
using System;
using System.Runtime.InteropServices; 


namespace SolviRex
{
    public class ControllerPMAC
        : ControllerBase
    {
        /// <summary>
        /// COM device object, used only when DriverType is 0; if its construction fails it stays
        /// null and every call goes to the DLL instead.
        /// </summary>
        private PCOMMSERVERLib.PmacDevice P;
        private int DriverType; // 0 for PMac DeviceDriver; 1 for Pcomm32.dll
        
        [DllImport("PComm32.dll", EntryPoint="OpenPmacDevice")]
	    public static extern bool OpenPmacDevice(UInt32 DeviceNo) ;
        
        [DllImport("PComm32.dll", EntryPoint="ClosePmacDevice")]
	    public static extern bool ClosePmacDevice(UInt32 DeviceNo) ;

        /// <summary>
        /// Fills Response with at most MaxLength characters of the reply to Command, so callers
        /// give the StringBuilder at least that capacity.
        /// </summary>
        [DllImport("PComm32.dll", EntryPoint="PmacGetResponseA")]
	    public static extern int PmacGetResponseA(UInt32 DeviceNo, 
            System.Text.StringBuilder Response, 
            UInt32 MaxLength, 
            string Command);


        /// <summary>
        /// The three callbacks are passed as IntPtr so that IntPtr.Zero can mean no callback, as
        /// DownloadFile passes.
        /// </summary>
        [DllImport("PComm32.dll", EntryPoint="PmacDownloadA")]
	    public static extern int PmacDownloadA(
            UInt32 DeviceNo,
            IntPtr MessageProc,         //  CALLBACK  *MessageProc
            IntPtr LineProc,            //	CALLBACK  *LineProc
            IntPtr ProgressProc,        //	CALLBACK  *ProgressProc
            string FileName,
            bool MacroParse, 
            bool CreateMap,
            bool CreateLog,
            bool Download);

        [DllImport("PComm32.dll", EntryPoint="PmacDPRGetMem")]
	    public static extern byte[] PmacDPRGetMem(
            UInt32 DeviceNo,
            UInt32 Offset,              //	int Offset
            UInt32 Length,              //	int Length
            byte[] Data);               //	char.Data;
     

        public ControllerPMAC()
            : base()
        {
            DriverType=0;
            // Creating the COM class throws when it cannot be created, which switches every later
            // call to the PComm32.dll exports.
            try
            {
                P = new PCOMMSERVERLib.PmacDeviceClass(); 
            }
            catch
            {
                DriverType=1;
            }
            // One slot per address 0 to 7: 0 closed, 1 open, -1 last open failed.
            Connected=new int[8];
            for (int i=0; i<8; i++) Connected[i]=0;
        }

        public override int Open(int DeviceAddress)
        {
            bool Result;

            // An out-of-range address falls back to DefaultAddress instead of failing, so Open(9)
            // opens DefaultAddress.
            if(DeviceAddress<0 || DeviceAddress>7) DeviceAddress=DefaultAddress;
            // An address that is already open is refused with -1 and stays marked 1.
            if(Connected[DeviceAddress]==1) return -1;
            try
            {
                if(DriverType==0) P.Open(DeviceAddress, out Result);
                else              Result=OpenPmacDevice((UInt32) DeviceAddress);
            }
            catch
            {
                Result=false;
            }
            // A failed open marks the slot -1, which Connected() reports and which every read or
            // write treats as not connected.
            if(Result!=true) 
            {
                Connected[DeviceAddress]=-1;
                return -1;
            }
            Connected[DeviceAddress]=1;
            return 0;
        }
        public override int Close(int DeviceAddress)
        {
            bool Result;
            
            if(DeviceAddress<0 || DeviceAddress>7) DeviceAddress=DefaultAddress;
            try
            {
                if(DriverType==0)
                {
                    P.Close(DeviceAddress);
                    Result=true;
                }
                else
                {
                    Result=ClosePmacDevice((UInt32) DeviceAddress);
                }
            }
            catch
            {
                Result=false;
            }
            // The slot is cleared to 0 even when the close fails, so a later Open may retry.
            Connected[DeviceAddress]=0;
            if(Result!=true) return -1;
            return 0;
        }

        /// <summary>
        /// Works like GetResponse, but lets the DLL path return up to 65535 characters instead of
        /// 256.
        /// </summary>
        public int GetBigResponse(int DeviceAddress, string Command, out string Response)
        {
            int i;
            System.Text.StringBuilder RespBuff=new System.Text.StringBuilder(65536); 
            string DriverResp=null; 

            // Only -1 selects DefaultAddress here; any other value outside 0 to 7 is rejected,
            // unlike Open and Close, which fall back to the default.
            if(DeviceAddress==-1) DeviceAddress=DefaultAddress;
            if(DeviceAddress<0 || DeviceAddress>7)
            {
                Response="Invalid device address.";
                return -1;
            }

            if(Connected[DeviceAddress]!=1)
            {
                Response="Not connected to device.";
                return -1;
            }
            try
            {
                if(DriverType==0)
                {
                    P.GetResponse(DeviceAddress, Command, out DriverResp);
                    // The COM reply replaces the preallocated buffer, so its length is not capped
                    // by that buffer's capacity.
                    RespBuff=new System.Text.StringBuilder(DriverResp);
                }
                else
                {
                    PmacGetResponseA( (UInt32) DeviceAddress, RespBuff, 65535, Command); 
                }
            }
            catch
            {
                Response="Error communicating with device.";
                return -1;
            }

            // Each carriage return gets a line feed inserted after it, so Windows controls that
            // break lines on CR LF show each line. The i++ skips the inserted character, so "A\rB"
            // becomes "A\r\nB".
            for(i=0; i<RespBuff.Length; i++)
            {
                if(RespBuff[i]=='\r') 
                {
                    RespBuff.Insert(i+1, '\n');
                    i++;
                }
            }
            Response=RespBuff.ToString();
            return 0;
        }

        public override int GetResponse(int DeviceAddress, string Command, out string Response)
        {
            int i;
            // This capacity matches the 256 MaxLength passed to PmacGetResponseA below.
            System.Text.StringBuilder RespBuff=new System.Text.StringBuilder(256); 
            string DriverResp=null; 

            if(DeviceAddress==-1) DeviceAddress=DefaultAddress;
            if(DeviceAddress<0 || DeviceAddress>7)
            {
                Response="Invalid device address.";
                return -1;
            }

            if(Connected[DeviceAddress]!=1)
            {
                Response="Not connected to device.";
                return -1;
            }
            try
            {
                if(DriverType==0)
                {
                    P.GetResponse(DeviceAddress, Command, out DriverResp);
                    RespBuff=new System.Text.StringBuilder(DriverResp);
                }
                else
                {
                    PmacGetResponseA( (UInt32) DeviceAddress, RespBuff, 256, Command); 
                }
            }
            catch
            {
                Response="Error communicating with device.";
                return -1;
            }

            // Expands CR to CR LF the same way as GetBigResponse.
            for(i=0; i<RespBuff.Length; i++)
            {
                if(RespBuff[i]=='\r') 
                {
                    RespBuff.Insert(i+1, '\n');
                    i++;
                }
            }
            Response=RespBuff.ToString();
            return 0;
        }

        public override int ReadVariable(VarStructure V, out double DoubleValue, out string StringValue)
        {
            int DeviceAddress, Num;
            bool Success=false;
            string Cmd, Resp; 
            double Value=0.0;
            
            DeviceAddress=V.DeviceAddress;
            if(DeviceAddress<0 || DeviceAddress>7) DeviceAddress=DefaultAddress;

            StringValue="";
            DoubleValue=0;
            if(Connected[DeviceAddress]!=1) return -1;	// -1: the open failed

            Num=V.Number;
            // An IndexVar in 0 to 999 adds an offset taken from another engine variable, and
            // Convert.ToInt32 rounds that value to the nearest integer, with halves going to even.
            // With Number 100, IndexAmount 10 and the variable at 3, Num becomes 130.
            if(V.IndexVar>=0 && V.IndexVar<1000) 
                Num+=Convert.ToInt32(ParentEngine.V[V.IndexVar].Value)*V.IndexAmount;

            switch(V.Type)
            {
            case 0: // Query
                Cmd=V.Query;
                break;
            case 1: // Pvar
                Cmd="P"+Num.ToString("D");     // You cannot use PVar.Query, need actual number
                break;
            case 2: // Qvar
                Cmd="Q"+Num.ToString("D");
                break;
            case 3: // Mvar
                Cmd="M"+Num.ToString("D");
                break;
            case 4: // Ivar
                Cmd="I"+Num.ToString("D");
                break;
            case 5: // DPR 16-Bit X
                // The memory types 5 to 10 give their address in hex, so Num 4096 sends
                // "RHX:$1000".
                Cmd="RHX:$"+Num.ToString("X");
                break;
            case 6: // DPR 16-Bit Y
                Cmd="RHY:$"+Num.ToString("X");
                break;
            case 7: // DPR 24-Bit X
                Cmd="RHX:$"+Num.ToString("X");
                break;
            case 8: // DPR 24-Bit Y
                Cmd="RHY:$"+Num.ToString("X");
                break;
            case 9: // DPR 48 Bit float X
                Cmd="RHL:$"+Num.ToString("X");
                break;
            case 10: // DPR 48-Bit float X
                Cmd="RHL:$"+Num.ToString("X");
                break;
            // An unknown type sends an empty command. Unless ValueType is 1, the result is then
            // -1, because neither parse block below matches its type.
            default:
                Cmd="";
                break;
            }
            if(GetResponse(DeviceAddress, Cmd, out Resp)!=0) return -1;

            // ValueType 1 returns the reply text as received, line ends included, and skips
            // numeric parsing.
            if(V.ValueType==1)
            {
                StringValue=Resp;
                return 0;
            }

            try
            {
                if(V.Type>=0 && V.Type<=4)
                {
                    if(Resp.Length>0 && Resp[0]=='$')
                    {
                        Resp=Resp.Substring(1, Resp.Length-1);
                        int CrLfLength=0;
                        if(Resp.Length>0 && (Resp[Resp.Length-1]=='\r' || Resp[Resp.Length-1]=='\n'))
                        {
                            CrLfLength=1;
                            if(Resp.Length>1 && (Resp[Resp.Length-2]=='\r' || Resp[Resp.Length-2]=='\n')) 
                                CrLfLength=2;
                        }
                        if(CrLfLength>0) Resp=Resp.Substring(0, Resp.Length-CrLfLength); 
                        Value = Convert.ToInt32(Resp, 16);
                    }
                    else Value = Convert.ToDouble(Resp);
                    Success=true;
                }
                 
                if(V.Type>=5 && V.Type<=10)
                {
                    // HexNumber allows surrounding white space, so the line end does not block
                    // parsing. Types 7 and 8 are then sign-extended from 24 bits: "FFFFFF" is
                    // 16777215, which is above 8388607, so it becomes -1.
                    Value= Int64.Parse(Resp, System.Globalization.NumberStyles.HexNumber);
                    if(V.Type==7 && Value>8388607) // 24 Bit range
                        Value-=Math.Pow(2, 24); 
                    if(V.Type==8 && Value>8388607) // 24 Bit
                        Value-=Math.Pow(2, 24); 
                    // Type 9 is sign-extended the same way from 48 bits, so "FFFFFFFFFFFF" becomes
                    // -1.
                    if(V.Type==9 && Value>140737488355327.0) // 48 Bit
                        Value-=Math.Pow(2, 48); 
                    Success=true;
                }
            }
            catch
            {
                // Any format or overflow exception from parsing ends in -1 with DoubleValue left
                // at 0.
                Success=false;
            }

            if(Success)
            {
                DoubleValue=Value;
                return 0;
            }
            return -1;
        }

        public override int WriteVariable(VarStructure V, double Value, int Precision)
        {
            int DeviceAddress, Num;
            string Cmd, Resp, ValText;

            DeviceAddress=V.DeviceAddress;
            if(DeviceAddress<0 || DeviceAddress>7) DeviceAddress=DefaultAddress;
            if(Connected[DeviceAddress]!=1) return -1;	// -1: the open failed

            Num=V.Number;
            if(V.IndexVar>=0 && V.IndexVar<1000) 
                Num+=Convert.ToInt32(ParentEngine.V[V.IndexVar].Value)*V.IndexAmount;

            ValText=txt.ValToText((double)Value , Precision);
            switch(V.Type)
            {
            case 0: // Query
                Cmd=V.Query+"="+ValText;
                break;
            case 1: // Pvar
                Cmd=string.Format("P{0:D}=", Num)+ValText;
                break;
            case 2: // Qvar
                Cmd=string.Format("Q{0:D}=", Num)+ValText;
                break;
            case 3: // Mvar
                Cmd=string.Format("M{0:D}=", Num)+ValText;
                break;
            case 4: // Ivar
                Cmd=string.Format("I{0:D}=", Num)+ValText;
                break;
            default:
                Cmd="";
                break;
            }
            if(Cmd=="") return -1;	// no command writes this type
            // The reply text is discarded, and the result is GetResponse's 0 or -1.
            return GetResponse(DeviceAddress, Cmd , out Resp);
        }

        public int DownloadFile(int DeviceAddress, string FileName)
        {
            int Result;
            bool Success=false;

            if(DeviceAddress<0 || DeviceAddress>7) DeviceAddress=DefaultAddress;
            if(Connected[DeviceAddress]!=1) return -1;	// -1: the open failed

            if(DriverType==0)
            {
                // The COM call reports a bool, mapped to 0 for failure and 1 for success, so both
                // paths share the zero-means-failure check below.
                P.Download(DeviceAddress, FileName, false, false, true, true, out Success);
                if(!Success) Result = 0;
                else         Result = 1;
            }
            else
            {
                // Passes no callbacks and, going by the parameter order, asks for a log and the
                // download but no macro parse or map.
                Result=PmacDownloadA((UInt32) DeviceAddress, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, FileName, false, false, true, true);
            }

            // PmacDownloadA's return is judged the same way: 0 is failure and any other value is
            // success.
            if(Result==0) return -1;
            return 0;
        }

        public int UploadMemoryBlock(out int[] Values)
        {
            int i, Addr;
            string cmd, r1, r0, resp;

            // Reads 2000 consecutive addresses from device address 0, which must already be open.
            // Any failed or shorter-than-6 reply aborts with -1 and leaves Values partly filled.
            Values=new int[2000];
            for (i=0; i<2000; i++)
            {
                Addr=0x60800+i;
                cmd="RHX:$"+Addr.ToString("X");
                if(GetResponse(0, cmd, out r1)!=0 || r1.Length<6) return -1;
                // Characters 2 to 5 of each reply are kept, and the length check above keeps this
                // Substring in range.
                r1=r1.Substring(2, 4);
                cmd="RHY:$"+Addr.ToString("X");
                if(GetResponse(0, cmd, out r0)!=0 || r0.Length<6) return -1;
                r0=r0.Substring(2, 4);
                // The X digits go before the Y digits, so X "1234" and Y "ABCD" parse to
                // 0x1234ABCD. With the top bit set, Int32 hex parsing comes out negative, so
                // "FFFFFFFF" gives -1.
                resp=r1+r0;
                double Value= Int32.Parse(resp, System.Globalization.NumberStyles.HexNumber);
                Values[i]=(Int32) Value;            
            }
            return 0;
        }

    }
 
}
