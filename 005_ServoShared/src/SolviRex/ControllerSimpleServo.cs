/*
 * Opens a drive through the native SSiControl library on serial port 1 at 38400 baud, keeps a
 * connected flag for each address, and reads or writes drive variables through the bound handle.
 * Every method first maps an address outside 0..31 to DefaultAddress. Reads and writes return -1
 * until Open has set the flag for that address. Only one DeviceHandle and one PortHandle are held,
 * so each Open that reaches the native calls overwrites them for all addresses. WriteVariable also
 * needs ParentEngine set, because it looks variables up in ParentEngine.V.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SolviRex
{
    public class ControllerSimpleServo
    {
        /// <summary>
        /// One flag per address 0..31: 1 after a successful Open, otherwise 0.
        /// </summary>
        public int[] Connected;

        /// <summary>
        /// The code treats a return of 0 from close, set and get as success, and a zero handle from
        /// the bind as failure.
        /// </summary>
        [DllImport("SSiControl.dll")]
        public static extern System.IntPtr SSi_OpenSerialInterface(int port, int baudrate);

        [DllImport("SSiControl.dll")]
        public static extern System.IntPtr SSi_BindInterface(System.IntPtr handle, byte[] address);

        [DllImport("SSiControl.dll")]
        public static extern int SSi_CloseInterface(System.IntPtr handle);

        [DllImport("SSiControl.dll")]
        public static extern int SSi_SetVar(System.IntPtr handle, int varnum, double varvalue);

        [DllImport("SSiControl.dll")]
        public static extern int SSi_GetVar(System.IntPtr handle, int varnum, out double varvalue);

        public ServoEngine ParentEngine;
        public int DefaultAddress = 1;

        public IntPtr DeviceHandle = new IntPtr(0);
        public IntPtr PortHandle = new IntPtr(0);

        public ControllerSimpleServo()
        {
            Connected = new int[32];
            for (int c = 0; c < 32; c++)
                Connected[c] = 0;
        }

        /// <summary>
        /// An address that is already flagged returns true without reopening, so the live handles
        /// are kept; Open(40) or Open(-1) acts on DefaultAddress, which is 1 unless changed.
        /// </summary>
        public bool Open(int DeviceAddress)
        {
            bool Success;
            byte[] address = new byte[4];

            if (DeviceAddress < 0 || DeviceAddress > 31)
                DeviceAddress = DefaultAddress;
            address[3] = (byte)DeviceAddress;	// the drive asked for

            if (Connected[DeviceAddress] == 1)
            {
                return true;
            }

            try
            {
                PortHandle = SSi_OpenSerialInterface(1, 38400);
                DeviceHandle = SSi_BindInterface(PortHandle, address);
                if (DeviceHandle.ToInt32() == 0)
                {
                    SSi_CloseInterface(PortHandle);		// no drive bound: the port goes again
                    Success = false;
                }
                else
                {
                    Success = true;
                }

            }
            catch
            {
                // Exceptions from the native calls, such as the DLL failing to load, count as a
                // failed open.
                Success = false;
            }

            if (Success == true)
                Connected[DeviceAddress] = 1;
            else
                Connected[DeviceAddress] = 0;

            return (Success);
        }

        /// <summary>
        /// Closes the shared handles whatever address is given; the address only picks which flag
        /// to clear, and only the device close decides the result.
        /// </summary>
        public bool Close(int DeviceAddress)
        {
            int returnvalue;
            bool Success;

            if (DeviceAddress < 0 || DeviceAddress > 31)
                DeviceAddress = DefaultAddress;

            try
            {
                returnvalue = SSi_CloseInterface(DeviceHandle);
                SSi_CloseInterface(PortHandle);

                if (returnvalue == 0)
                {
                    Success = true;
                }
                else
                {
                    Success = false;
                }
            }
            catch
            {
                Success = false;
            }

            // The flag is cleared even when closing fails, so reads and writes for this address
            // return -1 until the next Open.
            Connected[DeviceAddress] = 0;

            return (Success);
        }

        /// <summary>
        /// Reads VarNum directly from the drive; returns 0 with the value, or -1 with 0.0 when the
        /// address is not connected or the call fails or throws.
        /// </summary>
        public int ReadVariable(int DeviceAddress, int VarType, int VarNum, string Query, out double Value)
        {
            int returnvalue = 0;
            bool Success = false;
            double VarValue = 0.0;

            if (DeviceAddress < 0 || DeviceAddress > 31)
                DeviceAddress = DefaultAddress;

            if (Connected[DeviceAddress] == 0)
            {
                Value = 0.0;
                return (-1);
            }

            try
            {
                returnvalue = SSi_GetVar(DeviceHandle, VarNum, out VarValue);

                if (returnvalue == 0)
                {
                    Success = true;
                }
                else
                {
                    Success = false;
                }
            }
            catch
            {
                Success = false;
            }

            if (Success == true)
            {
                Value = VarValue;
                return (0);
            }

            Value = 0.0;
            return (-1);
        }

        public int WriteVariable(int DeviceAddress, int VarNum, double Value, int Precision)
        {
            int returnvalue;
            int VarOffset;

            if (DeviceAddress < 0 || DeviceAddress > 31)
                DeviceAddress = DefaultAddress;

            // VarNum indexes ParentEngine.V, so only 0..999 is accepted.
            if (VarNum < 0 || VarNum >= 1000)
                return (-1);

            if (Connected[DeviceAddress] == 0)
                return (-1);

            VarOffset = ParentEngine.V[VarNum].Number;

            // A valid IndexVar shifts the entry's Number by that variable's value times
            // IndexAmount, truncated toward zero: Number 100, value 3 and amount 2 give 106; value
            // 2.5 and amount 1 give 102.
            if (ParentEngine.V[VarNum].IndexVar >= 0 && ParentEngine.V[VarNum].IndexVar < 1000)
                VarOffset += (int)(ParentEngine.V[ParentEngine.V[VarNum].IndexVar].Value * (ParentEngine.V[VarNum].IndexAmount));

            try
            {
                returnvalue = SSi_SetVar(DeviceHandle, VarOffset, Value);
            }
            catch
            {
                returnvalue = -1;
            }

            if (returnvalue != 0) return (-1);
            return (0);
        }

    }
}
