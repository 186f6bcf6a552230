/*
 * Declares the managed view of a COM dual interface through which .NET code calls an
 * out-of-process or in-process device server. Every member is a bodiless InternalCall that the
 * runtime forwards to the COM object behind a runtime-callable wrapper obtained by casting that
 * object to this interface. Most calls name their target with a leading integer device number, so
 * one wrapper can address several devices, while helpers such as strtod24, GetBitValue or
 * ConvertWordToLong take no device at all. Results come back through out parameters, BSTR strings,
 * VARIANT objects and by-reference structs, many of them paired with an out success flag, and
 * get_/set_ methods that share one DispId form parameterized COM properties. The managed side
 * holds no state between calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PCOMMSERVERLib
{
    /// <summary>
    /// The GUID is the interface ID the runtime hands to QueryInterface when a COM object is cast
    /// to IPmacDevice; if the object does not answer for it, the cast throws InvalidCastException.
    /// As a dual interface it is called early-bound through the vtable, whose slots after the three
    /// IUnknown and four IDispatch entries follow this declaration order, not the DispId numbers:
    /// Open is slot 7, Close slot 8 and DataStart slot 9 although its DispId is 5. Reordering,
    /// inserting or deleting any member shifts every later slot, so calls would reach the wrong
    /// server method. DispIds matter only to late-bound IDispatch callers.
    /// </summary>
    [Guid("8A00B576-9C14-425B-8878-493C91D8DE5C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IPmacDevice
    {
        /// <summary>
        /// pbSuccess comes back as a COM VARIANT_BOOL, the default for bool in COM interop. No
        /// member here sets PreserveSig, so a failing HRESULT from the server is raised as a
        /// COMException before any out value is read; callers have to handle both the exception and
        /// a false flag.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Open([In] int dwDevice, out bool pbSuccess);

        /// <summary>
        /// Returns nothing and has no success flag, so an exception from a failing HRESULT is the
        /// only failure signal this call can give.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close([In] int dwDevice);

        /// <summary>
        /// resolution and period travel as plain 32-bit ints; nothing on the managed side checks
        /// their range before the server receives them.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DataStart([In] int dwDevice, [In] int resolution, [In] int period);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DataStop([In] int dwDevice);

        /// <summary>
        /// pvArray is marshaled as a VARIANT in both directions: the caller's object is converted
        /// into a VARIANT for the server, and on return the reference is overwritten with the
        /// managed form of whatever VARIANT the server leaves, which can be a different type from
        /// the one passed in. FHidden, here and on later members, only hides the method from
        /// type-library browsers; it stays fully callable.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DataCollect([In] int dwDevice, [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pvArray, out bool pbSuccess);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DPRBackGroundVar([In] int dwDevice, [In] bool bOn);

        /// <summary>
        /// The two flags give four combinations of query, each answered through the single out
        /// value pVal.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DPRAddressRange([In] int dwDevice, [In] bool bUpper, [In] bool bPC, out int pVal);

        /// <summary>
        /// The enum crosses as its underlying integer, so a value the server sends that matches no
        /// named DEVPMACTYPE member still arrives unchanged; a switch over it needs a default
        /// branch.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPmacType([In] int dwDevice, out DEVPMACTYPE pVal);

        /// <summary>
        /// Takes an index rather than the handle that DPRVarBufInit produces, so the two
        /// identifiers are not interchangeable at the type level even though both are ints.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DPRVarBufRemove([In] int dwDevice, [In] int index, out bool pbSuccess);

        /// <summary>
        /// h has the same int type as the pHandle that DPRVarBufInit returns; entryNum selects
        /// within it, and pVal is an in/out VARIANT, so the object passed in is sent to the server
        /// and replaced by the returned value.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRVarBufRead([In] int dwDevice, [In] int h, [In] int entryNum, [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pVal, out bool pbSuccess);

        /// <summary>
        /// On a successful HRESULT the marshaler writes every out parameter, so pVal always holds
        /// some float even when pbSuccess is false; check the flag before trusting the value.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRGetFloat([In] int dwDevice, [In] int offset, out float pVal, out bool pbSuccess);

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRGetLong([In] int dwDevice, [In] int offset, out int pVal, out bool pbSuccess);

        /// <summary>
        /// Both inputs are VARIANTs passed in only; a managed array placed in them is converted to
        /// a SAFEARRAY inside the VARIANT, and changes the server makes to it are not copied back.
        /// pHandle and pbSuccess are the only results.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRVarBufInit([In] int dwDevice, [MarshalAs(UnmanagedType.Struct)] [In] object vAddressArray, [MarshalAs(UnmanagedType.Struct)] [In] object vTypeArray, out int pHandle, out bool pbSuccess);

        /// <summary>
        /// Write counterpart of DPRGetFloat with the same offset parameter; the value goes in by
        /// value and only the flag comes back.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRSetFloat([In] int dwDevice, [In] int offset, [In] float newVal, out bool pbSuccess);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRSetLong([In] int dwDevice, [In] int offset, [In] int newVal, out bool pbSuccess);

        /// <summary>
        /// Three in-only VARIANTs carry data, addresses and types separately, and pWritten returns
        /// a count rather than a success flag, so a partial result is distinguishable from none.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRVarBufWrite([In] int dwDevice, [MarshalAs(UnmanagedType.Struct)] [In] object vData, [MarshalAs(UnmanagedType.Struct)] [In] object vAddresses, [MarshalAs(UnmanagedType.Struct)] [In] object vTypes, out int pWritten);

        /// <summary>
        /// Unlike every other integer input here, d is a 64-bit C# long, and no device number is
        /// passed; the call only combines d with scale and returns a double in pVal.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRFloat([In] long d, [In] double scale, out double pVal);

        /// <summary>
        /// The server allocates the BSTR; the marshaler copies it into a managed string and frees
        /// the native buffer, so callers have nothing to release.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRomVersion([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] out string pVal);

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRomDate([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] out string pVal);

        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPmacLocation([In] int dwDevice, out DEVLOCATIONTYPE pVal);

        /// <summary>
        /// The question goes out as a BSTR and the answer returns as a new BSTR; GetResponseEx,
        /// GetResponseProgress and RawGetResponseEx add a bAddLF switch and an integer status to
        /// the same shape.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetResponse([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string question, [MarshalAs(UnmanagedType.BStr)] out string pAnswer);

        /// <summary>
        /// Takes hWindow as a 32-bit int and produces a device number instead of consuming one, so
        /// it can run before any device number is known.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SelectDevice([In] int hWindow, out int pDeviceNumber, out bool pbSuccess);

        /// <summary>
        /// A bool return here maps to the [out, retval] parameter of the COM method; a failing
        /// HRESULT throws instead of returning false.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_DPRAvailable([In] int dwDevice);

        /// <summary>
        /// Has its own DispId 29 and vtable slot, distinct from the DoChecksums property pair under
        /// DispId 37, although both take a device and a bool.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetChecksums([In] int dwDevice, [In] bool bActive);

        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetControlResponse([In] int dwDevice, [In] short question, [MarshalAs(UnmanagedType.BStr)] out string pAnswer);

        /// <summary>
        /// Returns the int directly as retval; GetLastCommErrorStr under DispId 32 is a separate
        /// member that returns a BSTR instead.
        /// </summary>
        [DispId(31)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_LastCommError([In] int dwDevice);

        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetLastCommErrorStr([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] out string pVal);

        /// <summary>
        /// Node, variable number and def all go in as 32-bit ints; def has the same type as the
        /// result pVal.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetMacroIVariableLong([In] int dwDevice, [In] int node, [In] int num, [In] int def, out int pVal);

        /// <summary>
        /// get_DoChecksums and set_DoChecksums share DispId 37, so to COM they are the read and
        /// write halves of one property indexed by dwDevice; C# interfaces cannot declare such a
        /// parameterized property under its own name, hence the two methods. Each still fills its
        /// own vtable slot.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_DoChecksums([In] int dwDevice);

        /// <summary>
        /// By the COM property-put convention the new value comes last, after the index argument
        /// dwDevice.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_DoChecksums([In] int dwDevice, [In] bool pVal);

        /// <summary>
        /// def shares the type of pVal in each of these Get variants: int for the Long pair, double
        /// for the Double pair.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetIVariableLong([In] int dwDevice, [In] int num, [In] int def, out int pVal);

        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetIVariableDouble([In] int dwDevice, [In] int num, [In] double def, out double pVal);

        /// <summary>
        /// The Set variants take the new value by value and return no flag, so only an exception
        /// reports failure.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetIVariableLong([In] int dwDevice, [In] int num, [In] int newVal);

        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetIVariableDouble([In] int dwDevice, [In] int num, [In] double newVal);

        /// <summary>
        /// Unlike the get_/set_ pairs, reading and writing the DEVASCIIMODE value use two methods
        /// with separate DispIds 42 and 43, so late-bound callers see two methods rather than one
        /// property.
        /// </summary>
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetAsciiComm([In] int dwDevice, out DEVASCIIMODE pVal);

        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetAsciiComm([In] int dwDevice, [In] DEVASCIIMODE newVal);

        /// <summary>
        /// ch is a 16-bit short, so an int argument must be cast, and values outside -32768 to
        /// 32767 are truncated by that cast before the call.
        /// </summary>
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetVariableLong([In] int dwDevice, [In] short ch, [In] int num, [In] int def, out int pVal, out bool pbSuccess);

        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetVariableDouble([In] int dwDevice, [In] short ch, [In] int num, [In] double def, out double pVal, out bool pbSuccess);

        /// <summary>
        /// The Set variants for these variables return a pbSuccess flag, unlike SetIVariableLong
        /// and SetIVariableDouble above, which return none.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetVariableLong([In] int dwDevice, [In] short ch, [In] int num, [In] int newVal, out bool pbSuccess);

        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetVariableDouble([In] int dwDevice, [In] short ch, [In] int num, [In] double newVal, out bool pbSuccess);

        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_InBootStrapMode([In] int dwDevice);

        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_MotionBufferOpen([In] int dwDevice);

        [DispId(50)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_RotaryBufferOpen([In] int dwDevice);

        /// <summary>
        /// Another hidden retval getter; it is indexed only by device.
        /// </summary>
        [DispId(51)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTurbo([In] int dwDevice);

        /// <summary>
        /// Takes no device number, only a firmware string, so whatever it acts on is not chosen per
        /// device by this signature.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void RestoreLinkList([MarshalAs(UnmanagedType.BStr)] [In] string firmwareVersion, out bool pbSuccess);

        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void BackupLinkList([In] int dwDevice, out bool pbSuccess);

        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCriticalIVars([In] int dwDevice, out bool pbSuccess);

        /// <summary>
        /// Returns location and enumeration as two ints; MapLocAndEnumFromDeviceNum under DispId
        /// 231 produces the same pair without a success flag, and MapDeviceNumToEnum goes the other
        /// way.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetLocAndEnum([In] int dwDevice, out int pLoc, out int pEnum, out bool pbSuccess);

        /// <summary>
        /// bPlc switches between two program kinds, and num picks one; the two results are a pair
        /// of 32-bit addresses.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetProgramInfo([In] int dwDevice, [In] bool bPlc, [In] int num, out int pSAdr, out int pFAdr);

        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DownloadFile([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string filePath);

        [DispId(60)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AbortDownload([In] int dwDevice);

        [DispId(61)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DownloadFirmwareFile([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string filePath, out bool pbSuccess);

        /// <summary>
        /// Four bool switches sit side by side after the path, so swapping two of them still
        /// compiles; C# named arguments at call sites guard against that.
        /// </summary>
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Download([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string filePath, [In] bool bMacro, [In] bool bMap, [In] bool bLog, [In] bool bDnld, out bool pbSuccess);

        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_Downloading([In] int dwDevice);

        [DispId(65)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CompilePLCC([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string inFilePath, [MarshalAs(UnmanagedType.BStr)] [In] string outFilePath, out bool pbSuccess);

        /// <summary>
        /// pstatus is an int status rather than a bool, so callers compare values instead of
        /// testing a flag.
        /// </summary>
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SendCommand([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string cmd, out int pstatus);

        /// <summary>
        /// Three ints come back at once, in the order given.
        /// </summary>
        [DispId(68)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPlcStatus([In] int dwDevice, out int pNumPlc, out int pNumPlcc, out int pI5);

        /// <summary>
        /// GetNextPlcc has exactly the same out list, so a caller can read both into one set of
        /// locals; the Plc pair below differs only by lacking pbLoaded.
        /// </summary>
        [DispId(69)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFirstPlcc([In] int dwDevice, out bool pbLoaded, out bool pbEnabled, out int pStartAdr, out int pLastAdr, out int pSize, out bool pbMore);

        [DispId(70)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNextPlcc([In] int dwDevice, out bool pbLoaded, out bool pbEnabled, out int pStartAdr, out int pLastAdr, out int pSize, out bool pbMore);

        [DispId(71)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFirstPlc([In] int dwDevice, out bool pbEnabled, out int pStartAdr, out int pLastAdr, out int pSize, out bool pbMore);

        [DispId(72)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNextPlc([In] int dwDevice, out bool pbEnabled, out int pStartAdr, out int pLastAdr, out int pSize, out bool pbMore);

        [DispId(73)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsAnyPlcRunning([In] int dwDevice);

        /// <summary>
        /// Returns two 32-bit status words; GetTurboGlobalStatusEx and GetNTGlobalStatusEx return
        /// the same kind of information as filled structs instead.
        /// </summary>
        [DispId(74)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetGlobalStatus([In] int dwDevice, out int pStatusX, out int pStatusY, out bool pbSuccess);

        /// <summary>
        /// Same two-word shape as GetGlobalStatus, indexed additionally by coordinate number, and
        /// GetMotorStatus by motor number.
        /// </summary>
        [DispId(75)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCoordStatus([In] int dwDevice, [In] int dwCoord, out int pStatusX, out int pStatusY, out bool pbSuccess);

        [DispId(76)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMotorStatus([In] int dwDevice, [In] int lMotor, out int pStatusX, out int pStatusY, out bool pbSuccess);

        [DispId(77)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_SysServoError([In] int dwDevice);

        [DispId(78)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_SysReEntryError([In] int dwDevice);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        bool get_SysMemChecksumError([In] int dwDevice);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(80)]
        bool get_SysPromChecksumError([In] int dwDevice);

        /// <summary>
        /// From here the Sys getters take a coordinate number as a second index besides the device.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(81)]
        bool get_SysInposition([In] int dwDevice, [In] int dwCoord);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        bool get_SysWarnFError([In] int dwDevice, [In] int dwCoord);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(83)]
        bool get_SysFatalFError([In] int dwDevice, [In] int dwCoord);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        bool get_SysRuntimeError([In] int dwDevice, [In] int dwCoord);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(85)]
        bool get_SysCircleRadError([In] int dwDevice, [In] int dwCoord);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(86)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_SysAmpFaultError([In] int dwDevice, [In] int dwCoord);

        /// <summary>
        /// All the position getters from here to GetBiasPos share the shape device, motor, scale,
        /// out double, so swapping one for another compiles silently.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        void GetCommandedPos([In] int dwDevice, [In] int mtr, [In] double scale, out double pVal);

        [DispId(88)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPosition([In] int dwDevice, [In] int mtr, [In] double scale, out double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        void GetNetActualPosition([In] int dwDevice, [In] int mtr, [In] double scale, out double pVal);

        [DispId(90)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFollowError([In] int dwDevice, [In] int mtr, [In] double scale, out double pVal);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(91)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetVelocity([In] int dwDevice, [In] int mtr, [In] double scale, out double pVal);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(92)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMasterPos([In] int dwDevice, [In] int mtr, [In] double scale, out double pVal);

        [DispId(93)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCompensationPos([In] int dwDevice, [In] int mtr, [In] double scale, out double pVal);

        [DispId(94)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetTargetPos([In] int dwDevice, [In] int mtr, [In] double scale, out double pVal);

        [DispId(95)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBiasPos([In] int dwDevice, [In] int mtr, [In] double scale, out double pVal);

        /// <summary>
        /// Returns an int position for one coordinate number, with no success flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        void GetProgExecPoint([In] int dwDevice, [In] int dwCoord, out int pVal);

        [DispId(97)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRotBufFull([In] int dwDevice, [In] int dwCoord, out bool pVal);

        [DispId(98)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_ProgramRunning([In] int dwDevice, [In] int dwCoord);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(99)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_ProgramStepping([In] int dwDevice, [In] int dwCoord);

        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        bool get_ProgramContMotion([In] int dwDevice, [In] int dwCoord);

        [DispId(101)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_ProgramContRequest([In] int dwDevice, [In] int dwCoord);

        /// <summary>
        /// Unlike its bool neighbours this getter returns an int.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_ProgramRemaining([In] int dwDevice, [In] int dwCoord);

        /// <summary>
        /// get_MotionBufferOpen (DispId 49), get_MotionBufOpen (103) and get_BufferOpen (127) are
        /// three distinct members with their own slots, despite similar names.
        /// </summary>
        [DispId(103)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_MotionBufOpen([In] int dwDevice);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_ProgramFeedMode([In] int dwDevice, [In] int dwCoord);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(106)]
        bool get_MotorAmpEnabled([In] int dwDevice, [In] int mtr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        bool get_MotorWarnFError([In] int dwDevice, [In] int mtr);

        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        bool get_MotorFatalFError([In] int dwDevice, [In] int mtr);

        [DispId(109)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_MotorAmpFault([In] int dwDevice, [In] int mtr);

        /// <summary>
        /// get_MotorOnPositionLimit (DispId 110) and get_MotorOnPosLimit (121) are likewise
        /// separate members that bind to different server methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(110)]
        bool get_MotorOnPositionLimit([In] int dwDevice, [In] int mtr);

        [DispId(111)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_MotorHomeComplete([In] int dwDevice, [In] int mtr);

        [DispId(112)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_MotorInPosition([In] int dwDevice, [In] int mtr);

        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int get_TimRemInMove([In] int dwDevice, [In] int dwCoord);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_TimeRemInTATS([In] int dwDevice, [In] int dwCoord);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_MotorDataBlockError([In] int dwDevice, [In] int mtr);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        bool get_MotorPhased([In] int dwDevice, [In] int mtr);

        [DispId(117)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        bool get_MotorEnabled([In] int dwDevice, [In] int mtr);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(118)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_MotorHandwheelEnabled([In] int dwDevice, [In] int mtr);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        bool get_MotorOpenLoop([In] int dwDevice, [In] int mtr);

        [DispId(120)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_MotorOnNegLimit([In] int dwDevice, [In] int mtr);

        [DispId(121)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_MotorOnPosLimit([In] int dwDevice, [In] int mtr);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(122)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetJogReturn([In] int dwDevice, [In] int mtr);

        /// <summary>
        /// Returns an int per motor; GetWhyMotorNotMovingStr takes an int and no device, and the CS
        /// pair below follows the same split.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        void GetWhyMotorNotMoving([In] int dwDevice, [In] int motor, out int pVal);

        /// <summary>
        /// pVal is a BSTR passed by reference in both directions: the caller's string is sent to
        /// the server and the reference is replaced with the server's string on return, so any
        /// prior value is lost.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(124)]
        void GetWhyMotorNotMovingStr([In] int err, [MarshalAs(UnmanagedType.BStr)] [Out] [In] ref string pVal);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(125)]
        void GetWhyCSNotMoving([In] int dwDevice, [In] int cs, out int pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetWhyCSNotMovingStr([In] int err, [MarshalAs(UnmanagedType.BStr)] [Out] [In] ref string pVal);

        [DispId(127)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_BufferOpen([In] int dwDevice);

        /// <summary>
        /// GatherPeriod, GatherEnabled, GatherMode and GatherSampleTime are property pairs under
        /// DispIds 128 to 131, each getter immediately followed by its setter.
        /// </summary>
        [DispId(128)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_GatherPeriod([In] int dwDevice);

        [DispId(128)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_GatherPeriod([In] int dwDevice, [In] int pVal);

        /// <summary>
        /// Indexed by two arguments, device and num, so the setter's value comes third, after both
        /// indexes.
        /// </summary>
        [DispId(129)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_GatherEnabled([In] int dwDevice, [In] int num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(129)]
        void set_GatherEnabled([In] int dwDevice, [In] int num, [In] bool pVal);

        /// <summary>
        /// The DEVGATMODE value crosses as its underlying integer; unnamed values pass through
        /// unchanged in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        DEVGATMODE get_GatherMode([In] int dwDevice);

        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_GatherMode([In] int dwDevice, [In] DEVGATMODE pVal);

        [DispId(131)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_GatherSampleTime([In] int dwDevice);

        [DispId(131)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_GatherSampleTime([In] int dwDevice, [In] double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(132)]
        void GetNumGatherSources([In] int dwDevice, out int pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        void GetNumGatherSamples([In] int dwDevice, out int pVal);

        /// <summary>
        /// str goes out as a BSTR together with an enable flag, and the outcome comes back in
        /// pbSuccess; GetGather reads the string for the same num back through an in/out BSTR.
        /// </summary>
        [DispId(134)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetGather([In] int dwDevice, [In] int num, [MarshalAs(UnmanagedType.BStr)] [In] string str, [In] bool bEnable, out bool pbSuccess);

        /// <summary>
        /// Each mask is a 32-bit signed int, so a mask with bit 31 set has to be written as a
        /// negative value or as unchecked((int)0x80000000) at the call site.
        /// </summary>
        [DispId(135)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetQuickGather([In] int dwDevice, [In] int lComMask, [In] int lEncMask, [In] int lDacMask, [In] int lCurMask, [In] bool bEnable, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(136)]
        void SetQuickGatherWithDirectCurrent([In] int dwDevice, [In] int lComMask, [In] int lEncMask, [In] int lDacMask, [In] int lCurMask, [In] bool bEnable, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(137)]
        void GetGather([In] int dwDevice, [In] int num, [MarshalAs(UnmanagedType.BStr)] [Out] [In] ref string pStr, out bool pbSuccess);

        [DispId(138)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearGather([In] int dwDevice);

        /// <summary>
        /// size is an int and msec a double, so a sample time in milliseconds may be fractional
        /// here, unlike the int period of InitPlotGather.
        /// </summary>
        [DispId(139)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitGather([In] int dwDevice, [In] int size, [In] double msec, out bool pbSuccess);

        [DispId(140)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearGatherData([In] int dwDevice);

        /// <summary>
        /// pSources and pSamples are plain ints; nothing on the managed side checks the sourceNum
        /// and sampleNum later passed to GetGatherSamples and GetGatherPoint against them.
        /// </summary>
        [DispId(141)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CollectGatherData([In] int dwDevice, out int pSources, out int pSamples, out bool pbSuccess);

        /// <summary>
        /// The whole set for one source returns in a single in/out VARIANT, saving one COM round
        /// trip per sample compared with GetGatherPoint.
        /// </summary>
        [DispId(142)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetGatherSamples([In] int dwDevice, [In] int sourceNum, [MarshalAs(UnmanagedType.Struct)] [Out] [In] ref object pVariant, out bool pbSuccess);

        /// <summary>
        /// Returns one double per call, so reading n samples this way costs n COM round trips.
        /// </summary>
        [DispId(143)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetGatherPoint([In] int dwDevice, [In] int sourceNum, [In] int sampleNum, out double pVal, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(144)]
        void StartGather([In] int dwDevice, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(145)]
        void StopGather([In] int dwDevice);

        [DispId(146)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitPlotGather([In] int dwDevice, [In] int size, [In] int period, out bool pbSuccess);

        /// <summary>
        /// Read and write counterparts that take a file path as a BSTR and report through
        /// pbSuccess.
        /// </summary>
        [DispId(147)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadGatherFile([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string bsFilePath, out bool pbSuccess);

        [DispId(148)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void WriteGatherFile([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string bsFilePath, out bool pbSuccess);

        /// <summary>
        /// The strtod and strto helpers take no device number; each converts one string to a double
        /// in pVal and differs only in the name used.
        /// </summary>
        [DispId(149)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void strtod48f([MarshalAs(UnmanagedType.BStr)] [In] string str, out double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(150)]
        void strtod48l([MarshalAs(UnmanagedType.BStr)] [In] string str, out double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(151)]
        void strtod24([MarshalAs(UnmanagedType.BStr)] [In] string str, out double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(152)]
        void strtod32dp([MarshalAs(UnmanagedType.BStr)] [In] string str, out double pVal);

        [DispId(153)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void strto32f([MarshalAs(UnmanagedType.BStr)] [In] string str, out double pVal);

        /// <summary>
        /// Not hidden, though neighbouring test and tuning calls are; it has the same path and flag
        /// shape as ReadGatherFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(154)]
        void UploadMacroConfig([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string bsFilePath, out bool pbSuccess);

        /// <summary>
        /// Mixes a 16-bit motor number and frequency with a double duty cycle and two bool
        /// switches; shorts need explicit casts from int arguments.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(155)]
        void DownloadCurrentFeedbackTest([In] int dwDevice, [In] short mtr, [In] double pwmDutyCycle, [In] short pwmFreq, [In] bool bMacro, [In] bool bUltra, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(156)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void ReadResultsFromCurrentFeedbackTest([In] int dwDevice, [In] short mtr, out int pVal);

        [DispId(157)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DownloadVoltageSixStepTest([In] int dwDevice, [In] short mtr, [In] double pwmDutyCycle, [In] bool bMacro, [In] bool bUltra, out bool pbSuccess);

        /// <summary>
        /// The step array returns in an in/out VARIANT, and the outcome is an int in pResult rather
        /// than a bool flag.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(158)]
        void ReadResultsFromSixStepTest([In] int dwDevice, [In] bool bSipFirstStep, [MarshalAs(UnmanagedType.Struct)] [Out] [In] ref object pvStepArray, out int pResult);

        [DispId(159)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DownloadCurrentSixStepTest([In] int dwDevice, [In] short motor, [In] double pwmDutyCycle, [In] bool bMacro, [In] bool bUltra, out bool pbSuccess);

        /// <summary>
        /// DownloadOpenLoopTest, DownloadOpenLoopTest1 and DownloadOpenLoopTestForPMAC1 share one
        /// signature but have separate DispIds and slots, so a call binds to exactly the one named.
        /// </summary>
        [DispId(160)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DownloadOpenLoopTest([In] int dwDevice, [In] short motor, [In] short magnitude, [In] short time, [In] short reps, [In] bool bGatherCurrents, [In] bool bMacro, out bool pbSuccess);

        [DispId(161)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DownloadOpenLoopTest1([In] int dwDevice, [In] short motor, [In] short magnitude, [In] short time, [In] short reps, [In] bool bGatherCurrents, [In] bool bMacro, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(162)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DownloadVelLimitPLC([In] int dwDevice, [In] short motor, [In] int maxspd, out bool pbSuccess);

        [DispId(163)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DownloadPosLimitPLC([In] int dwDevice, [In] short motor, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(164)]
        void DownloadUVWSixStepTest([In] int dwDevice, [In] short motor, [In] double pwmDutyCycle, out bool pbSuccess);

        [DispId(165)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadResultsFromUVWSixStepTest([In] int dwDevice, [MarshalAs(UnmanagedType.Struct)] [Out] [In] ref object pvArray, out int pResult);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(166)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetIVarForFeedback([In] int dwDevice, [In] short ivar, [In] int address, [In] DEVFEEDBACKTYPE fbType, out bool pbSuccess);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(167)]
        void DownloadAndRunRoughPhasePLC([In] int dwDevice, [In] short motor, out bool pbSuccess);

        [DispId(168)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateIncrementalFinePhasePLC([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string filePath, [In] short PLCNumber, [In] short motor, out bool pbSuccess);

        /// <summary>
        /// The out BSTR sits in sixth position between inputs, so positional calls must place the
        /// out argument exactly there; the Brush variant has the identical layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(169)]
        void DoACurrentLoopStep([In] int dwDevice, [In] short motor, [In] short dwellTime, [In] int magnitude, [In] bool bAutoTune, [MarshalAs(UnmanagedType.BStr)] out string pbsCTSCurrent, [In] double pwmDutyCycle, [In] short divisor, [In] bool bUltra);

        [DispId(170)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoACurrentLoopStepBrush([In] int dwDevice, [In] short motor, [In] short dwellTime, [In] int magnitude, [In] bool bAutoTune, [MarshalAs(UnmanagedType.BStr)] out string pbsCTSCurrent, [In] double pwmDutyCycle, [In] short divisor, [In] bool bUltra);

        /// <summary>
        /// stepSize is a short here, while DoAParabolicMove takes an int, so the same value may
        /// need a cast for one and not the other.
        /// </summary>
        [DispId(171)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoAPositionLoopStep([In] int dwDevice, [In] short motor, [In] short stepSize, [In] short stepTime, [In] bool bBiDirectional, out bool pbSuccess);

        [DispId(172)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DoAParabolicMove([In] int dwDevice, [In] short motor, [In] int stepSize, [In] short stepTime, [In] bool bBiDirectional, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(173)]
        void DoAGantryPositionLoopStep([In] int dwDevice, [In] short motor, [In] short motor2, [In] short stepSize, [In] short stepTime, [In] bool bBiDirectional, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(174)]
        void DoAGantryParabolicMove([In] int dwDevice, [In] short motor, [In] short motor2, [In] int stepSize, [In] short stepTime, [In] bool bBiDirectional, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(175)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DoAGantryParabolic([In] int dwDevice, [In] short motor, [In] short motor2, out bool pbSuccess);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(176)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertWordToStringFloat([MarshalAs(UnmanagedType.BStr)] [In] string word, [MarshalAs(UnmanagedType.BStr)] out string pVal);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(177)]
        void ConvertWordToShort([MarshalAs(UnmanagedType.BStr)] [In] string word, [In] short offset, out short pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(178)]
        void ConvertWordToLong([MarshalAs(UnmanagedType.BStr)] [In] string word, out int pVal);

        [DispId(179)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreModifiedIVars([In] int dwDevice, [In] short motor);

        /// <summary>
        /// pvData goes in and out as a VARIANT, and six separate BSTRs come back; each result is a
        /// string, so numeric use needs parsing.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(180)]
        void CalculateStepStatistics([MarshalAs(UnmanagedType.Struct)] [Out] [In] ref object pvData, [In] int stepSize, [In] int I10, [In] int I19, [MarshalAs(UnmanagedType.BStr)] out string pbsRiseTime, [MarshalAs(UnmanagedType.BStr)] out string pbsPeakTime, [MarshalAs(UnmanagedType.BStr)] out string pbsNatFreq, [MarshalAs(UnmanagedType.BStr)] out string pbsOvershoot, [MarshalAs(UnmanagedType.BStr)] out string pbsDamping, [MarshalAs(UnmanagedType.BStr)] out string pbsSettleTime);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(181)]
        void LowPassFilterTheData([MarshalAs(UnmanagedType.Struct)] [Out] [In] ref object pvData, [MarshalAs(UnmanagedType.BStr)] [In] string bsCurrent);

        /// <summary>
        /// Same in/out VARIANT data with two int parameters, returning two ints through pMinVal and
        /// pMaxVal.
        /// </summary>
        [DispId(182)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DifferentiateTheData([MarshalAs(UnmanagedType.Struct)] [Out] [In] ref object pvData, [In] int I10, [In] int I19, out int pMinVal, out int pMaxVal);

        [DispId(183)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DownloadAutoTuningPLC([In] int dwDevice, [In] short motor, [In] bool bCurrentLoop, [In] bool bBypassJog, out bool pbSuccess);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(184)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DownloadGantryAutoTuningPLCP1([In] int dwDevice, [In] short motor, [In] short motor2, [In] bool bCurrentLoop, [In] bool bBypassJog, out bool pbSuccess);

        /// <summary>
        /// Extends the P1 variant with a double and an int before the flag, so the two gantry
        /// tuning calls are not interchangeable.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(185)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DownloadGantryAutoTuningPLC([In] int dwDevice, [In] short motor, [In] short motor2, [In] bool bCurrentLoop, [In] bool bBypassJog, [In] double MaxTravel, [In] int time, out bool pbSuccess);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(186)]
        void MagEstimation([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string filePath, out bool pbSuccess);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(187)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SlopeEstimation([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string filePath, out bool pbSuccess);

        [DispId(188)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCurrentGather([In] int dwDevice, [In] int mask, [In] bool bEnable, out bool pbSuccess);

        [DispId(189)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DownloadOpenLoopTestForPMAC1([In] int dwDevice, [In] short motor, [In] short magnitude, [In] short time, [In] short reps, [In] bool bGatherCurrents, [In] bool bMacro, out bool pbSuccess);

        [DispId(190)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetMacroNodes([In] int dwDevice, out int pNumMacroStations, out int pNumActiveNodes);

        /// <summary>
        /// The node index parameter is named modeNum here; it is a plain int and returns two flags
        /// and an ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(191)]
        void GetMacroNodeInfo([In] int dwDevice, [In] int modeNum, out bool pbEnabled, out bool pbIsIONode, out int pID);

        [DispId(192)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMacroIVariableString([In] int dwDevice, [In] int node, [In] int num, [MarshalAs(UnmanagedType.BStr)] [In] string bsMIVarValue, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(193)]
        void GetMacroIVariableString([In] int dwDevice, [In] int node, [In] int num, [MarshalAs(UnmanagedType.BStr)] [In] string bsDefault, [MarshalAs(UnmanagedType.BStr)] out string pbsVal);

        [DispId(194)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCommandLogging([In] int dwDevice, out bool pbON);

        [DispId(195)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCommandLogging([In] int dwDevice, [In] bool bOn, [MarshalAs(UnmanagedType.BStr)] [In] string bsFilePath, out bool pbSuccess);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(196)]
        void GetEnumeration([In] int dwDevice, out int pVal);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(197)]
        void GetControlValues([In] int dwDevice, [In] short ctrlCh, [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pVariant, out bool pbSuccess);

        /// <summary>
        /// Three BSTRs then four bool switches precede the flag; AddDownloadFile and
        /// RemoveDownloadFile share the first two string parameters with it.
        /// </summary>
        [DispId(198)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void MultiDownload([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string outFile, [MarshalAs(UnmanagedType.BStr)] [In] string iniFile, [MarshalAs(UnmanagedType.BStr)] [In] string userID, [In] bool bMacro, [In] bool bMap, [In] bool bLog, [In] bool bDnld, out bool pbSuccess);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(199)]
        void AddDownloadFile([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string iniFile, [MarshalAs(UnmanagedType.BStr)] [In] string userID, [MarshalAs(UnmanagedType.BStr)] [In] string dlFile, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(200)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void RemoveDownloadFile([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string iniFile, [MarshalAs(UnmanagedType.BStr)] [In] string userID, [MarshalAs(UnmanagedType.BStr)] [In] string dlFile, out bool pbSuccess);

        [DispId(201)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RenumberFiles([In] int dwDevice, [In] int fileNumber, [MarshalAs(UnmanagedType.BStr)] [In] string iniFile);

        /// <summary>
        /// Same device, ch and num shape as GetVariableLong, returning the value as a BSTR.
        /// </summary>
        [DispId(202)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetVariableStr([In] int dwDevice, [In] short ch, [In] int num, [MarshalAs(UnmanagedType.BStr)] out string pVal, out bool pbSuccess);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(203)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRVarBufReadAll([In] int dwDevice, [In] int h, [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pVal, out bool pbSuccess);

        /// <summary>
        /// Returns its data through an in/out VARIANT; UltraLightAnalyzeStruct under DispId 260
        /// returns the same kind of result as a typed struct.
        /// </summary>
        [DispId(204)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UltraLightAnalyze([In] int dwDevice, [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pVal, out int pActiveNodes);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        void GetPlcStatusStructure([In] int dwDevice, [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pVal, out int pPrograms);

        /// <summary>
        /// Takes no device number; it works only on the string and the 16-bit bit index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(206)]
        void GetBitValue([MarshalAs(UnmanagedType.BStr)] [In] string hexStr, [In] short bit, out bool pVal);

        /// <summary>
        /// The only member whose sole parameter is an out value.
        /// </summary>
        [DispId(207)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNumDeviceKeys(out int pVal);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(208)]
        void DPRGetLongDouble([In] int dwDevice, [In] int address, out double pVal, out bool pbSuccess);

        [DispId(209)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRGetFixedDouble([In] int dwDevice, [In] int address, out double pVal, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(210)]
        void DPRGetShort([In] int dwDevice, [In] int address, out short pVal, out bool pbSuccess);

        [DispId(211)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRSetShort([In] int dwDevice, [In] int address, [In] short newVal, out bool pbSuccess);

        /// <summary>
        /// DPRDWordBitSet reads one bit into pVal, while DPRResetDWordBit and DPRSetDWordBit write
        /// one and return only a flag; all three take the bit as an int.
        /// </summary>
        [DispId(212)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRDWordBitSet([In] int dwDevice, [In] int offset, [In] int bit, out bool pVal, out bool pbSuccess);

        [DispId(213)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRResetDWordBit([In] int dwDevice, [In] int offset, [In] int bit, out bool pbSuccess);

        [DispId(214)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRSetDWordBit([In] int dwDevice, [In] int offset, [In] int bit, out bool pbSuccess);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(215)]
        void GetFirmwareType([In] int dwDevice, out DEVPMACFIRMWARETYPE pVal);

        [DispId(216)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetResponseEx([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string question, [In] bool bAddLF, [MarshalAs(UnmanagedType.BStr)] out string pAnswer, out int pstatus);

        [DispId(217)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRVarBufWriteEx([In] int dwDevice, [MarshalAs(UnmanagedType.Struct)] [In] object vData, out int pWritten);

        /// <summary>
        /// The mask is a 32-bit signed int, so a mask covering bit 31 is negative in C#; the Set
        /// counterpart returns no success flag.
        /// </summary>
        [DispId(218)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRGetDWordMask([In] int dwDevice, [In] int offset, [In] int mask, out int pVal);

        [DispId(219)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRSetDWordMask([In] int dwDevice, [In] int offset, [In] int mask, [In] int Val);

        /// <summary>
        /// DPRRotBufInit reports success, while DPRRotBufRemove and DPRRotBufClr return nothing and
        /// fail only by exception.
        /// </summary>
        [DispId(221)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRRotBufRemove([In] int dwDevice, [In] int bufnum);

        [DispId(222)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRRotBufInit([In] int dwDevice, out bool pbSuccess);

        [DispId(223)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRRotBufClr([In] int dwDevice, [In] int bufnum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(224)]
        void DPRSetRotBuf([In] int dwDevice, [In] bool on);

        /// <summary>
        /// The Ex form adds bSendRemaining ahead of the status; the hidden DPRAsciiStrToRot takes
        /// the same arguments without it.
        /// </summary>
        [DispId(225)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRAsciiStrToRotEx([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string inpstr, [In] int bufnum, [In] bool bSendRemaining, out int pstatus);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(226)]
        void DPRAsciiStrToRot([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string inpstr, [In] int bufnum, out int pstatus);

        [DispId(227)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetProgramMode([In] int dwDevice, [In] int dwCoord, out DEVPROGRAMMODE pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(228)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetProgramMotionMode([In] int dwDevice, [In] int dwCoord, out DEVMOTIONMODE pVal);

        /// <summary>
        /// The only member taking location and enumeration as inputs and returning a device number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(230)]
        void MapDeviceNumToEnum([In] int location, [In] int enumeration, out int pDeviceNumber);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(231)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MapLocAndEnumFromDeviceNum([In] int dwDevice, out int pLocation, out int pEnumeration);

        [DispId(232)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetFeedRateAndMode([In] int dwDevice, [In] int dwCoord, out double pRate, out bool pMode);

        [DispId(233)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMotorMotionMode([In] int dwDevice, [In] int dwMotor, out DEVMOTION pVal);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(234)]
        void CommandLog([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string bStr, out bool pbSuccess);

        /// <summary>
        /// bytes is an int count, and the memory returns in an in/out VARIANT; DPRSetMem takes its
        /// data as an in-only VARIANT.
        /// </summary>
        [DispId(235)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRGetMem([In] int dwDevice, [In] int offset, [In] int bytes, [MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pVal, out bool pbSuccess);

        [DispId(236)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRSetMem([In] int dwDevice, [In] int offset, [In] int bytes, [MarshalAs(UnmanagedType.Struct)] [In] object Val, out bool pbSuccess);

        [DispId(237)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetResponseProgress([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string question, [In] bool bAddLF, [MarshalAs(UnmanagedType.BStr)] out string pAnswer, out int pstatus);

        /// <summary>
        /// Takes only the device and returns nothing.
        /// </summary>
        [DispId(238)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Abort([In] int dwDevice);

        /// <summary>
        /// InterruptsEnabled and InterruptMask are property pairs under DispIds 239 and 240; the
        /// mask is a 32-bit signed int.
        /// </summary>
        [DispId(239)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_InterruptsEnabled([In] int dwDevice);

        [DispId(239)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_InterruptsEnabled([In] int dwDevice, [In] bool pVal);

        [DispId(240)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_InterruptMask([In] int dwDevice);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(240)]
        void set_InterruptMask([In] int dwDevice, [In] int pVal);

        /// <summary>
        /// PmacSave, PmacReset and PhaseMotor each take a BSTR and return an int status; PmacReset
        /// adds a bool switch before it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(241)]
        void PmacSave([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string question, out int pstatus);

        [DispId(242)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PmacReset([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string question, [In] bool bAsciiRingComm, out int pstatus);

        [DispId(244)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PhaseMotor([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string question, out int pStatuss);

        [DispId(245)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetControlResponseEx([In] int dwDevice, [In] short question, [MarshalAs(UnmanagedType.BStr)] out string pAnswer, out int pstatus);

        /// <summary>
        /// USMonitoringEnabled and USMonitoringPeriod form two more getter/setter pairs under
        /// DispIds 246 and 247.
        /// </summary>
        [DispId(246)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_USMonitoringEnabled([In] int dwDevice);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(246)]
        void set_USMonitoringEnabled([In] int dwDevice, [In] bool pVal);

        [DispId(247)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_USMonitoringPeriod([In] int dwDevice);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(247)]
        void set_USMonitoringPeriod([In] int dwDevice, [In] int pVal);

        [DispId(248)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRTest([In] int dwDevice, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(249)]
        void AbortTest([In] int dwDevice);

        /// <summary>
        /// The struct is marshaled by reference in both directions, so the caller's field values go
        /// to the server and the returned fields overwrite them; its managed layout has to match
        /// what the server writes. The Turbo variant uses DEVFGMOTORTURBO instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(250)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DPRGetMotorRpt([In] int dwDevice, [In] int motor, [In] [Out] ref DEVFGMOTOR pStruct, out int pServo, out bool pbSuccess);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(251)]
        void DPRGetMotorRptTurbo([In] int dwDevice, [In] int motor, [In] [Out] ref DEVFGMOTORTURBO pStruct, out int pServo, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(252)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DPRGetCoordRpt([In] int dwDevice, [In] int coord, [In] [Out] ref DEVBGCOORD pStruct, out int pServo, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(253)]
        void DPRGetCoordRptTurbo([In] int dwDevice, [In] int coord, [In] [Out] ref DEVBGCOORDTURBO pStruct, out int pServo, out bool pbSuccess);

        /// <summary>
        /// The motor and coordinate report settings are six hidden property pairs under DispIds 254
        /// to 259, each getter declared directly before its setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(254)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        bool get_DPRMotorRptEnabled([In] int dwDevice);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(254)]
        void set_DPRMotorRptEnabled([In] int dwDevice, [In] bool pVal);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(255)]
        int get_DPRMotorRptMask([In] int dwDevice);

        [DispId(255)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_DPRMotorRptMask([In] int dwDevice, [In] int pVal);

        [DispId(256)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_DPRMotorRptMSec([In] int dwDevice);

        [DispId(256)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_DPRMotorRptMSec([In] int dwDevice, [In] int pVal);

        [DispId(257)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        bool get_DPRCoordRptEnabled([In] int dwDevice);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(257)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_DPRCoordRptEnabled([In] int dwDevice, [In] bool pVal);

        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(258)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_DPRCoordRptMSec([In] int dwDevice);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(258)]
        void set_DPRCoordRptMSec([In] int dwDevice, [In] int pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(259)]
        int get_DPRCoordRptMax([In] int dwDevice);

        [DispId(259)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_DPRCoordRptMax([In] int dwDevice, [In] int pVal);

        [DispId(260)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UltraLightAnalyzeStruct([In] int dwDevice, [In] [Out] ref DEVULTRALIGHT_INFO pStruct, out int pActiveNodes);

        /// <summary>
        /// Returns the same kind of result as GetPlcStatusStructure, typed as a by-reference struct
        /// rather than a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(261)]
        void GetPlcStatusStruct([In] int dwDevice, [In] [Out] ref DEVTOTAL_PLC_STATUS_STRUCT pStruct, out int pPrograms);

        [DispId(262)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_DPRTesting([In] int dwDevice);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(263)]
        void RawGetResponseEx([In] int dwDevice, [MarshalAs(UnmanagedType.BStr)] [In] string question, [In] bool bAddLF, [MarshalAs(UnmanagedType.BStr)] out string pAnswer, out int pstatus);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(264)]
        void RawGetControlResponseEx([In] int dwDevice, [In] short question, [MarshalAs(UnmanagedType.BStr)] out string pAnswer, out int pstatus);

        /// <summary>
        /// counters is out only, so the caller's prior value is never sent; the VARIANT the server
        /// returns replaces it.
        /// </summary>
        [DispId(265)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ModBusCommand([In] int dwDevice, [In] byte command, [MarshalAs(UnmanagedType.Struct)] out object counters, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(266)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void ModbusAvailable([In] int dwDevice, [In] byte command, out bool pbSuccess);

        /// <summary>
        /// The only member taking the device number as a uint, so int device variables need a cast;
        /// an unchecked cast of -1 becomes 4294967295.
        /// </summary>
        [DispId(267)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRSetupBuffers([In] uint dwDevice, out bool pbSuccess);

        /// <summary>
        /// Takes the on switch as an int, unlike DPRSetRotBuf and others that take bool.
        /// </summary>
        [DispId(268)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DPRBackground([In] int dwDevice, [In] int on, [In] int period, [In] int coord, out bool pbSuccess);

        [DispId(269)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_DataCollectionEnabled([In] int dwDevice);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(270)]
        int get_DataCollectionResolution([In] int dwDevice);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(271)]
        void GetTurboMotorStatusEx([In] int dwDevice, [In] int lMotor, [In] [Out] ref DEVMSTURBO pstatus, out bool pbSuccess);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(272)]
        void GetNTMotorStatusEx([In] int dwDevice, [In] int lMotor, [In] [Out] ref DEVMSNONTURBO pstatus, out bool pbSuccess);

        /// <summary>
        /// Declared before GetNTGlobalStatusEx although its DispId 274 is higher; vtable slots
        /// follow declaration order, so these two must keep this order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(274)]
        void GetTurboGlobalStatusEx([In] int dwDevice, [In] [Out] ref DEVGSTURBO pstatus, out bool pbSuccess);

        [DispId(273)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNTGlobalStatusEx([In] int dwDevice, [In] [Out] ref DEVGSNONTURBO pstatus, out bool pbSuccess);

        [DispId(275)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetTurboCoordinateStatusEx([In] int dwDevice, [In] int dwCoord, [In] [Out] ref DEVCSTURBO pstatus, out bool pbSuccess);

        [DispId(276)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNTCoordinateStatusEx([In] int dwDevice, [In] int dwCoord, [In] [Out] ref DEVCSNONTURBO pstatus, out bool pbSuccess);

        /// <summary>
        /// The SAFEARRAY holds VT_RECORD elements described by DEVDATA, so the array should contain
        /// DEVDATA values; being a ref Array, it can be replaced by a new array on return.
        /// </summary>
        [DispId(277)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DataGather([In] int dwDevice, [In] [Out] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD, SafeArrayUserDefinedSubType = typeof(DEVDATA))] ref Array pvArray, out bool pbSuccess);

        /// <summary>
        /// pUpload is passed by value, in only; the data returns as one BSTR with an int status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(278)]
        void Upload([In] int dwDevice, [In] DEVUPLOAD pUpload, [MarshalAs(UnmanagedType.BStr)] out string pData, out int pstatus);
    }
}
