/*
 * Reads and writes integers at numeric offsets through the native bustoolII.dll exports, turning
 * any exception from a call into a -1 result and success into 0. GetResponse sends nothing and
 * returns fixed placeholder text.
 */
using System.Runtime.InteropServices; 



namespace SolviRex
{
    public class ControllerCognexCP
    {
        public int[] Connected;

        [DllImport("bustoolII.dll", EntryPoint="writeInteger")]
	    public static extern short writeInteger(int Offset, int Data) ;

        [DllImport("bustoolII.dll", EntryPoint="readInteger")]
	    public static extern int readInteger(int Offset);
             
        public ControllerCognexCP()
        {
        }

        public string GetResponse(int DeviceAddress, string Command)
        {
            return "Pending...";
        }

        public int ReadVariable(int Offset, out double Value)
        {
            bool Success=false;
            int Val=0;

            try
            {
                // A DLL load or entry-point failure throws here, which the catch turns into -1
                // with Value set to 0.
                Val= readInteger(Offset);
                Success=true;
            }
            catch
            {
                Success=false;
            }

            if(Success)
            {
                Value=Val;
                return 0;
            }
            Value=0;
            return -1;
        }

        public int WriteVariable(int Offset, double Value)
        {
            bool Success=false;
  
            try
            {
                // The cast truncates toward zero, so 3.9 is written as 3 and -3.9 as -3; the short
                // returned by writeInteger is not inspected.
                writeInteger(Offset, (int) Value);
                Success=true;
            }
            catch
            {
                Success=false;
            }
            
            if(Success)
            {
                return 0;
            }
            return -1;
        }
    }
}
