#pragma warning disable CS1591

namespace PCOMMSERVERLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport means the runtime never creates this type itself: casting a COM object obtained
    /// elsewhere to IPmacNC makes the runtime call QueryInterface with the GUID below. With no
    /// InterfaceType attribute the interface is treated as dual. Early-bound calls therefore use
    /// vtable slots that follow the IDispatch methods in declaration order. Inserting, removing or
    /// reordering a member shifts every later slot and sends calls to the wrong server method.
    /// DispIds matter only for late-bound IDispatch callers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("0A322163-C2E1-4152-ADED-91740ACE7513")]
    public interface IPmacNC
    {
        
        /// <summary>
        /// Without PreserveSig, the native HRESULT is hidden: a failing HRESULT throws, and a
        /// normal return can still leave pbSuccess false. Callers therefore need both a try block
        /// and a check of the flag. Device and Control are separate arguments; get_DeviceNumber
        /// later reads a device number back for a given Control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Open(int Device, int Control, out bool pbSuccess);
        
        /// <summary>
        /// There is no success flag here, so the only failure signal this call can give is an
        /// exception raised from a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Close(int Control);
        
        /// <summary>
        /// szFilePath is converted to a BSTR allocated for the duration of the call and freed
        /// afterwards, so the server must copy it if it keeps the path. CloseFile takes the same
        /// Control and dwCoord pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void OpenFile(
                        int Control, 
                        int dwCoord, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFilePath, 
                        out bool pbSuccess);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void CloseFile(int Control, int dwCoord, out bool pbSuccess);
        
        /// <summary>
        /// Because the return value maps to the trailing [out, retval] parameter, the native shape
        /// is HRESULT get_DeviceNumber(long Control, long* result). A COM long is 32 bits, matching
        /// the C# int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        int get_DeviceNumber(int Control);
        
        /// <summary>
        /// The bool return is converted from a VARIANT_BOOL, where -1 means true and 0 means false,
        /// so C# callers never see the raw -1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        bool get_IsOpen(int Control);
        
        /// <summary>
        /// SetMachineMode and GetMachineMode (DispIds 8 and 9) are plain methods, separate from the
        /// mode property at DispId 10, even though both carry an NCMODE for a Control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void SetMachineMode(int Control, NCMODE mode);
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void GetMachineMode(int Control, out NCMODE pMode);
        
        /// <summary>
        /// The COM property takes a Control argument, and C# can only express parameterized
        /// properties as indexers. It therefore appears as a get_/set_ method pair called like
        /// get_mode(Control). Both halves share DispId 10; IDispatch callers tell them apart by the
        /// property-get versus property-put invoke flag, not by number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        NCMODE get_mode(int Control);
        
        /// <summary>
        /// Enum arguments cross as their underlying integer without range checks, so any int cast
        /// to NCMODE reaches the server unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void set_mode(int Control, NCMODE pVal);
        
        /// <summary>
        /// def is sent in by value, while pVal and pbSuccess are outputs that need no initial
        /// value. section and name are each marshaled as a temporary BSTR. The Bool, Long, String
        /// and Double Get/Set pairs below repeat this shape and differ only in the value type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void GetRegistryBool(
                        int Control, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string section, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, 
                        bool def, 
                        out bool pVal, 
                        out bool pbSuccess);
        
        /// <summary>
        /// pbSuccess is the only report of whether the write took effect short of an exception; no
        /// value is echoed back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void SetRegistryBool(
                        int Control, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string section, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, 
                        bool bVal, 
                        out bool pbSuccess);
        
        /// <summary>
        /// Long here means a COM long, which is a 32-bit C# int, so values outside the range from
        /// -2147483648 to 2147483647 cannot be passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void GetRegistryLong(
                        int Control, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string section, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, 
                        int def, 
                        out int pVal, 
                        out bool pbSuccess);
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void SetRegistryLong(
                        int Control, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string section, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, 
                        int lVal, 
                        out bool pbSuccess);
        
        /// <summary>
        /// pVal is declared ref with In and Out, so C# requires it to be assigned before the call.
        /// Its current text is sent as a BSTR, and whatever BSTR the server leaves there comes back
        /// as a new .NET string. def, by contrast, travels in only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void GetRegistryString(
                        int Control, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string section, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string def, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pVal, 
                        out bool pbSuccess);
        
        /// <summary>
        /// Val is in-only: the string is copied into a BSTR for the call and nothing comes back
        /// through it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void SetRegistryString(
                        int Control, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string section, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Val, 
                        out bool pbSuccess);
        
        /// <summary>
        /// Values cross as 8-byte doubles in both directions, so no narrowing happens between def,
        /// pVal and the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void GetRegistryDouble(
                        int Control, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string section, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, 
                        double def, 
                        out double pVal, 
                        out bool pbSuccess);
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void SetRegistryDouble(
                        int Control, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string section, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, 
                        double Val, 
                        out bool pbSuccess);
        
        /// <summary>
        /// get_CoordSystem and set_CoordSystem share DispId 19 as one property. get_NumCoordSystems
        /// at DispId 21 has no setter, so the count is read-only through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        int get_CoordSystem(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void set_CoordSystem(int Control, int pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        int get_NumCoordSystems(int Control);
        
        /// <summary>
        /// SingleBlock, BlockDelete, OptionalStop and MachineLock are each a bool property per
        /// Control, exposed as a get_/set_ pair on one shared DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        bool get_SingleBlock(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        void set_SingleBlock(int Control, bool pVal);
        
        /// <summary>
        /// Like SingleBlock, this is keyed only by Control, so one value covers every coord on that
        /// Control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        bool get_BlockDelete(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        void set_BlockDelete(int Control, bool pVal);
        
        /// <summary>
        /// Each set_ call sends a VARIANT_BOOL, so true arrives at the server as -1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        bool get_OptionalStop(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        void set_OptionalStop(int Control, bool pVal);
        
        /// <summary>
        /// The getter and setter share DispId 25; a late-bound caller using the wrong invoke flag
        /// reaches the wrong half.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        bool get_MachineLock(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        void set_MachineLock(int Control, bool pVal);
        
        /// <summary>
        /// Unlike the four flag properties above, DryRun also takes coord, so it is read and
        /// written per Control and coord pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        bool get_DryRun(int Control, int coord);
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        void set_DryRun(int Control, int coord, bool pVal);
        
        /// <summary>
        /// Only a getter is declared, so NCMACHINETYPE can be read but not changed through this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        NCMACHINETYPE get_MachineType(int Control);
        
        /// <summary>
        /// JogSelect is per Control only, with no coord argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        NCJOGSELECT get_JogSelect(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        void set_JogSelect(int Control, NCJOGSELECT pVal);
        
        /// <summary>
        /// SpeedSelect uses NCSPEEDSELECT; get_DistanceSelect at DispId 38 returns the same enum
        /// type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        NCSPEEDSELECT get_SpeedSelect(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        void set_SpeedSelect(int Control, NCSPEEDSELECT pVal);
        
        /// <summary>
        /// This is a read-only property keyed by both Control and coord.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        bool get_ProgramLoaded(int Control, int coord);
        
        /// <summary>
        /// axis is a 16-bit short here, as in most axis arguments in this interface, while motor
        /// numbers elsewhere are 32-bit ints. The result arrives through out rather than as a
        /// return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        void GetAxisEnabled(int Control, int coord, short axis, out bool pVal);
        
        /// <summary>
        /// bMain is passed through as a VARIANT_BOOL, and the name comes back in the in/out BSTR,
        /// which must hold an assigned string before the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        void GetProgramName(
                        int Control, 
                        int coord, 
                        bool bMain, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pVal);
        
        /// <summary>
        /// This has the same parameter shape as GetProgramName at DispId 32, so callers can reuse
        /// the same Control, coord and bMain values for both.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        void GetProgramPath(
                        int Control, 
                        int coord, 
                        bool bMain, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pVal);
        
        /// <summary>
        /// The semaphore is a per-coord 32-bit integer property with a shared get/put DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        int get_Semaphore(int Control, int coord);
        
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        void set_Semaphore(int Control, int coord, int pVal);
        
        /// <summary>
        /// Seven values and a success flag come back from one COM call rather than seven separate
        /// calls. The out parameters need no initial values, and their contents should be ignored
        /// when pbSuccess is false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        void GetProgramStatus(int Control, int coord, out int pProgID, out int pNumLines, out int pLine, out int pParseLine, out int pRepeat, out int pCount, out bool pbSuccess);
        
        /// <summary>
        /// The value is returned through out, so the method is void and a failing HRESULT is the
        /// only error signal.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        void GetProgramNumber(int Control, int coord, out int pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        void GetCurrentLabel(int Control, int coord, out int pVal);
        
        /// <summary>
        /// DistanceSelect is typed with NCSPEEDSELECT, so its values are interpreted through that
        /// enum's members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        NCSPEEDSELECT get_DistanceSelect(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        void set_DistanceSelect(int Control, NCSPEEDSELECT pVal);
        
        /// <summary>
        /// GetJogStep and GetHandleStep each return one double per Control and coord through an out
        /// parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        void GetJogStep(int Control, int coord, out double pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        void GetHandleStep(int Control, int coord, out double pVal);
        
        /// <summary>
        /// SetOrigin and ZeroShift share one parameter shape: an all-axes flag, an NCADDRESS, a
        /// clear flag, a value and a metric flag. Neither returns a success flag, so only an
        /// exception reports failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        void SetOrigin(int Control, int coord, bool bOrginAll, NCADDRESS adr, bool bClear, double Val, bool metric);
        
        /// <summary>
        /// bShiftAll and bMetric play the same roles as bOrginAll and metric in SetOrigin.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        void ZeroShift(int Control, int coord, bool bShiftAll, NCADDRESS adr, bool bClear, double Val, bool bMetric);
        
        /// <summary>
        /// The velocity comes back as a double through out for the given Control and coord.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        void GetVectorVelocity(int Control, int coord, out double pVal);
        
        /// <summary>
        /// hDlg is passed by reference and marked In, while idControl is a plain 32-bit int passed
        /// by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        void ReadMdiBuffer(int Control, int coord, [System.Runtime.InteropServices.InAttribute()] ref int hDlg, int idControl);
        
        /// <summary>
        /// This takes the same arguments as ReadMdiBuffer, plus nRepeat passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        void LoadMdiBuffer(int Control, int coord, [System.Runtime.InteropServices.InAttribute()] ref int hDlg, int idControl, int nRepeat);
        
        /// <summary>
        /// There is no return or success flag; only an exception reports failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        void ClearTextBuffer(int Control, int coord);
        
        /// <summary>
        /// GetCurrentGValue returns an int for a Control, coord and group triple. GetActiveGCode
        /// and GetActiveGCodeStr take the same triple but return a double and a string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        void GetCurrentGValue(int Control, int coord, int group, out int pVal);
        
        /// <summary>
        /// AxisSelect is keyed by Control and coord; GetSelectedAxisMotionMode and
        /// GetSelectedAxisChar take only Control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        NCAXISSELECT get_AxisSelect(int Control, int coord);
        
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        void set_AxisSelect(int Control, int coord, NCAXISSELECT pVal);
        
        /// <summary>
        /// The result arrives through out as a VARIANT_BOOL converted to bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        void GetInposition(int Control, int coord, out bool pVal);
        
        /// <summary>
        /// BufferMode is per coord, whereas GetSelectedBufferMode at DispId 54 takes only Control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        NCBUFFERMODE get_BufferMode(int Control, int coord);
        
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        void set_BufferMode(int Control, int coord, NCBUFFERMODE pVal);
        
        /// <summary>
        /// DEVPROGRAMMODE arrives as its underlying integer, so values without a named member can
        /// still appear.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        void GetProgramMode(int Control, int coord, out DEVPROGRAMMODE pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        void GetSelectedBufferMode(int Control, out NCBUFFERMODE pVal);
        
        /// <summary>
        /// GetSelectedAxisMotionMode is per Control, while GetProgramMotionMode at DispId 56 is per
        /// coord; both report a DEVMOTIONMODE.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        void GetSelectedAxisMotionMode(int Control, out DEVMOTIONMODE pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        void GetProgramMotionMode(int Control, int coord, out DEVMOTIONMODE pVal);
        
        /// <summary>
        /// GetBufferOpen takes no coord, unlike GetBufferRemaining just below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        void GetBufferOpen(int Control, out bool pVal);
        
        /// <summary>
        /// Two counts return together in one call, pRemain and pParsed, each as a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        void GetBufferRemaining(int Control, int coord, out int pRemain, out int pParsed);
        
        /// <summary>
        /// The spindle properties from DispId 59 to 65 are keyed only by Control: select, RPM as
        /// int, CSS and CSSUnits as double, and CSSMode as bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        NCSPINDLESELECT get_SpindleSelect(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        void set_SpindleSelect(int Control, NCSPINDLESELECT pVal);
        
        /// <summary>
        /// SpindleRPM is a settable int. The actual value is read by GetSpindleActRPM at DispId 64,
        /// and the commanded value by the read-only get_SpindleCmdRPM at DispId 124.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        int get_SpindleRPM(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        void set_SpindleRPM(int Control, int pVal);
        
        /// <summary>
        /// CSS crosses as a double, so fractional values are preserved.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        double get_SpindleCSS(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        void set_SpindleCSS(int Control, double pVal);
        
        /// <summary>
        /// This is a bool property at DispId 62, paired with the numeric CSS values around it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        bool get_SpindleCSSMode(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        void set_SpindleCSSMode(int Control, bool pVal);
        
        /// <summary>
        /// Despite the Units name, the value is a double property with the usual shared get/put
        /// DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        double get_SpindleCSSUnits(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        void set_SpindleCSSUnits(int Control, double pVal);
        
        /// <summary>
        /// This is a read-only figure returned through out rather than as a property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        void GetSpindleActRPM(int Control, out int pVal);
        
        /// <summary>
        /// SpindleMaxRPM is a 32-bit int property, the same type as SpindleRPM.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        int get_SpindleMaxRPM(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        void set_SpindleMaxRPM(int Control, int pVal);
        
        /// <summary>
        /// The spindle override is an int per coord, while FeedrateOverride and RapidOverride are
        /// doubles. A fractional spindle override cannot be passed: 99.5 would have to be rounded
        /// by the caller first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        int get_SpindleOverride(int Control, int coord);
        
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        void set_SpindleOverride(int Control, int coord, int pVal);
        
        /// <summary>
        /// The feedrate override is a double property keyed by Control and coord.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        double get_FeedrateOverride(int Control, int coord);
        
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        void set_FeedrateOverride(int Control, int coord, double pVal);
        
        /// <summary>
        /// This has the same shape as FeedrateOverride at DispId 70.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        double get_RapidOverride(int Control, int coord);
        
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        void set_RapidOverride(int Control, int coord, double pVal);
        
        /// <summary>
        /// CoolantSelect is per Control, with no coord argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        NCCLNTSELECT get_CoolantSelect(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        void set_CoolantSelect(int Control, NCCLNTSELECT pVal);
        
        /// <summary>
        /// NCTIMEBASEMODE is read and written per Control and coord.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        NCTIMEBASEMODE get_TimebaseMode(int Control, int coord);
        
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        void set_TimebaseMode(int Control, int coord, NCTIMEBASEMODE pVal);
        
        /// <summary>
        /// The mode and value come back together. SetFeedrate likewise always sends an
        /// NCFEEDRATEMODE with newVal, so a value is never set without a mode.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        void GetFeedrate(int Control, int coord, out NCFEEDRATEMODE pMode, out double pVal);
        
        /// <summary>
        /// mode is not range-checked on the way in; any integer cast to NCFEEDRATEMODE reaches the
        /// server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        void SetFeedrate(int Control, int coord, NCFEEDRATEMODE mode, double newVal);
        
        /// <summary>
        /// ThreadLead is a double per coord with the shared get/put DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        double get_ThreadLead(int Control, int coord);
        
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        void set_ThreadLead(int Control, int coord, double pVal);
        
        /// <summary>
        /// The tool count is returned through out as a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        void GetNumOfTools(int Control, int coord, out int pVal);
        
        /// <summary>
        /// The current and next tool numbers and the current holder number are separate properties.
        /// GetToolInfo at DispId 158 returns four tool-related ints in one call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        int get_CurrentToolNumber(int Control, int coord);
        
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        void set_CurrentToolNumber(int Control, int coord, int pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        int get_NextToolNumber(int Control, int coord);
        
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        void set_NextToolNumber(int Control, int coord, int pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        int get_CurrentToolHolderNumber(int Control, int coord);
        
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        void set_CurrentToolHolderNumber(int Control, int coord, int pVal);
        
        /// <summary>
        /// SetToolHolderNumber and GetToolHolderNumber are keyed by a tool index and use two
        /// distinct DispIds, 81 and 82, rather than one shared property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        void SetToolHolderNumber(int Control, int coord, int tool, int holder);
        
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        void GetToolHolderNumber(int Control, int coord, int tool, out int pVal);
        
        /// <summary>
        /// ZeroAllToolOffsets takes no offset type, while ZeroAllTypeToolOffsets at DispId 160
        /// limits the reset to one NCTOOLOFSTYPE.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        void ZeroAllToolOffsets(int Control, int coord);
        
        /// <summary>
        /// Here the axis is given as a BSTR string, chAxis, unlike the short axis used by
        /// GetToolGuageOffset. bMetric selects the unit in which pVal is returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        void GetTypeToolOffset(
                        int Control, 
                        int coord, 
                        int tool, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string chAxis, 
                        NCTOOLOFSTYPE type, 
                        bool bMetric, 
                        out double pVal);
        
        /// <summary>
        /// bConfirm is passed alongside the value. pbSuccess can come back false without any
        /// exception, so callers must check it before assuming newVal was stored.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        void SetTypeToolOffset(
                        int Control, 
                        int coord, 
                        int tool, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string chAxis, 
                        NCTOOLOFSTYPE type, 
                        bool bMetric, 
                        bool bConfirm, 
                        double newVal, 
                        out bool pbSuccess);
        
        /// <summary>
        /// ToolInSpindle is an int property per Control and coord.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        int get_ToolInSpindle(int Control, int coord);
        
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        void set_ToolInSpindle(int Control, int coord, int pVal);
        
        /// <summary>
        /// The extra tool argument makes this property keyed by three values; both halves must be
        /// given the same Control, coord and tool to read back what was set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        NCTOOLDIRECTION get_ToolDirection(int Control, int coord, int tool);
        
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        void set_ToolDirection(int Control, int coord, int tool, NCTOOLDIRECTION pVal);
        
        /// <summary>
        /// SpindleCountsPerRev and SpindleGearRatio are double properties keyed only by Control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        double get_SpindleCountsPerRev(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        void set_SpindleCountsPerRev(int Control, double pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        double get_SpindleGearRatio(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        void set_SpindleGearRatio(int Control, double pVal);
        
        /// <summary>
        /// SpindleDetect, SpindleAtSpeed, SpindleAtZero and SpindleFPR are bool properties that
        /// have setters as well as getters, so they can be written, not just polled.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        bool get_SpindleDetect(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        void set_SpindleDetect(int Control, bool pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        bool get_SpindleAtSpeed(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        void set_SpindleAtSpeed(int Control, bool pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        bool get_SpindleAtZero(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        void set_SpindleAtZero(int Control, bool pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        bool get_SpindleFPR(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        void set_SpindleFPR(int Control, bool pVal);
        
        /// <summary>
        /// HomeInit is a settable bool, whereas get_HomeInProgress at DispId 123 is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        bool get_HomeInit(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        void set_HomeInit(int Control, bool pVal);
        
        /// <summary>
        /// As a 32-bit int, the mask holds at most 32 bits, and bit 31 is the sign. A mask with
        /// only that bit set, 0x80000000, reads back in C# as -2147483648.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        int get_HomeMotorMask(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        void set_HomeMotorMask(int Control, int pVal);
        
        /// <summary>
        /// This returns the double form for the same Control, coord and group triple used by
        /// GetCurrentGValue and GetActiveGCodeStr.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        void GetActiveGCode(int Control, int coord, int group, out double pVal);
        
        /// <summary>
        /// pVal must be assigned before the call because of ref. The BSTR the server leaves becomes
        /// a new .NET string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        void GetActiveGCodeStr(
                        int Control, 
                        int coord, 
                        int group, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pVal);
        
        /// <summary>
        /// GetToolOffset and GetCompOffset each return one 32-bit int per Control and coord.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        void GetToolOffset(int Control, int coord, out int pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        void GetCompOffset(int Control, int coord, out int pVal);
        
        /// <summary>
        /// This takes only Control and returns nothing, so an exception is its only failure report.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        void UpdateAllMotors(int Control);
        
        /// <summary>
        /// The operating, total cutting and running times come back split into days, hours, minutes
        /// and seconds as four separate ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        void GetOperatingTime(int Control, out int pDays, out int pHours, out int pMinutes, out int pSeconds);
        
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        void GetTotalCuttingTime(int Control, out int pDays, out int pHours, out int pMinutes, out int pSeconds);
        
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        void GetRunningTime(int Control, out int pDays, out int pHours, out int pMinutes, out int pSeconds);
        
        /// <summary>
        /// The part and cycle times omit a days field and start at hours; the cycle time can be
        /// reset through ResetCycleTime at DispId 143.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        void GetPartTime(int Control, out int pHours, out int pMinutes, out int pSeconds);
        
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        void GetCycleCuttingTime(int Control, out int pHours, out int pMinutes, out int pSeconds);
        
        /// <summary>
        /// This has the same three-field shape as GetPartTime, with the last parameter named
        /// Seconds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        void GetCycleTime(int Control, out int pHours, out int pMinutes, out int Seconds);
        
        /// <summary>
        /// PartsRequired, PartsCount and PartsTotal are settable int properties. ResetPartsCount
        /// and ResetPartsTotal at DispIds 174 and 175 offer separate reset calls for the latter
        /// two.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        int get_PartsRequired(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        void set_PartsRequired(int Control, int pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        int get_PartsCount(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        void set_PartsCount(int Control, int pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        int get_PartsTotal(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        void set_PartsTotal(int Control, int pVal);
        
        /// <summary>
        /// GetNumDisplayedAxis counts per coord, while GetNumDisplayAxisTotal at DispId 112 takes
        /// only Control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        void GetNumDisplayedAxis(int Control, int coord, out int pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        void GetNumDisplayAxisTotal(int Control, out int pVal);
        
        /// <summary>
        /// pAdr and pPos are both in/out BSTRs, so each must hold an assigned string before the
        /// call, and each is replaced by the server's text. pbSuccess reports the outcome
        /// separately from any exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        void GetMotorPosStr(
                        int Control, 
                        int coord, 
                        int motor, 
                        NCPOSTYPE t, 
                        bool bCombined, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pAdr, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pPos, 
                        out bool pbSuccess);
        
        /// <summary>
        /// IsSpindle and IsDisplayed are bool properties keyed by Control, coord and motor, each
        /// with a shared get/put DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        bool get_IsSpindle(int Control, int coord, int motor);
        
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        void set_IsSpindle(int Control, int coord, int motor, bool pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        bool get_IsDisplayed(int Control, int coord, int motor);
        
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        void set_IsDisplayed(int Control, int coord, int motor, bool pVal);
        
        /// <summary>
        /// The units string comes back through an in/out BSTR, and pbSuccess is returned alongside
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        void GetMotorUnitsStr(
                        int Control, 
                        int coord, 
                        int motor, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pVal, 
                        out bool pbSuccess);
        
        /// <summary>
        /// pVal is marshaled as a VARIANT, so the object returned has whatever runtime type the
        /// server placed in it and must be type-tested before use. start and count select the range
        /// requested; GetProgramLine fetches a single line.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        void GetProgramLines(
                        int Control, 
                        int coord, 
                        int start, 
                        int count, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pVal, 
                        out bool pbSuccess);
        
        /// <summary>
        /// pVal is out rather than ref, so it needs no initial value; the returned BSTR is
        /// converted to a .NET string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        void GetProgramLine(int Control, int coord, int lineNumber, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pVal, out bool pbSuccess);
        
        /// <summary>
        /// GetInputLong, GetOutputLong, GetCommandLong and GetStatusLong each read one 32-bit value
        /// selected by num for a Control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        void GetInputLong(int Control, int num, out int pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        void GetOutputLong(int Control, int num, out int pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        void GetCommandLong(int Control, int num, out int pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        void GetStatusLong(int Control, int num, out int pVal);
        
        /// <summary>
        /// This is read-only; no setter is declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        bool get_HomeInProgress(int Control);
        
        /// <summary>
        /// The commanded RPM is read-only, unlike the settable SpindleRPM at DispId 60.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        int get_SpindleCmdRPM(int Control);
        
        /// <summary>
        /// Every call carries an id plus one int, one double and one BSTR payload. Arguments a
        /// given id does not use must still be supplied. The string is marshaled even when empty,
        /// and pbSuccess reports the outcome.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        void command(
                        int Control, 
                        int id, 
                        int iv, 
                        double fv, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bStr, 
                        out bool pbSuccess);
        
        /// <summary>
        /// The line number is a 32-bit int and the axis a 16-bit short. The NCERRORMODE and
        /// NCERRORTYPE enums pass unchecked as integers, and there is no success flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        void AddErrorRecord(int Control, int errnum, NCERRORMODE em, NCERRORTYPE et, int Line, short ax, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Msg);
        
        /// <summary>
        /// A value is addressed by a BSTR region name plus an int index. SetParametricDouble uses
        /// the same addressing, so the same region and index pair reads back what was written.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        void GetParametricDouble(
                        int Control, 
                        int coord, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string region, 
                        int index, 
                        out double pVal, 
                        out bool pbSuccess);
        
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        void SetParametricDouble(
                        int Control, 
                        int coord, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string region, 
                        int index, 
                        double newVal, 
                        out bool pbSuccess);
        
        /// <summary>
        /// The axis character arrives as a 16-bit short rather than a C# char, so display code must
        /// convert it explicitly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(129)]
        void GetSelectedAxisChar(int Control, out short pAxChar);
        
        /// <summary>
        /// CurrentErrorLevel is an NCERRORMODE property per Control; AddErrorRecord takes the same
        /// enum type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        NCERRORMODE get_CurrentErrorLevel(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        void set_CurrentErrorLevel(int Control, NCERRORMODE pVal);
        
        /// <summary>
        /// Length and decimal places come back separately for each axis and unit flag.
        /// SetAxisFormat writes the same pair, and GetAxisFormatStr returns a string form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        void GetAxisFormat(int Control, int coord, short ax, bool bMetric, out int pLen, out int pDecPlaces);
        
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        void GetAxisFormatStr(
                        int Control, 
                        int coord, 
                        short ax, 
                        bool bMetric, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pVal);
        
        /// <summary>
        /// bMetric is part of the key, so setting the format for one unit flag leaves the other
        /// flag's setting to be set by its own call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        void SetAxisFormat(int Control, int coord, short ax, bool bMetric, int len, int decPlaces);

        /// <summary>
        /// Four in/out BSTRs receive the header, message, code and filename, and must be assigned
        /// before the call. The signature pairs with GetNextError: this call also returns pCount
        /// and pChanged, while GetNextError returns a pbMore flag to drive a loop.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        void GetFirstError(
                        int Control, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pHeader, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pMessage, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pCode, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pFilename, 
                        out int pCount, 
                        out int pChanged);
        
        /// <summary>
        /// This has the same four strings as GetFirstError; a caller keeps calling while pbMore is
        /// true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(136)]
        void GetNextError(
                        int Control, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pHeader, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pMessage, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pCode, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pFilename, 
                        out bool pbMore);
        
        /// <summary>
        /// OffsetsUpdateClear takes a clearMask, and OffsetsUpdate returns an int through out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(137)]
        void OffsetsUpdateClear(int Control, int clearMask);
        
        [System.Runtime.InteropServices.DispIdAttribute(138)]
        void OffsetsUpdate(int Control, out int pVal);
        
        /// <summary>
        /// index and pCount use 32-bit ints, and both strings are in/out BSTRs that must be
        /// assigned first. ResetMsgBoxError at DispId 140 takes an errRetVal int for the same
        /// Control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(139)]
        void ReadErrorMsgBoxText(
                        int Control, 
                        int index, 
                        out int pCount, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pText, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pTitle);
        
        /// <summary>
        /// This takes only Control and an int, with no result, so failures surface only as
        /// exceptions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(140)]
        void ResetMsgBoxError(int Control, int errRetVal);
        
        /// <summary>
        /// SaveParametricVars and LoadParametricVars take only Control; there is no success flag
        /// for either.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(141)]
        void SaveParametricVars(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(142)]
        void LoadParametricVars(int Control);
        
        /// <summary>
        /// This resets the cycle time read by GetCycleTime.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(143)]
        void ResetCycleTime(int Control);
        
        /// <summary>
        /// Gauge offsets are addressed by tool, a bMulti flag, a short axis and a unit flag.
        /// SetToolGuageOffset takes the same key plus newVal.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(144)]
        void GetToolGuageOffset(int Control, int coord, int tool, bool bMulti, short ax, bool bMetric, out double pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(145)]
        void SetToolGuageOffset(int Control, int coord, int tool, bool bMulti, short ax, bool bMetric, double newVal);
        
        /// <summary>
        /// Like SetToolGuageOffset, this returns no success flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(146)]
        void AutoSetToolOffset(int Control, int coord, int tool, short axis);
        
        /// <summary>
        /// Work offsets are addressed by a short axis and an NCCOORDTYPE. SetOffsetValue and
        /// ClearOffsetValue add a value and report pbSuccess.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(147)]
        void GetOffsetValue(int Control, int coord, short axis, NCCOORDTYPE t, bool bMetric, out double pVal);
        
        /// <summary>
        /// bConfirm is sent with the value. pbSuccess may be false on a normal return, so callers
        /// must check it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(148)]
        void SetOffsetValue(int Control, int coord, short axis, NCCOORDTYPE t, bool bMetric, bool bConfirm, double newVal, out bool pbSuccess);
        
        /// <summary>
        /// Only the axis and coordinate type are given; pbSuccess reports the result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(149)]
        void AutoSetWorkOffset(int Control, int coord, short axis, NCCOORDTYPE t, out bool pbSuccess);
        
        /// <summary>
        /// SearchText and SearchTextNext take identical parameters, and pbSuccess reports whether
        /// the search succeeded.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(150)]
        void SearchText(int Control, int coord, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string text, bool bMatchCase, out bool pbSuccess);
        
        [System.Runtime.InteropServices.DispIdAttribute(151)]
        void SearchTextNext(int Control, int coord, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string text, bool bMatchCase, out bool pbSuccess);
        
        /// <summary>
        /// bMDI is passed through as a flag, and the text comes back in an in/out BSTR.
        /// SetBufferText writes with the same flag plus a repeat count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(152)]
        void GetBufferText(
                        int Control, 
                        int coord, 
                        bool bMDI, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pVal);
        
        /// <summary>
        /// newVal is in-only and there is no success flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(153)]
        void SetBufferText(int Control, int coord, int repeat, bool bMDI, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// This is the only member without a Control argument, so its five doubles are not tied to
        /// any Control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(154)]
        void GetProcessorClocks(out double pIO, out double pLA, out double pParse, out double pFormat, out double pWrite);

        /// <summary>
        /// This is read-only and returns a 32-bit count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(155)]
        int get_CurrentErrorCount(int Control);
        
        /// <summary>
        /// This is read-only per Control and coord.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(156)]
        int get_BlocksPerSecond(int Control, int coord);
        
        /// <summary>
        /// The flag comes back through out as a converted VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(157)]
        void GetMetricInput(int Control, int coord, out bool pVal);
        
        /// <summary>
        /// Four ints come back in one call: current tool, next tool, holder and holder tool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(158)]
        void GetToolInfo(int Control, int coord, out int pCurrentTool, out int pNextTool, out int pHolder, out int pHolderTool);
        
        /// <summary>
        /// The tool data comes back in a VARIANT, so the object's runtime type must be checked
        /// before use. GetToolDataStruct at DispId 170 returns the same tool's data as a typed
        /// NCTOOL instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(159)]
        void GetToolData(
                        int Control, 
                        int coord, 
                        int tool, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pVal);
        
        /// <summary>
        /// The reset is limited to one NCTOOLOFSTYPE, unlike ZeroAllToolOffsets at DispId 83.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(160)]
        void ZeroAllTypeToolOffsets(int Control, int coord, NCTOOLOFSTYPE type);

        /// <summary>
        /// The line number is a 32-bit int, and pbSuccess reports whether the search succeeded.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(161)]
        void SearchLine(int Control, int coord, int Line, out bool pbSuccess);
        
        /// <summary>
        /// GetAxisMotor maps a short axis to an int motor, and GetMotorAxis maps back. Each has its
        /// own pbSuccess, and the out value should be ignored when it is false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(162)]
        void GetAxisMotor(int Control, int coord, short axis, out int pMotor, out bool pbSuccess);
        
        [System.Runtime.InteropServices.DispIdAttribute(163)]
        void GetMotorAxis(int Control, int coord, int motor, out short pAxis, out bool pbSuccess);
        
        /// <summary>
        /// pAdr is out rather than ref, so it needs no initial value. The position comes back as a
        /// double rather than the string form from GetMotorPosStr.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(164)]
        void GetMotorPos(int Control, int coord, int motor, NCPOSTYPE t, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pAdr, out double pPos, out bool pbSuccess);
        
        /// <summary>
        /// Two arrays come back in parallel, one for addresses and one for positions. Both are
        /// in/out, so the caller passes Array references the server may replace.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(165)]
        void GetAllAxisPos(int Control, int coord, NCPOSTYPE t, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        ref System.Array pvAdrArray, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        ref System.Array pvPosArray, 
                        out bool pbSuccess);
        
        /// <summary>
        /// A single array is returned, with bCoord passed as a flag. pbSuccess reports whether the
        /// array contents are usable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(166)]
        void GetAllAxisPosStr(
                        int Control, 
                        int coord, 
                        NCPOSTYPE t, 
                        bool bCoord, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        ref System.Array pvArray, 
                        out bool pbSuccess);
        
        /// <summary>
        /// Two maximum feedrates come back together as doubles; SetMaxFeedrates writes the same
        /// pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(167)]
        void GetMaxFeedrates(int Control, int coord, out double pMaxPerRev, out double pMaxPerMinute);
        
        [System.Runtime.InteropServices.DispIdAttribute(168)]
        void SetMaxFeedrates(int Control, int coord, double MaxPerRev, double MaxPerMinute);
        
        /// <summary>
        /// This has the same addressing as SetOffsetValue but no bConfirm argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(169)]
        void ClearOffsetValue(int Control, int coord, short axis, NCCOORDTYPE t, bool bMetric, double newVal, out bool pbSuccess);
        
        /// <summary>
        /// pStruct is passed by reference in both directions, so the managed NCTOOL layout must
        /// match the record the server reads and writes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(170)]
        void GetToolDataStruct(
                        int Control, 
                        int coord, 
                        int tool, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        ref NCTOOL pStruct);

        /// <summary>
        /// StartDataCollection takes a sample period in milliseconds and a buffer size, and
        /// pbSuccess reports whether it started. StopDataCollection, DataCollect and the two
        /// read-only properties at DispIds 177 and 178 work with the same collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(171)]
        void StartDataCollection(int Control, int CollectionMSec, int BufferSize, out bool pbSuccess);
        
        [System.Runtime.InteropServices.DispIdAttribute(172)]
        void StopDataCollection(int Control);
        
        /// <summary>
        /// The array is marshaled as a SAFEARRAY of VT_RECORD elements typed NCDATA. Each element
        /// is converted field by field, so the NCDATA declaration must keep the layout the server
        /// uses.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(173)]
        void DataCollect(
                        int Control, 
                        int coord, 
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.OutAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(NCDATA))] ref System.Array pvArray, 
                        out bool pbSuccess);

        /// <summary>
        /// ResetPartsCount and ResetPartsTotal take only Control and return nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(174)]
        void ResetPartsCount(int Control);
        
        [System.Runtime.InteropServices.DispIdAttribute(175)]
        void ResetPartsTotal(int Control);
        
        /// <summary>
        /// The coordinate type and an extended int come back together through out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(176)]
        void GetWorkOffset(int Control, int coord, out NCCOORDTYPE t, out int pExtendedVal);
        
        /// <summary>
        /// This is read-only; there is no setter for this flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(177)]
        bool get_DataCollectionEnabled(int Control);
        
        /// <summary>
        /// This is read-only and returns a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(178)]
        int get_DataCollectionResolution(int Control);
        
        /// <summary>
        /// GetLatheSetXDiameter and SetLatheSetXDiameter use the same Control, coord and bMetric
        /// key, and the value is a double in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(179)]
        void GetLatheSetXDiameter(int Control, int coord, bool bMetric, out double pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(180)]
        void SetLatheSetXDiameter(int Control, int coord, bool bMetric, double newVal);
    }
}
#pragma warning restore CS1591
