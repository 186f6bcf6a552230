/*
 * Declares the types that the PMAC COM server's interfaces name, as empty enums and structs, and
 * the PmacDevice interface through which callers create and reach the server's device object.
 */
using System.Runtime.InteropServices;

namespace PCOMMSERVERLib
{
    // Types the PMAC COM server's interfaces name in their signatures; no caller reads their members.
    public enum DEVASCIIMODE { }
    public enum DEVFEEDBACKTYPE { }
    public enum DEVGATMODE { }
    public enum DEVLOCATIONTYPE { }
    public enum DEVMOTION { }
    public enum DEVMOTIONMODE { }
    public enum NCADDRESS { }
    public enum NCAXISSELECT { }
    public enum NCBUFFERMODE { }
    public enum NCCLNTSELECT { }
    public enum NCCOORDTYPE { }
    public enum NCERRORMODE { }
    public enum NCERRORTYPE { }
    public enum NCFEEDRATEMODE { }
    public enum NCJOGSELECT { }
    public enum NCMACHINETYPE { }
    public enum NCMODE { }
    public enum NCPOSTYPE { }
    public enum NCSPEEDSELECT { }
    public enum NCSPINDLESELECT { }
    public enum NCTIMEBASEMODE { }
    public enum NCTOOLDIRECTION { }
    public enum NCTOOLOFSTYPE { }

    public struct DEVBGCOORD { }
    public struct DEVBGCOORDTURBO { }
    public struct DEVCSNONTURBO { }
    public struct DEVCSTURBO { }
    public struct DEVDATA { }
    public struct DEVFGMOTOR { }
    public struct DEVFGMOTORTURBO { }
    public struct DEVGSNONTURBO { }
    public struct DEVGSTURBO { }
    public struct NCDATA { }
    public struct NCTOOL { }
    public struct __MIDL___MIDL_itf_PmacServer_0000_0001 { }

    /// <summary>
    /// This event interface declares no members, so PmacDevice gains no events from it.
    /// </summary>
    public interface _IPmacDeviceEvents_Event { }

    /// <summary>
    /// ComImport together with CoClass lets C# code write new PmacDevice(), which creates a
    /// PmacDeviceClass instance and hands it back cast to this interface; the Guid is the interface
    /// ID used for that cast.
    /// </summary>
    [ComImport]
    [Guid("8A00B576-9C14-425B-8878-493C91D8DE5C")]
    [CoClass(typeof(PmacDeviceClass))]
    public interface PmacDevice : IPmacDevice, _IPmacDeviceEvents_Event { }
}
