/*
 * Wraps a COM server's device object so managed code can call it as an ordinary class. Because the
 * class is marked ComImport with a Guid, constructing it asks COM to create that class, and every
 * member is an extern InternalCall stub that the runtime forwards to the COM object. The wrapper
 * keeps no managed state of its own. Whatever persists between calls, such as gather setups,
 * variable-buffer handles or download progress, lives in the server and is tied together only by
 * the device number and handles the caller passes back in. Results come back mostly through out
 * and ref parameters. Parameterized get_/set_ pairs marked SpecialName and sharing a DispId expose
 * property-like values. The class also implements _IPmacDeviceEvents_Event, and
 * ComSourceInterfaces names _IPmacDeviceEvents as the source interface, so callers can subscribe
 * to the server's events.
 */
namespace PCOMMSERVERLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport]
    [Guid("B544D2BD-354C-456E-9E88-20F71625E7DF")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("PCOMMSERVERLib._IPmacDeviceEvents\0\0")]
    public partial class PmacDeviceClass : IPmacDevice, PmacDevice, _IPmacDeviceEvents_Event {
        /// <summary>
        /// Every member takes the device number as a plain int that the stub forwards unchanged;
        /// nothing here validates it. None of these methods sets PreserveSig, so a failing HRESULT
        /// is raised as a COMException before any out value is read. pbSuccess is therefore a
        /// second, separate failure channel reported by the server itself. DispId 1 is how
        /// late-bound IDispatch callers find this member.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Open([In()] int dwDevice, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// Close has no out parameter, so a COMException is its only way to report failure. A call
        /// that returns normally says nothing more about whether the device was open.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close([In()] int dwDevice);
        
        /// <summary>
        /// resolution and period are forwarded as 32-bit ints with no scaling or range check in the
        /// wrapper. Any meaning or units they carry are decided by the server.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DataStart([In()] int dwDevice, [In()] int resolution, [In()] int period);
        
        /// <summary>
        /// DataStop has the same shape as Close: the device number goes in and nothing comes out
        /// except a possible COMException.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DataStop([In()] int dwDevice);
        
        /// <summary>
        /// The ref object marked UnmanagedType.Struct travels as a VARIANT in both directions. The
        /// caller's current value, even null, is sent in, and the variable is replaced by whatever
        /// the server returns. FHidden only hides the member from type-library browsers; it stays
        /// callable from C#.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DataCollect([In()] int dwDevice, [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object pvArray, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// With no MarshalAs, a bool parameter on a COM interop method is marshaled as a
        /// VARIANT_BOOL. false crosses as 0 and true as -1, not 1.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DPRBackGroundVar([In()] int dwDevice, [In()] bool bOn);
        
        /// <summary>
        /// bUpper and bPC are two independent VARIANT_BOOL flags, so four combinations reach the
        /// server. pVal returns a single int for the pair the caller chose.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DPRAddressRange([In()] int dwDevice, [In()] bool bUpper, [In()] bool bPC, [Out()] out int pVal);
        
        /// <summary>
        /// DEVPMACTYPE is marshaled as its underlying integer. A value the server returns that has
        /// no named member still arrives as that integer cast to the enum, and it does not throw.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPmacType([In()] int dwDevice, [Out()] out DEVPMACTYPE pVal);
        
        /// <summary>
        /// index is a caller-supplied int. The wrapper keeps no list of live buffers, so removing
        /// an index twice or one never created is settled by the server and reported through
        /// pbSuccess or an exception.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DPRVarBufRemove([In()] int dwDevice, [In()] int index, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// h and entryNum are plain ints. DPRVarBufInit hands back an int through pHandle, but this
        /// wrapper does nothing to pair the two, so keeping the right value per device is the
        /// caller's job. pVal goes in and comes back as a VARIANT.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRVarBufRead([In()] int dwDevice, [In()] int h, [In()] int entryNum, [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object pVal, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// pVal is a 4-byte float, so precision is limited to about seven significant digits. Check
        /// pbSuccess before using pVal; when it is false the float carries no value the caller
        /// asked for.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRGetFloat([In()] int dwDevice, [In()] int offset, [Out()] out float pVal, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// Despite the name, pVal is a C# int, so the value is a signed 32-bit integer. A server
        /// value with the top bit set arrives as a negative number.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRGetLong([In()] int dwDevice, [In()] int offset, [Out()] out int pVal, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// vAddressArray and vTypeArray are passed by value as VARIANTs, so the caller's objects go
        /// in but are not updated on return. The server's answer comes only through pHandle and
        /// pbSuccess.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRVarBufInit([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.Struct)] object vAddressArray, [In()] [MarshalAs(UnmanagedType.Struct)] object vTypeArray, [Out()] out int pHandle, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// newVal crosses as a 4-byte float, so a double the caller narrows before the call loses
        /// precision first.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRSetFloat([In()] int dwDevice, [In()] int offset, [In()] float newVal, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// offset and newVal are both signed 32-bit ints forwarded unchanged. The only result is
        /// pbSuccess, apart from a COMException.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRSetLong([In()] int dwDevice, [In()] int offset, [In()] int newVal, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// vData, vAddresses and vTypes are three separate by-value VARIANTs, and the wrapper does
        /// not check that they agree in length. pWritten is the only per-call result; there is no
        /// pbSuccess, so a count lower than the number of entries offered is the signal of a short
        /// write.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRVarBufWrite([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.Struct)] object vData, [In()] [MarshalAs(UnmanagedType.Struct)] object vAddresses, [In()] [MarshalAs(UnmanagedType.Struct)] object vTypes, [Out()] out int pWritten);
        
        /// <summary>
        /// Unlike most members, this one takes no device number. d is a C# long, so a full 64-bit
        /// integer crosses, and scale is a double. The result comes back in pVal as a double.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRFloat([In()] long d, [In()] double scale, [Out()] out double pVal);
        
        /// <summary>
        /// The BSTR returned through pVal is converted to a managed string and the native copy is
        /// released by the marshaler. A null BSTR arrives as a null string, not an empty one.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetRomVersion([In()] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pVal);
        
        /// <summary>
        /// This method has the same string-out shape as GetRomVersion. Callers should allow for a
        /// null pVal in the same way.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetRomDate([In()] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pVal);
        
        /// <summary>
        /// DEVLOCATIONTYPE crosses as its underlying integer. As with GetPmacType, an unnamed value
        /// is not rejected.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPmacLocation([In()] int dwDevice, [Out()] out DEVLOCATIONTYPE pVal);
        
        /// <summary>
        /// question goes out as a BSTR and pAnswer comes back as one. This older form has no status
        /// output. GetResponseEx, RawGetResponseEx and GetResponseProgress share one signature that
        /// adds a bAddLF flag and an int pstatus.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetResponse([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string question, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pAnswer);
        
        /// <summary>
        /// hWindow is taken as a 32-bit int rather than an IntPtr. pDeviceNumber is an int of the
        /// same type the other members take as dwDevice; check pbSuccess before using it.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectDevice([In()] int hWindow, [Out()] out int pDeviceNumber, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// SpecialName and the get_ prefix mark this as a parameterized property getter. The device
        /// number is its index, and the bool comes back as the COM retval rather than through an
        /// out parameter.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern bool get_DPRAvailable([In()] int dwDevice);
        
        /// <summary>
        /// bActive is a VARIANT_BOOL flag. There is no success output, so only a COMException
        /// reports a failure.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetChecksums([In()] int dwDevice, [In()] bool bActive);
        
        /// <summary>
        /// question is a 16-bit short, so only values from -32768 to 32767 can be expressed.
        /// pAnswer returns as a BSTR-backed string. GetControlResponseEx and
        /// RawGetControlResponseEx add an int pstatus to this shape.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetControlResponse([In()] int dwDevice, [In()] short question, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pAnswer);
        
        /// <summary>
        /// The int comes back as the retval of the parameterized getter, with no string form.
        /// GetLastCommErrorStr returns text for the same device through an out string.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern int get_LastCommError([In()] int dwDevice);
        
        /// <summary>
        /// The string arrives through an out BSTR and may be null.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetLastCommErrorStr([In()] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pVal);
        
        /// <summary>
        /// node and num pick the value, and def is forwarded alongside them as an int. Because
        /// there is no success flag, the wrapper gives no way to tell a value read from the device
        /// apart from one equal to def.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetMacroIVariableLong([In()] int dwDevice, [In()] int node, [In()] int num, [In()] int def, [Out()] out int pVal);
        
        /// <summary>
        /// The getter and the setter below share DispId 37, the usual COM pattern for a
        /// propget/propput pair. A late-bound caller sees them as one property indexed by device.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern bool get_DoChecksums([In()] int dwDevice);
        
        /// <summary>
        /// pVal here is the new value being written, not an output, even though it carries the p
        /// prefix.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_DoChecksums([In()] int dwDevice, [In()] bool pVal);
        
        /// <summary>
        /// def is an int default forwarded with num. There is no success flag, so pVal alone cannot
        /// show whether the default was used.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetIVariableLong([In()] int dwDevice, [In()] int num, [In()] int def, [Out()] out int pVal);
        
        /// <summary>
        /// This is the double counterpart of GetIVariableLong. Both def and pVal are 8-byte
        /// doubles.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetIVariableDouble([In()] int dwDevice, [In()] int num, [In()] double def, [Out()] out double pVal);
        
        /// <summary>
        /// The setter has no success output; only a COMException signals failure.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetIVariableLong([In()] int dwDevice, [In()] int num, [In()] int newVal);
        
        /// <summary>
        /// newVal crosses as an 8-byte double.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetIVariableDouble([In()] int dwDevice, [In()] int num, [In()] double newVal);
        
        /// <summary>
        /// DEVASCIIMODE returns as its underlying integer through an out parameter. SetAsciiComm
        /// takes the same enum type.
        /// </summary>
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetAsciiComm([In()] int dwDevice, [Out()] out DEVASCIIMODE pVal);
        
        /// <summary>
        /// The enum value is forwarded unchecked, so any integer cast to DEVASCIIMODE reaches the
        /// server.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAsciiComm([In()] int dwDevice, [In()] DEVASCIIMODE newVal);
        
        /// <summary>
        /// ch is a 16-bit short and num a 32-bit int. Unlike GetIVariableLong, this variant returns
        /// pbSuccess, so a failed read can be told apart from a result equal to def.
        /// </summary>
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetVariableLong([In()] int dwDevice, [In()] short ch, [In()] int num, [In()] int def, [Out()] out int pVal, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This is the double counterpart of GetVariableLong, with the same ch, num and default
        /// pattern plus pbSuccess.
        /// </summary>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetVariableDouble([In()] int dwDevice, [In()] short ch, [In()] int num, [In()] double def, [Out()] out double pVal, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// The write reports success through pbSuccess, unlike SetIVariableLong.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetVariableLong([In()] int dwDevice, [In()] short ch, [In()] int num, [In()] int newVal, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// newVal is an 8-byte double; the result is reported through pbSuccess.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetVariableDouble([In()] int dwDevice, [In()] short ch, [In()] int num, [In()] double newVal, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This parameterized bool getter has no setter in the class.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern bool get_InBootStrapMode([In()] int dwDevice);
        
        /// <summary>
        /// get_MotionBufferOpen and get_MotionBufOpen are separate members with separate DispIds
        /// (49 and 103). Calling one does not invoke the other in the wrapper.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern bool get_MotionBufferOpen([In()] int dwDevice);
        
        /// <summary>
        /// This is a read-only bool indexed by device number.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_RotaryBufferOpen([In()] int dwDevice);
        
        /// <summary>
        /// This is a read-only bool per device. The wrapper does not use it to choose among the
        /// Turbo and non-Turbo struct variants further down; that choice is left to the caller.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_IsTurbo([In()] int dwDevice);
        
        /// <summary>
        /// This call takes no device number, only a firmwareVersion string sent as a BSTR. Its
        /// effect is therefore not tied to any dwDevice in this wrapper.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void RestoreLinkList([In()] [MarshalAs(UnmanagedType.BStr)] string firmwareVersion, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// The result is reported through pbSuccess.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void BackupLinkList([In()] int dwDevice, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// The only input is the device number; the outcome comes back through pbSuccess.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCriticalIVars([In()] int dwDevice, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// pLoc and pEnum return as two ints. MapLocAndEnumFromDeviceNum has a similar shape but no
        /// success flag.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetLocAndEnum([In()] int dwDevice, [Out()] out int pLoc, [Out()] out int pEnum, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// bPlc is a VARIANT_BOOL selector and num an int. The two addresses return as ints with no
        /// success flag.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetProgramInfo([In()] int dwDevice, [In()] bool bPlc, [In()] int num, [Out()] out int pSAdr, [Out()] out int pFAdr);
        
        /// <summary>
        /// There is no result output. Progress can be polled with get_Downloading, and the download
        /// can be stopped with AbortDownload.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadFile([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string filePath);
        
        /// <summary>
        /// This takes only the device number and returns nothing.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AbortDownload([In()] int dwDevice);
        
        /// <summary>
        /// filePath crosses as a BSTR. The wrapper does not check that the file exists; failures
        /// come back through pbSuccess or an exception.
        /// </summary>
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadFirmwareFile([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string filePath, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// bMacro, bMap, bLog and bDnld are four independent VARIANT_BOOL flags, so sixteen
        /// combinations are possible. All of them are forwarded as given with the BSTR path.
        /// </summary>
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Download([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string filePath, [In()] bool bMacro, [In()] bool bMap, [In()] bool bLog, [In()] bool bDnld, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This parameterized getter is readable at any time; the wrapper does not block on it.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern bool get_Downloading([In()] int dwDevice);
        
        /// <summary>
        /// Both paths are BSTRs, and the wrapper does not check that they differ.
        /// </summary>
        [DispId(65)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void CompilePLCC([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string inFilePath, [In()] [MarshalAs(UnmanagedType.BStr)] string outFilePath, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// cmd goes out as a BSTR, and pstatus returns an int rather than a success bool.
        /// </summary>
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SendCommand([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string cmd, [Out()] out int pstatus);
        
        /// <summary>
        /// Three separate int counts come back, with no success flag.
        /// </summary>
        [DispId(68)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPlcStatus([In()] int dwDevice, [Out()] out int pNumPlc, [Out()] out int pNumPlcc, [Out()] out int pI5);
        
        /// <summary>
        /// GetFirstPlcc and GetNextPlcc have identical out lists, so one loop body can handle both
        /// calls. pbMore is the only output that could end such a loop. Any cursor between the
        /// calls lives in the server and is keyed by device.
        /// </summary>
        [DispId(69)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetFirstPlcc([In()] int dwDevice, [Out()] out bool pbLoaded, [Out()] out bool pbEnabled, [Out()] out int pStartAdr, [Out()] out int pLastAdr, [Out()] out int pSize, [Out()] out bool pbMore);
        
        /// <summary>
        /// Each call is a separate COM round trip. The wrapper holds no enumeration position, so
        /// the order of calls is all that links one result to the next.
        /// </summary>
        [DispId(70)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetNextPlcc([In()] int dwDevice, [Out()] out bool pbLoaded, [Out()] out bool pbEnabled, [Out()] out int pStartAdr, [Out()] out int pLastAdr, [Out()] out int pSize, [Out()] out bool pbMore);
        
        /// <summary>
        /// This has the same pattern as GetFirstPlcc but without the pbLoaded output.
        /// </summary>
        [DispId(71)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetFirstPlc([In()] int dwDevice, [Out()] out bool pbEnabled, [Out()] out int pStartAdr, [Out()] out int pLastAdr, [Out()] out int pSize, [Out()] out bool pbMore);
        
        /// <summary>
        /// pbMore again signals whether another call would yield more entries.
        /// </summary>
        [DispId(72)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetNextPlc([In()] int dwDevice, [Out()] out bool pbEnabled, [Out()] out int pStartAdr, [Out()] out int pLastAdr, [Out()] out int pSize, [Out()] out bool pbMore);
        
        /// <summary>
        /// This is a read-only bool per device, with no setter.
        /// </summary>
        [DispId(73)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern bool get_IsAnyPlcRunning([In()] int dwDevice);
        
        /// <summary>
        /// The status comes back as two separate 32-bit ints plus pbSuccess. Each int can hold up
        /// to 32 flag bits.
        /// </summary>
        [DispId(74)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetGlobalStatus([In()] int dwDevice, [Out()] out int pStatusX, [Out()] out int pStatusY, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// dwCoord is a plain int index forwarded unchanged. As with motors, the wrapper does not
        /// check its range.
        /// </summary>
        [DispId(75)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCoordStatus([In()] int dwDevice, [In()] int dwCoord, [Out()] out int pStatusX, [Out()] out int pStatusY, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// lMotor is forwarded as an int; the result shape matches GetGlobalStatus.
        /// </summary>
        [DispId(76)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMotorStatus([In()] int dwDevice, [In()] int lMotor, [Out()] out int pStatusX, [Out()] out int pStatusY, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This and the neighbouring Sys getters take only the device number and return a single
        /// bool as the retval.
        /// </summary>
        [DispId(77)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_SysServoError([In()] int dwDevice);
        
        /// <summary>
        /// This is a read-only bool per device.
        /// </summary>
        [DispId(78)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_SysReEntryError([In()] int dwDevice);
        
        /// <summary>
        /// This is a read-only bool per device.
        /// </summary>
        [DispId(79)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_SysMemChecksumError([In()] int dwDevice);
        
        /// <summary>
        /// This is a read-only bool per device.
        /// </summary>
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_SysPromChecksumError([In()] int dwDevice);
        
        /// <summary>
        /// From here the Sys getters take a second index, dwCoord. They are still exposed as
        /// parameterized getters with a bool retval.
        /// </summary>
        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_SysInposition([In()] int dwDevice, [In()] int dwCoord);
        
        /// <summary>
        /// The getter is indexed by device and coordinate number.
        /// </summary>
        [DispId(82)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_SysWarnFError([In()] int dwDevice, [In()] int dwCoord);
        
        /// <summary>
        /// The getter is indexed by device and coordinate number.
        /// </summary>
        [DispId(83)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_SysFatalFError([In()] int dwDevice, [In()] int dwCoord);
        
        /// <summary>
        /// The getter is indexed by device and coordinate number.
        /// </summary>
        [DispId(84)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_SysRuntimeError([In()] int dwDevice, [In()] int dwCoord);
        
        /// <summary>
        /// The getter is indexed by device and coordinate number.
        /// </summary>
        [DispId(85)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_SysCircleRadError([In()] int dwDevice, [In()] int dwCoord);
        
        /// <summary>
        /// The getter is indexed by device and coordinate number.
        /// </summary>
        [DispId(86)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_SysAmpFaultError([In()] int dwDevice, [In()] int dwCoord);
        
        /// <summary>
        /// mtr is an int index and scale a double forwarded unchanged; how scale combines with the
        /// raw quantity is decided by the server. The result is a double in pVal with no success
        /// flag. The other Get*Pos members through GetBiasPos use the same signature.
        /// </summary>
        [DispId(87)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCommandedPos([In()] int dwDevice, [In()] int mtr, [In()] double scale, [Out()] out double pVal);
        
        /// <summary>
        /// This has the same signature as GetCommandedPos.
        /// </summary>
        [DispId(88)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetPosition([In()] int dwDevice, [In()] int mtr, [In()] double scale, [Out()] out double pVal);
        
        /// <summary>
        /// This has the same signature as GetCommandedPos.
        /// </summary>
        [DispId(89)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNetActualPosition([In()] int dwDevice, [In()] int mtr, [In()] double scale, [Out()] out double pVal);
        
        /// <summary>
        /// This has the same signature as GetCommandedPos.
        /// </summary>
        [DispId(90)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetFollowError([In()] int dwDevice, [In()] int mtr, [In()] double scale, [Out()] out double pVal);
        
        /// <summary>
        /// This has the same signature as GetCommandedPos, so the same scale argument flows
        /// through.
        /// </summary>
        [DispId(91)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetVelocity([In()] int dwDevice, [In()] int mtr, [In()] double scale, [Out()] out double pVal);
        
        /// <summary>
        /// This has the same signature as GetCommandedPos.
        /// </summary>
        [DispId(92)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetMasterPos([In()] int dwDevice, [In()] int mtr, [In()] double scale, [Out()] out double pVal);
        
        /// <summary>
        /// This has the same signature as GetCommandedPos.
        /// </summary>
        [DispId(93)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetCompensationPos([In()] int dwDevice, [In()] int mtr, [In()] double scale, [Out()] out double pVal);
        
        /// <summary>
        /// This has the same signature as GetCommandedPos.
        /// </summary>
        [DispId(94)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetTargetPos([In()] int dwDevice, [In()] int mtr, [In()] double scale, [Out()] out double pVal);
        
        /// <summary>
        /// This is the last of the same-signature position getters.
        /// </summary>
        [DispId(95)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetBiasPos([In()] int dwDevice, [In()] int mtr, [In()] double scale, [Out()] out double pVal);
        
        /// <summary>
        /// The result is a single int per coordinate, with no success flag.
        /// </summary>
        [DispId(96)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetProgExecPoint([In()] int dwDevice, [In()] int dwCoord, [Out()] out int pVal);
        
        /// <summary>
        /// This bool comes back through an out parameter rather than as a property retval, so it is
        /// called as an ordinary method.
        /// </summary>
        [DispId(97)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetRotBufFull([In()] int dwDevice, [In()] int dwCoord, [Out()] out bool pVal);
        
        /// <summary>
        /// The getter is indexed by device and coordinate.
        /// </summary>
        [DispId(98)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern bool get_ProgramRunning([In()] int dwDevice, [In()] int dwCoord);
        
        /// <summary>
        /// The getter is indexed by device and coordinate.
        /// </summary>
        [DispId(99)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_ProgramStepping([In()] int dwDevice, [In()] int dwCoord);
        
        /// <summary>
        /// The getter is indexed by device and coordinate.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_ProgramContMotion([In()] int dwDevice, [In()] int dwCoord);
        
        /// <summary>
        /// The getter is indexed by device and coordinate.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_ProgramContRequest([In()] int dwDevice, [In()] int dwCoord);
        
        /// <summary>
        /// This returns an int retval rather than a bool.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern int get_ProgramRemaining([In()] int dwDevice, [In()] int dwCoord);
        
        /// <summary>
        /// This is indexed only by device, unlike the surrounding getters that also take a
        /// coordinate.
        /// </summary>
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotionBufOpen([In()] int dwDevice);
        
        /// <summary>
        /// The getter is indexed by device and coordinate.
        /// </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_ProgramFeedMode([In()] int dwDevice, [In()] int dwCoord);
        
        /// <summary>
        /// From here to get_MotorOnPosLimit the getters are indexed by device and motor number mtr,
        /// and each returns a bool retval.
        /// </summary>
        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotorAmpEnabled([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// The getter is indexed by device and motor.
        /// </summary>
        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotorWarnFError([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// The getter is indexed by device and motor.
        /// </summary>
        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotorFatalFError([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// The getter is indexed by device and motor.
        /// </summary>
        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotorAmpFault([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// get_MotorOnPositionLimit (DispId 110) and get_MotorOnPosLimit (DispId 121) are distinct
        /// members. The wrapper does not relate them.
        /// </summary>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotorOnPositionLimit([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// The getter is indexed by device and motor.
        /// </summary>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotorHomeComplete([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// The getter is indexed by device and motor.
        /// </summary>
        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotorInPosition([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// This returns an int retval rather than a bool, indexed by coordinate.
        /// </summary>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern int get_TimRemInMove([In()] int dwDevice, [In()] int dwCoord);
        
        /// <summary>
        /// This returns an int per coordinate.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern int get_TimeRemInTATS([In()] int dwDevice, [In()] int dwCoord);
        
        /// <summary>
        /// The getter is indexed by device and motor.
        /// </summary>
        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotorDataBlockError([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// The getter is indexed by device and motor.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotorPhased([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// The getter is indexed by device and motor.
        /// </summary>
        [DispId(117)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotorEnabled([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// The getter is indexed by device and motor.
        /// </summary>
        [DispId(118)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotorHandwheelEnabled([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// The getter is indexed by device and motor.
        /// </summary>
        [DispId(119)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotorOpenLoop([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// The getter is indexed by device and motor.
        /// </summary>
        [DispId(120)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotorOnNegLimit([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// The getter is indexed by device and motor.
        /// </summary>
        [DispId(121)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_MotorOnPosLimit([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// There is no output; only a COMException reports failure.
        /// </summary>
        [DispId(122)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetJogReturn([In()] int dwDevice, [In()] int mtr);
        
        /// <summary>
        /// The reason comes back as an int code. GetWhyMotorNotMovingStr takes such an int as err
        /// and turns it into text.
        /// </summary>
        [DispId(123)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetWhyMotorNotMoving([In()] int dwDevice, [In()] int motor, [Out()] out int pVal);
        
        /// <summary>
        /// No device number is needed, because the input is only the int err. pVal is ref, so the
        /// caller's current string goes in as a BSTR and is replaced on return; passing null sends
        /// a null BSTR.
        /// </summary>
        [DispId(124)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetWhyMotorNotMovingStr([In()] int err, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string pVal);
        
        /// <summary>
        /// This is the coordinate-system counterpart of GetWhyMotorNotMoving, with cs as the int
        /// index.
        /// </summary>
        [DispId(125)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetWhyCSNotMoving([In()] int dwDevice, [In()] int cs, [Out()] out int pVal);
        
        /// <summary>
        /// This has the same ref string pattern as GetWhyMotorNotMovingStr, with the [Out] and [In]
        /// attributes listed in the other order.
        /// </summary>
        [DispId(126)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetWhyCSNotMovingStr([In()] int err, [Out()] [In()] [MarshalAs(UnmanagedType.BStr)] ref string pVal);
        
        /// <summary>
        /// This is a read-only bool per device.
        /// </summary>
        [DispId(127)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_BufferOpen([In()] int dwDevice);
        
        /// <summary>
        /// The getter and setter share DispId 128 as one int property per device.
        /// </summary>
        [DispId(128)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_GatherPeriod([In()] int dwDevice);
        
        /// <summary>
        /// pVal here is the value written.
        /// </summary>
        [DispId(128)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_GatherPeriod([In()] int dwDevice, [In()] int pVal);
        
        /// <summary>
        /// This property takes two indexes, the device and num, and returns a bool.
        /// </summary>
        [DispId(129)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern bool get_GatherEnabled([In()] int dwDevice, [In()] int num);
        
        /// <summary>
        /// The setter takes the same two indexes, with the new bool placed last.
        /// </summary>
        [DispId(129)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_GatherEnabled([In()] int dwDevice, [In()] int num, [In()] bool pVal);
        
        /// <summary>
        /// DEVGATMODE crosses as its underlying integer in both the getter and the setter.
        /// </summary>
        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern DEVGATMODE get_GatherMode([In()] int dwDevice);
        
        /// <summary>
        /// Any integer cast to DEVGATMODE is forwarded unchecked.
        /// </summary>
        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_GatherMode([In()] int dwDevice, [In()] DEVGATMODE pVal);
        
        /// <summary>
        /// This is a double property per device, sharing DispId 131 with its setter.
        /// </summary>
        [DispId(131)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern double get_GatherSampleTime([In()] int dwDevice);
        
        /// <summary>
        /// The new double is forwarded unchanged.
        /// </summary>
        [DispId(131)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_GatherSampleTime([In()] int dwDevice, [In()] double pVal);
        
        /// <summary>
        /// The count returns through an out int rather than as a property retval.
        /// </summary>
        [DispId(132)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNumGatherSources([In()] int dwDevice, [Out()] out int pVal);
        
        /// <summary>
        /// The count returns through an out int.
        /// </summary>
        [DispId(133)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNumGatherSamples([In()] int dwDevice, [Out()] out int pVal);
        
        /// <summary>
        /// num selects an entry, str is its BSTR text and bEnable a VARIANT_BOOL. The result is
        /// reported through pbSuccess.
        /// </summary>
        [DispId(134)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetGather([In()] int dwDevice, [In()] int num, [In()] [MarshalAs(UnmanagedType.BStr)] string str, [In()] bool bEnable, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// Each of the four masks is a 32-bit int, so each can flag at most 32 items. For example,
        /// 5 (binary 101) has bits 0 and 2 set. A mask with bit 31 set is a negative int in C#.
        /// </summary>
        [DispId(135)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetQuickGather([In()] int dwDevice, [In()] int lComMask, [In()] int lEncMask, [In()] int lDacMask, [In()] int lCurMask, [In()] bool bEnable, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This has the same mask signature as SetQuickGather but a separate member and DispId, so
        /// the two are not interchangeable for late-bound callers.
        /// </summary>
        [DispId(136)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetQuickGatherWithDirectCurrent([In()] int dwDevice, [In()] int lComMask, [In()] int lEncMask, [In()] int lDacMask, [In()] int lCurMask, [In()] bool bEnable, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// pStr is ref, so the caller's string is sent in and replaced by the server's.
        /// </summary>
        [DispId(137)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetGather([In()] int dwDevice, [In()] int num, [Out()] [In()] [MarshalAs(UnmanagedType.BStr)] ref string pStr, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// ClearGather and ClearGatherData are separate calls with separate DispIds. Calling one
        /// does not invoke the other in the wrapper.
        /// </summary>
        [DispId(138)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearGather([In()] int dwDevice);
        
        /// <summary>
        /// size is an int and msec a double, forwarded unchanged. The result is reported through
        /// pbSuccess.
        /// </summary>
        [DispId(139)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitGather([In()] int dwDevice, [In()] int size, [In()] double msec, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This takes only the device number and returns nothing.
        /// </summary>
        [DispId(140)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearGatherData([In()] int dwDevice);
        
        /// <summary>
        /// This reports two counts through pSources and pSamples. GetGatherSamples and
        /// GetGatherPoint take a source number and a sample number as ints, and the wrapper checks
        /// neither against these counts.
        /// </summary>
        [DispId(141)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CollectGatherData([In()] int dwDevice, [Out()] out int pSources, [Out()] out int pSamples, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// pVariant is a VARIANT in both directions; the caller's value goes in and is replaced.
        /// One call returns a whole source, while GetGatherPoint needs one COM round trip per
        /// sample.
        /// </summary>
        [DispId(142)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetGatherSamples([In()] int dwDevice, [In()] int sourceNum, [Out()] [In()] [MarshalAs(UnmanagedType.Struct)] ref object pVariant, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// Each call returns one double. Reading every point this way costs sources × samples round
        /// trips: for example, 4 sources × 1000 samples is 4000 calls.
        /// </summary>
        [DispId(143)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetGatherPoint([In()] int dwDevice, [In()] int sourceNum, [In()] int sampleNum, [Out()] out double pVal, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// The result is reported through pbSuccess. StopGather, below, returns nothing.
        /// </summary>
        [DispId(144)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartGather([In()] int dwDevice, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// There is no output; only a COMException reports failure.
        /// </summary>
        [DispId(145)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StopGather([In()] int dwDevice);
        
        /// <summary>
        /// This takes period as an int, whereas InitGather takes msec as a double.
        /// </summary>
        [DispId(146)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void InitPlotGather([In()] int dwDevice, [In()] int size, [In()] int period, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// The file path crosses as a BSTR; the outcome is reported through pbSuccess.
        /// </summary>
        [DispId(147)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ReadGatherFile([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string bsFilePath, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This has the same shape as ReadGatherFile.
        /// </summary>
        [DispId(148)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void WriteGatherFile([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string bsFilePath, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// The five strto* members take no device number: a BSTR goes in and a double comes out,
        /// with no success flag. An unparsable string cannot be told apart by the wrapper from a
        /// real result.
        /// </summary>
        [DispId(149)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void strtod48f([In()] [MarshalAs(UnmanagedType.BStr)] string str, [Out()] out double pVal);
        
        /// <summary>
        /// This has the same shape as strtod48f.
        /// </summary>
        [DispId(150)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void strtod48l([In()] [MarshalAs(UnmanagedType.BStr)] string str, [Out()] out double pVal);
        
        /// <summary>
        /// This has the same shape as strtod48f.
        /// </summary>
        [DispId(151)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void strtod24([In()] [MarshalAs(UnmanagedType.BStr)] string str, [Out()] out double pVal);
        
        /// <summary>
        /// This has the same shape as strtod48f.
        /// </summary>
        [DispId(152)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void strtod32dp([In()] [MarshalAs(UnmanagedType.BStr)] string str, [Out()] out double pVal);
        
        /// <summary>
        /// This has the same shape as strtod48f, returning a double despite the name.
        /// </summary>
        [DispId(153)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void strto32f([In()] [MarshalAs(UnmanagedType.BStr)] string str, [Out()] out double pVal);
        
        /// <summary>
        /// The path is a BSTR; the result is reported through pbSuccess.
        /// </summary>
        [DispId(154)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UploadMacroConfig([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string bsFilePath, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// mtr and pwmFreq are 16-bit shorts, so values above 32767 cannot be passed. pwmDutyCycle
        /// is a double, and bMacro and bUltra are VARIANT_BOOLs.
        /// </summary>
        [DispId(155)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadCurrentFeedbackTest([In()] int dwDevice, [In()] short mtr, [In()] double pwmDutyCycle, [In()] short pwmFreq, [In()] bool bMacro, [In()] bool bUltra, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// The result is an int in pVal with no success flag.
        /// </summary>
        [DispId(156)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ReadResultsFromCurrentFeedbackTest([In()] int dwDevice, [In()] short mtr, [Out()] out int pVal);
        
        /// <summary>
        /// This has the same parameter types as DownloadCurrentFeedbackTest but without pwmFreq.
        /// </summary>
        [DispId(157)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadVoltageSixStepTest([In()] int dwDevice, [In()] short mtr, [In()] double pwmDutyCycle, [In()] bool bMacro, [In()] bool bUltra, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// pvStepArray is an in/out VARIANT that the server may replace. pResult is an int code
        /// rather than a bool.
        /// </summary>
        [DispId(158)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ReadResultsFromSixStepTest([In()] int dwDevice, [In()] bool bSipFirstStep, [Out()] [In()] [MarshalAs(UnmanagedType.Struct)] ref object pvStepArray, [Out()] out int pResult);
        
        /// <summary>
        /// This has the same signature as DownloadVoltageSixStepTest, with the motor parameter
        /// named motor.
        /// </summary>
        [DispId(159)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadCurrentSixStepTest([In()] int dwDevice, [In()] short motor, [In()] double pwmDutyCycle, [In()] bool bMacro, [In()] bool bUltra, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// DownloadOpenLoopTest, DownloadOpenLoopTest1 and DownloadOpenLoopTestForPMAC1 have
        /// identical signatures but separate DispIds. The wrapper maps each call only to its own
        /// member. magnitude, time and reps are shorts, so each is limited to ±32767.
        /// </summary>
        [DispId(160)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadOpenLoopTest([In()] int dwDevice, [In()] short motor, [In()] short magnitude, [In()] short time, [In()] short reps, [In()] bool bGatherCurrents, [In()] bool bMacro, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This has the same signature as DownloadOpenLoopTest.
        /// </summary>
        [DispId(161)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadOpenLoopTest1([In()] int dwDevice, [In()] short motor, [In()] short magnitude, [In()] short time, [In()] short reps, [In()] bool bGatherCurrents, [In()] bool bMacro, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// maxspd is a 32-bit int, while motor is a short.
        /// </summary>
        [DispId(162)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadVelLimitPLC([In()] int dwDevice, [In()] short motor, [In()] int maxspd, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// The result is reported through pbSuccess.
        /// </summary>
        [DispId(163)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadPosLimitPLC([In()] int dwDevice, [In()] short motor, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// There are no bMacro or bUltra flags, unlike the other six-step downloads.
        /// </summary>
        [DispId(164)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadUVWSixStepTest([In()] int dwDevice, [In()] short motor, [In()] double pwmDutyCycle, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// pvArray is an in/out VARIANT; pResult is an int code.
        /// </summary>
        [DispId(165)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ReadResultsFromUVWSixStepTest([In()] int dwDevice, [Out()] [In()] [MarshalAs(UnmanagedType.Struct)] ref object pvArray, [Out()] out int pResult);
        
        /// <summary>
        /// ivar is a short, address an int and fbType an enum, all forwarded unchecked.
        /// </summary>
        [DispId(166)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetIVarForFeedback([In()] int dwDevice, [In()] short ivar, [In()] int address, [In()] DEVFEEDBACKTYPE fbType, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// The result is reported through pbSuccess.
        /// </summary>
        [DispId(167)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadAndRunRoughPhasePLC([In()] int dwDevice, [In()] short motor, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// filePath is a BSTR, and PLCNumber and motor are shorts.
        /// </summary>
        [DispId(168)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void CreateIncrementalFinePhasePLC([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string filePath, [In()] short PLCNumber, [In()] short motor, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// The out string pbsCTSCurrent sits in the middle of the list, followed by three more
        /// inputs. A positional caller must pass out for the sixth argument and then pwmDutyCycle,
        /// divisor and bUltra. There is no success flag.
        /// </summary>
        [DispId(169)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DoACurrentLoopStep([In()] int dwDevice, [In()] short motor, [In()] short dwellTime, [In()] int magnitude, [In()] bool bAutoTune, [Out()] [MarshalAs(UnmanagedType.BStr)] out string pbsCTSCurrent, [In()] double pwmDutyCycle, [In()] short divisor, [In()] bool bUltra);
        
        /// <summary>
        /// This has exactly the same signature as DoACurrentLoopStep, so the same argument-order
        /// care applies.
        /// </summary>
        [DispId(170)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DoACurrentLoopStepBrush([In()] int dwDevice, [In()] short motor, [In()] short dwellTime, [In()] int magnitude, [In()] bool bAutoTune, [Out()] [MarshalAs(UnmanagedType.BStr)] out string pbsCTSCurrent, [In()] double pwmDutyCycle, [In()] short divisor, [In()] bool bUltra);
        
        /// <summary>
        /// stepSize and stepTime are shorts here, unlike DoAParabolicMove, where stepSize is an
        /// int.
        /// </summary>
        [DispId(171)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DoAPositionLoopStep([In()] int dwDevice, [In()] short motor, [In()] short stepSize, [In()] short stepTime, [In()] bool bBiDirectional, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// stepSize is a 32-bit int, so it allows larger values than DoAPositionLoopStep's short.
        /// </summary>
        [DispId(172)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DoAParabolicMove([In()] int dwDevice, [In()] short motor, [In()] int stepSize, [In()] short stepTime, [In()] bool bBiDirectional, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// The two motor numbers go in as shorts; the step size is a short.
        /// </summary>
        [DispId(173)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DoAGantryPositionLoopStep([In()] int dwDevice, [In()] short motor, [In()] short motor2, [In()] short stepSize, [In()] short stepTime, [In()] bool bBiDirectional, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// The step size is an int here, as in DoAParabolicMove.
        /// </summary>
        [DispId(174)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DoAGantryParabolicMove([In()] int dwDevice, [In()] short motor, [In()] short motor2, [In()] int stepSize, [In()] short stepTime, [In()] bool bBiDirectional, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This takes only the two motor numbers and returns pbSuccess.
        /// </summary>
        [DispId(175)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DoAGantryParabolic([In()] int dwDevice, [In()] short motor, [In()] short motor2, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// Like the strto* helpers, this takes no device number. A BSTR word goes in and a BSTR
        /// comes out.
        /// </summary>
        [DispId(176)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ConvertWordToStringFloat([In()] [MarshalAs(UnmanagedType.BStr)] string word, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pVal);
        
        /// <summary>
        /// offset is a short, and the result is a 16-bit short.
        /// </summary>
        [DispId(177)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ConvertWordToShort([In()] [MarshalAs(UnmanagedType.BStr)] string word, [In()] short offset, [Out()] out short pVal);
        
        /// <summary>
        /// The result is a 32-bit int.
        /// </summary>
        [DispId(178)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ConvertWordToLong([In()] [MarshalAs(UnmanagedType.BStr)] string word, [Out()] out int pVal);
        
        /// <summary>
        /// motor is a short; there is no output.
        /// </summary>
        [DispId(179)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void RestoreModifiedIVars([In()] int dwDevice, [In()] short motor);
        
        /// <summary>
        /// pvData is in/out as a VARIANT. stepSize, I10 and I19 are ints. The six results all
        /// return as BSTR strings rather than numbers, so callers must parse them.
        /// </summary>
        [DispId(180)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void CalculateStepStatistics([Out()] [In()] [MarshalAs(UnmanagedType.Struct)] ref object pvData, [In()] int stepSize, [In()] int I10, [In()] int I19, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pbsRiseTime, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pbsPeakTime, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pbsNatFreq, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pbsOvershoot, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pbsDamping, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pbsSettleTime);
        
        /// <summary>
        /// pvData is both input and output, so the filtered data replaces the caller's VARIANT.
        /// bsCurrent is an input string.
        /// </summary>
        [DispId(181)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void LowPassFilterTheData([Out()] [In()] [MarshalAs(UnmanagedType.Struct)] ref object pvData, [In()] [MarshalAs(UnmanagedType.BStr)] string bsCurrent);
        
        /// <summary>
        /// pvData is replaced in place. pMinVal and pMaxVal carry no [Out] attribute, but C# out
        /// already marshals them as output only.
        /// </summary>
        [DispId(182)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DifferentiateTheData([Out()] [In()] [MarshalAs(UnmanagedType.Struct)] ref object pvData, [In()] int I10, [In()] int I19, out int pMinVal, out int pMaxVal);
        
        /// <summary>
        /// bCurrentLoop and bBypassJog are two VARIANT_BOOL flags forwarded with the motor short.
        /// </summary>
        [DispId(183)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadAutoTuningPLC([In()] int dwDevice, [In()] short motor, [In()] bool bCurrentLoop, [In()] bool bBypassJog, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This has the same flags as DownloadAutoTuningPLC, plus a second motor.
        /// </summary>
        [DispId(184)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadGantryAutoTuningPLCP1([In()] int dwDevice, [In()] short motor, [In()] short motor2, [In()] bool bCurrentLoop, [In()] bool bBypassJog, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This adds MaxTravel as a double and time as an int to the P1 variant's inputs.
        /// </summary>
        [DispId(185)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadGantryAutoTuningPLC([In()] int dwDevice, [In()] short motor, [In()] short motor2, [In()] bool bCurrentLoop, [In()] bool bBypassJog, [In()] double MaxTravel, [In()] int time, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// The path is a BSTR; the result is reported through pbSuccess.
        /// </summary>
        [DispId(186)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void MagEstimation([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string filePath, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This has the same shape as MagEstimation.
        /// </summary>
        [DispId(187)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SlopeEstimation([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string filePath, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// mask is one 32-bit int, so up to 32 flags can be set; bEnable is a VARIANT_BOOL.
        /// </summary>
        [DispId(188)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCurrentGather([In()] int dwDevice, [In()] int mask, [In()] bool bEnable, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This has the same signature as DownloadOpenLoopTest, with its own DispId 189.
        /// </summary>
        [DispId(189)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DownloadOpenLoopTestForPMAC1([In()] int dwDevice, [In()] short motor, [In()] short magnitude, [In()] short time, [In()] short reps, [In()] bool bGatherCurrents, [In()] bool bMacro, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// The two outs lack [Out] attributes but marshal as output through C# out.
        /// </summary>
        [DispId(190)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetMacroNodes([In()] int dwDevice, out int pNumMacroStations, out int pNumActiveNodes);
        
        /// <summary>
        /// modeNum is an int forwarded unchanged. The three outputs are not accompanied by a
        /// success flag.
        /// </summary>
        [DispId(191)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMacroNodeInfo([In()] int dwDevice, [In()] int modeNum, out bool pbEnabled, out bool pbIsIONode, out int pID);
        
        /// <summary>
        /// The value is sent as a BSTR string rather than a number.
        /// </summary>
        [DispId(192)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetMacroIVariableString([In()] int dwDevice, [In()] int node, [In()] int num, [In()] [MarshalAs(UnmanagedType.BStr)] string bsMIVarValue, out bool pbSuccess);
        
        /// <summary>
        /// bsDefault goes in as a BSTR and pbsVal comes back as a BSTR.
        /// </summary>
        [DispId(193)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetMacroIVariableString([In()] int dwDevice, [In()] int node, [In()] int num, [In()] [MarshalAs(UnmanagedType.BStr)] string bsDefault, [Out()] [MarshalAs(UnmanagedType.BStr)] out string pbsVal);
        
        /// <summary>
        /// The current setting comes back through pbON.
        /// </summary>
        [DispId(194)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetCommandLogging([In()] int dwDevice, out bool pbON);
        
        /// <summary>
        /// bOn and bsFilePath go in together; the outcome is reported through pbSuccess.
        /// </summary>
        [DispId(195)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetCommandLogging([In()] int dwDevice, [In()] bool bOn, [In()] [MarshalAs(UnmanagedType.BStr)] string bsFilePath, out bool pbSuccess);
        
        /// <summary>
        /// The result is one int per device.
        /// </summary>
        [DispId(196)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetEnumeration([In()] int dwDevice, out int pVal);
        
        /// <summary>
        /// ctrlCh is a short; pVariant is replaced by the server's VARIANT.
        /// </summary>
        [DispId(197)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetControlValues([In()] int dwDevice, [In()] short ctrlCh, [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object pVariant, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// outFile, iniFile and userID are three BSTRs. The four bool flags match Download's four.
        /// </summary>
        [DispId(198)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void MultiDownload([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string outFile, [In()] [MarshalAs(UnmanagedType.BStr)] string iniFile, [In()] [MarshalAs(UnmanagedType.BStr)] string userID, [In()] bool bMacro, [In()] bool bMap, [In()] bool bLog, [In()] bool bDnld, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This has the same string triple as RemoveDownloadFile. The wrapper does not check
        /// whether dlFile is already listed.
        /// </summary>
        [DispId(199)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AddDownloadFile([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string iniFile, [In()] [MarshalAs(UnmanagedType.BStr)] string userID, [In()] [MarshalAs(UnmanagedType.BStr)] string dlFile, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This mirrors AddDownloadFile's signature.
        /// </summary>
        [DispId(200)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void RemoveDownloadFile([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string iniFile, [In()] [MarshalAs(UnmanagedType.BStr)] string userID, [In()] [MarshalAs(UnmanagedType.BStr)] string dlFile, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// fileNumber is an int, and there is no output.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void RenumberFiles([In()] int dwDevice, [In()] int fileNumber, [In()] [MarshalAs(UnmanagedType.BStr)] string iniFile);
        
        /// <summary>
        /// This is the string form of the GetVariable* readers, with ch as a short.
        /// </summary>
        [DispId(202)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetVariableStr([In()] int dwDevice, [In()] short ch, [In()] int num, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pVal, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This returns every entry for handle h in one VARIANT round trip, where DPRVarBufRead
        /// needs one call per entry.
        /// </summary>
        [DispId(203)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DPRVarBufReadAll([In()] int dwDevice, [In()] int h, [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object pVal, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// pVal is an in/out VARIANT. UltraLightAnalyzeStruct returns the same kind of count
        /// through a typed struct instead.
        /// </summary>
        [DispId(204)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UltraLightAnalyze([In()] int dwDevice, [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object pVal, out int pActiveNodes);
        
        /// <summary>
        /// The VARIANT form; GetPlcStatusStruct returns the data in a typed
        /// DEVTOTAL_PLC_STATUS_STRUCT.
        /// </summary>
        [DispId(205)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetPlcStatusStructure([In()] int dwDevice, [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object pVal, out int pPrograms);
        
        /// <summary>
        /// This takes no device number. hexStr is a BSTR and bit a short, and the result is a bool
        /// in pVal.
        /// </summary>
        [DispId(206)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetBitValue([In()] [MarshalAs(UnmanagedType.BStr)] string hexStr, [In()] short bit, out bool pVal);
        
        /// <summary>
        /// This takes no device number; the count returns as an int.
        /// </summary>
        [DispId(207)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetNumDeviceKeys(out int pVal);
        
        /// <summary>
        /// address is an int; the value returns as a double with pbSuccess.
        /// </summary>
        [DispId(208)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DPRGetLongDouble([In()] int dwDevice, [In()] int address, out double pVal, out bool pbSuccess);
        
        /// <summary>
        /// This has the same shape as DPRGetLongDouble.
        /// </summary>
        [DispId(209)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DPRGetFixedDouble([In()] int dwDevice, [In()] int address, out double pVal, out bool pbSuccess);
        
        /// <summary>
        /// The result is a signed 16-bit short.
        /// </summary>
        [DispId(210)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRGetShort([In()] int dwDevice, [In()] int address, out short pVal, out bool pbSuccess);
        
        /// <summary>
        /// newVal is a 16-bit short.
        /// </summary>
        [DispId(211)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRSetShort([In()] int dwDevice, [In()] int address, [In()] short newVal, out bool pbSuccess);
        
        /// <summary>
        /// This has two bool outputs: pVal is the bit's value and pbSuccess the call's outcome.
        /// Check pbSuccess before reading pVal.
        /// </summary>
        [DispId(212)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRDWordBitSet([In()] int dwDevice, [In()] int offset, [In()] int bit, out bool pVal, out bool pbSuccess);
        
        /// <summary>
        /// This has the same offset and bit inputs as DPRSetDWordBit.
        /// </summary>
        [DispId(213)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRResetDWordBit([In()] int dwDevice, [In()] int offset, [In()] int bit, out bool pbSuccess);
        
        /// <summary>
        /// bit is an int forwarded unchecked.
        /// </summary>
        [DispId(214)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRSetDWordBit([In()] int dwDevice, [In()] int offset, [In()] int bit, out bool pbSuccess);
        
        /// <summary>
        /// The firmware type returns as its underlying integer cast to the enum.
        /// </summary>
        [DispId(215)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetFirmwareType([In()] int dwDevice, out DEVPMACFIRMWARETYPE pVal);
        
        /// <summary>
        /// bAddLF is a VARIANT_BOOL flag sent alongside the question. pstatus returns an int rather
        /// than a bool.
        /// </summary>
        [DispId(216)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetResponseEx([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string question, [In()] bool bAddLF, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pAnswer, out int pstatus);
        
        /// <summary>
        /// vData is a single by-value VARIANT, unlike DPRVarBufWrite's three. pWritten is again the
        /// only result.
        /// </summary>
        [DispId(217)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DPRVarBufWriteEx([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.Struct)] object vData, out int pWritten);
        
        /// <summary>
        /// mask is a 32-bit int. For example, 0xFF covers the low 8 bits, and the read value comes
        /// back in pVal.
        /// </summary>
        [DispId(218)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRGetDWordMask([In()] int dwDevice, [In()] int offset, [In()] int mask, out int pVal);
        
        /// <summary>
        /// Val is the value written under mask. There is no output.
        /// </summary>
        [DispId(219)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRSetDWordMask([In()] int dwDevice, [In()] int offset, [In()] int mask, [In()] int Val);
        
        /// <summary>
        /// bufnum is an int; there is no output.
        /// </summary>
        [DispId(221)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRRotBufRemove([In()] int dwDevice, [In()] int bufnum);
        
        /// <summary>
        /// The result is reported through pbSuccess.
        /// </summary>
        [DispId(222)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRRotBufInit([In()] int dwDevice, out bool pbSuccess);
        
        /// <summary>
        /// This has the same inputs as DPRRotBufRemove.
        /// </summary>
        [DispId(223)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRRotBufClr([In()] int dwDevice, [In()] int bufnum);
        
        /// <summary>
        /// on is a VARIANT_BOOL.
        /// </summary>
        [DispId(224)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRSetRotBuf([In()] int dwDevice, [In()] bool on);
        
        /// <summary>
        /// bSendRemaining is a VARIANT_BOOL sent with the string and buffer number. pstatus returns
        /// an int code.
        /// </summary>
        [DispId(225)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRAsciiStrToRotEx([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string inpstr, [In()] int bufnum, [In()] bool bSendRemaining, out int pstatus);
        
        /// <summary>
        /// This has the same inputs as DPRAsciiStrToRotEx but without bSendRemaining.
        /// </summary>
        [DispId(226)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DPRAsciiStrToRot([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string inpstr, [In()] int bufnum, out int pstatus);
        
        /// <summary>
        /// The result returns as an enum per coordinate.
        /// </summary>
        [DispId(227)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetProgramMode([In()] int dwDevice, [In()] int dwCoord, out DEVPROGRAMMODE pVal);
        
        /// <summary>
        /// The result returns as an enum per coordinate.
        /// </summary>
        [DispId(228)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetProgramMotionMode([In()] int dwDevice, [In()] int dwCoord, out DEVMOTIONMODE pVal);
        
        /// <summary>
        /// location and enumeration go in, and a device number comes out with no success flag.
        /// </summary>
        [DispId(230)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void MapDeviceNumToEnum([In()] int location, [In()] int enumeration, out int pDeviceNumber);
        
        /// <summary>
        /// This is the inverse shape of MapDeviceNumToEnum, with no success flag.
        /// </summary>
        [DispId(231)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void MapLocAndEnumFromDeviceNum([In()] int dwDevice, out int pLocation, out int pEnumeration);
        
        /// <summary>
        /// pMode is a bool returned alongside the double rate.
        /// </summary>
        [DispId(232)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetFeedRateAndMode([In()] int dwDevice, [In()] int dwCoord, out double pRate, out bool pMode);
        
        /// <summary>
        /// DEVMOTION returns as its underlying integer.
        /// </summary>
        [DispId(233)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetMotorMotionMode([In()] int dwDevice, [In()] int dwMotor, out DEVMOTION pVal);
        
        /// <summary>
        /// bStr is sent as a BSTR; the outcome is reported through pbSuccess.
        /// </summary>
        [DispId(234)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void CommandLog([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string bStr, out bool pbSuccess);
        
        /// <summary>
        /// bytes is an int length, and pVal is an in/out VARIANT replaced by the server. The
        /// wrapper does not compare bytes with the size of what comes back.
        /// </summary>
        [DispId(235)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRGetMem([In()] int dwDevice, [In()] int offset, [In()] int bytes, [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object pVal, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// Val is passed by value as a VARIANT, so the caller's object is not updated. bytes is
        /// forwarded unchecked.
        /// </summary>
        [DispId(236)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRSetMem([In()] int dwDevice, [In()] int offset, [In()] int bytes, [In()] [MarshalAs(UnmanagedType.Struct)] object Val, [Out()] out bool pbSuccess);
        
        /// <summary>
        /// This has the same signature as GetResponseEx but a separate DispId (237).
        /// </summary>
        [DispId(237)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetResponseProgress([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string question, [In()] bool bAddLF, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pAnswer, out int pstatus);
        
        /// <summary>
        /// This takes only the device number and returns nothing.
        /// </summary>
        [DispId(238)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Abort([In()] int dwDevice);
        
        /// <summary>
        /// The getter and setter share DispId 239 as a bool property per device.
        /// </summary>
        [DispId(239)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern bool get_InterruptsEnabled([In()] int dwDevice);
        
        /// <summary>
        /// pVal is the new value written.
        /// </summary>
        [DispId(239)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_InterruptsEnabled([In()] int dwDevice, [In()] bool pVal);
        
        /// <summary>
        /// This is an int mask property sharing DispId 240 with its setter.
        /// </summary>
        [DispId(240)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_InterruptMask([In()] int dwDevice);
        
        /// <summary>
        /// The 32-bit mask is forwarded unchanged.
        /// </summary>
        [DispId(240)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_InterruptMask([In()] int dwDevice, [In()] int pVal);
        
        /// <summary>
        /// The parameter named question is sent as a BSTR; pstatus returns an int.
        /// </summary>
        [DispId(241)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PmacSave([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string question, out int pstatus);
        
        /// <summary>
        /// bAsciiRingComm is a VARIANT_BOOL sent with the string.
        /// </summary>
        [DispId(242)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PmacReset([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string question, [In()] bool bAsciiRingComm, out int pstatus);
        
        /// <summary>
        /// The status out parameter is named pStatuss and is an int.
        /// </summary>
        [DispId(244)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PhaseMotor([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string question, out int pStatuss);
        
        /// <summary>
        /// This returns both the answer string and an int pstatus.
        /// </summary>
        [DispId(245)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetControlResponseEx([In()] int dwDevice, [In()] short question, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pAnswer, out int pstatus);
        
        /// <summary>
        /// This is a bool property per device with DispId 246.
        /// </summary>
        [DispId(246)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern bool get_USMonitoringEnabled([In()] int dwDevice);
        
        /// <summary>
        /// The setter shares DispId 246 with the getter.
        /// </summary>
        [DispId(246)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_USMonitoringEnabled([In()] int dwDevice, [In()] bool pVal);
        
        /// <summary>
        /// This is an int property per device with DispId 247.
        /// </summary>
        [DispId(247)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_USMonitoringPeriod([In()] int dwDevice);
        
        /// <summary>
        /// The new int is forwarded unchanged.
        /// </summary>
        [DispId(247)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_USMonitoringPeriod([In()] int dwDevice, [In()] int pVal);
        
        /// <summary>
        /// The result is reported through pbSuccess. get_DPRTesting and AbortTest take the same
        /// device number.
        /// </summary>
        [DispId(248)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRTest([In()] int dwDevice, out bool pbSuccess);

        /// <summary>
        /// There is no output.
        /// </summary>
        [DispId(249)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AbortTest([In()] int dwDevice);
        
        /// <summary>
        /// pStruct is ref, so the whole DEVFGMOTOR is copied to native memory before the call and
        /// back afterwards. pServo returns an int. The Turbo variant below differs only in struct
        /// type.
        /// </summary>
        [DispId(250)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DPRGetMotorRpt([In()] int dwDevice, [In()] int motor, [In()] [Out()] ref DEVFGMOTOR pStruct, out int pServo, out bool pbSuccess);
        
        /// <summary>
        /// This has the same call shape as DPRGetMotorRpt, with DEVFGMOTORTURBO.
        /// </summary>
        [DispId(251)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DPRGetMotorRptTurbo([In()] int dwDevice, [In()] int motor, [In()] [Out()] ref DEVFGMOTORTURBO pStruct, out int pServo, out bool pbSuccess);
        
        /// <summary>
        /// coord indexes the report; DEVBGCOORD is copied in and out.
        /// </summary>
        [DispId(252)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DPRGetCoordRpt([In()] int dwDevice, [In()] int coord, [In()] [Out()] ref DEVBGCOORD pStruct, out int pServo, out bool pbSuccess);
        
        /// <summary>
        /// This has the same shape as DPRGetCoordRpt, with DEVBGCOORDTURBO.
        /// </summary>
        [DispId(253)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DPRGetCoordRptTurbo([In()] int dwDevice, [In()] int coord, [In()] [Out()] ref DEVBGCOORDTURBO pStruct, out int pServo, out bool pbSuccess);
        
        /// <summary>
        /// The getter and setter share DispId 254 as a bool per device.
        /// </summary>
        [DispId(254)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_DPRMotorRptEnabled([In()] int dwDevice);
        
        /// <summary>
        /// pVal is the new setting.
        /// </summary>
        [DispId(254)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void set_DPRMotorRptEnabled([In()] int dwDevice, [In()] bool pVal);
        
        /// <summary>
        /// This is an int mask per device with DispId 255.
        /// </summary>
        [DispId(255)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern int get_DPRMotorRptMask([In()] int dwDevice);
        
        /// <summary>
        /// The 32-bit mask is forwarded unchanged.
        /// </summary>
        [DispId(255)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void set_DPRMotorRptMask([In()] int dwDevice, [In()] int pVal);
        
        /// <summary>
        /// This is an int per device with DispId 256.
        /// </summary>
        [DispId(256)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern int get_DPRMotorRptMSec([In()] int dwDevice);
        
        /// <summary>
        /// The new int is forwarded unchanged.
        /// </summary>
        [DispId(256)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void set_DPRMotorRptMSec([In()] int dwDevice, [In()] int pVal);
        
        /// <summary>
        /// This is a bool per device with DispId 257.
        /// </summary>
        [DispId(257)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool get_DPRCoordRptEnabled([In()] int dwDevice);
        
        /// <summary>
        /// pVal is the new setting.
        /// </summary>
        [DispId(257)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void set_DPRCoordRptEnabled([In()] int dwDevice, [In()] bool pVal);
        
        /// <summary>
        /// This is an int per device with DispId 258.
        /// </summary>
        [DispId(258)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern int get_DPRCoordRptMSec([In()] int dwDevice);
        
        /// <summary>
        /// The new int is forwarded unchanged.
        /// </summary>
        [DispId(258)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void set_DPRCoordRptMSec([In()] int dwDevice, [In()] int pVal);
        
        /// <summary>
        /// This is an int per device with DispId 259.
        /// </summary>
        [DispId(259)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern int get_DPRCoordRptMax([In()] int dwDevice);
        
        /// <summary>
        /// The new int is forwarded unchanged.
        /// </summary>
        [DispId(259)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void set_DPRCoordRptMax([In()] int dwDevice, [In()] int pVal);
        
        /// <summary>
        /// DEVULTRALIGHT_INFO is copied in and back by ref; the count returns through pActiveNodes.
        /// </summary>
        [DispId(260)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UltraLightAnalyzeStruct([In()] int dwDevice, [In()] [Out()] ref DEVULTRALIGHT_INFO pStruct, out int pActiveNodes);
        
        /// <summary>
        /// DEVTOTAL_PLC_STATUS_STRUCT is copied in and back; pPrograms returns an int.
        /// </summary>
        [DispId(261)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPlcStatusStruct([In()] int dwDevice, [In()] [Out()] ref DEVTOTAL_PLC_STATUS_STRUCT pStruct, out int pPrograms);
        
        /// <summary>
        /// This carries no SpecialName, so C# sees it as an ordinary method called with the device
        /// number that returns the bool directly.
        /// </summary>
        [DispId(262)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_DPRTesting([In()] int dwDevice);
        
        /// <summary>
        /// This has the same signature as GetResponseEx under its own DispId (263).
        /// </summary>
        [DispId(263)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RawGetResponseEx([In()] int dwDevice, [In()] [MarshalAs(UnmanagedType.BStr)] string question, [In()] bool bAddLF, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pAnswer, out int pstatus);
        
        /// <summary>
        /// This has the same signature as GetControlResponseEx under its own DispId (264).
        /// </summary>
        [DispId(264)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RawGetControlResponseEx([In()] int dwDevice, [In()] short question, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pAnswer, out int pstatus);
        
        /// <summary>
        /// command is a single byte, 0 to 255. counters is a plain out, so the caller's value is
        /// not sent and is replaced by the server's VARIANT.
        /// </summary>
        [DispId(265)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ModBusCommand([In()] int dwDevice, [In()] byte command, [Out()] [MarshalAs(UnmanagedType.Struct)] out object counters, out bool pbSuccess);
        
        /// <summary>
        /// This takes the same byte command; the answer comes back through pbSuccess.
        /// </summary>
        [DispId(266)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ModbusAvailable([In()] int dwDevice, [In()] byte command, out bool pbSuccess);
        
        /// <summary>
        /// dwDevice is a uint here, unlike every other member's int. Callers holding an int device
        /// number must convert it.
        /// </summary>
        [DispId(267)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRSetupBuffers([In()] uint dwDevice, out bool pbSuccess);
        
        /// <summary>
        /// on is an int here rather than a bool, so any 32-bit value is forwarded.
        /// </summary>
        [DispId(268)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DPRBackground([In()] int dwDevice, [In()] int on, [In()] int period, [In()] int coord, out bool pbSuccess);
        
        /// <summary>
        /// This is a read-only bool per device.
        /// </summary>
        [DispId(269)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern bool get_DataCollectionEnabled([In()] int dwDevice);
        
        /// <summary>
        /// This is a read-only int per device.
        /// </summary>
        [DispId(270)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_DataCollectionResolution([In()] int dwDevice);
        
        /// <summary>
        /// DEVMSTURBO is copied in and back. GetNTMotorStatusEx takes DEVMSNONTURBO with the same
        /// inputs.
        /// </summary>
        [DispId(271)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTurboMotorStatusEx([In()] int dwDevice, [In()] int lMotor, [In()] [Out()] ref DEVMSTURBO pstatus, out bool pbSuccess);
        
        /// <summary>
        /// This has the same inputs as GetTurboMotorStatusEx with the non-Turbo struct.
        /// </summary>
        [DispId(272)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNTMotorStatusEx([In()] int dwDevice, [In()] int lMotor, [In()] [Out()] ref DEVMSNONTURBO pstatus, out bool pbSuccess);
        
        /// <summary>
        /// DEVGSTURBO is copied in and back; it carries DispId 274.
        /// </summary>
        [DispId(274)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTurboGlobalStatusEx([In()] int dwDevice, [In()] [Out()] ref DEVGSTURBO pstatus, out bool pbSuccess);
        
        /// <summary>
        /// This takes DEVGSNONTURBO under DispId 273. It is declared after the Turbo member, but
        /// late binding matches by DispId, not by position.
        /// </summary>
        [DispId(273)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNTGlobalStatusEx([In()] int dwDevice, [In()] [Out()] ref DEVGSNONTURBO pstatus, out bool pbSuccess);
        
        /// <summary>
        /// DEVCSTURBO is copied in and back per coordinate.
        /// </summary>
        [DispId(275)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTurboCoordinateStatusEx([In()] int dwDevice, [In()] int dwCoord, [In()] [Out()] ref DEVCSTURBO pstatus, out bool pbSuccess);
        
        /// <summary>
        /// This is the non-Turbo counterpart, using DEVCSNONTURBO.
        /// </summary>
        [DispId(276)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNTCoordinateStatusEx([In()] int dwDevice, [In()] int dwCoord, [In()] [Out()] ref DEVCSNONTURBO pstatus, out bool pbSuccess);
        
        /// <summary>
        /// pvArray is marshaled as a SAFEARRAY of VT_RECORD elements typed DEVDATA, so the managed
        /// array's elements must be DEVDATA. Being ref, the array can be replaced by the server's.
        /// The result is reported through pbSuccess.
        /// </summary>
        [DispId(277)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DataGather([In()] int dwDevice, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(DEVDATA))] ref System.Array pvArray, out bool pbSuccess);
        
        /// <summary>
        /// DEVUPLOAD is passed by value, so changes made by the server are not seen. pData returns
        /// a BSTR-backed string and pstatus an int.
        /// </summary>
        [DispId(278)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Upload([In()] int dwDevice, [In()] DEVUPLOAD pUpload, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pData, out int pstatus);
    }
}
