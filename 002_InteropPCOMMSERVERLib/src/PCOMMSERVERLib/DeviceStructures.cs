/*
 * Declares the fixed-layout structs and enumerations exchanged with the PCOMMSERVERLib COM server:
 * motor status flag sets, PLC status blocks, position data, upload options, node tables and a few
 * small records. Each struct uses sequential layout with an explicit Pack. The marshaler therefore
 * copies fields in declaration order, with alignment capped at that Pack value, so field order,
 * type and count fix the native byte image. The larger PLC status struct embeds the two small PLC
 * structs as fixed-length inline arrays, so their sizes add straight into its own. The enums give
 * every member an explicit number, so reordering members does not change any value.
 */
namespace PCOMMSERVERLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// All 48 fields are 16-bit shorts and Pack is 2, so the struct is exactly 96 bytes with no
    /// padding. Each status item takes a whole 16-bit field, not a single bit. Inserting, removing
    /// or reordering a field shifts the offset of every field after it.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=2)]
    [System.Runtime.InteropServices.GuidAttribute("D655ABB9-D095-4F96-964B-CA36ADCE3B73")]
    public struct DEVMSNONTURBO {
        
        public short msnt_motor_active;
        
        public short msnt_neg_end_limit_set;
        
        public short msnt_pos_end_limit_set;
        
        public short msnt_handwheel_enable;
        
        public short msnt_phased_motor;
        
        public short msnt_open_loop_mode;
        
        public short msnt_running_a_program;
        
        public short msnt_integrate_mode;
        
        public short msnt_dwell_in_progress;
        
        public short msnt_data_block_error;
        
        public short msnt_desired_velocity_0;
        
        public short msnt_abort_deceleration;
        
        public short msnt_block_request;
        
        public short msnt_home_search_active;
        
        /// <summary>
        /// The ten internal fields are declared from x9 down to x0. Keep that descending order,
        /// because sequential layout matches native slots by position, not by name.
        /// </summary>
        public short msnt_insternal_x9;
        
        public short msnt_insternal_x8;
        
        public short msnt_insternal_x7;
        
        public short msnt_insternal_x6;
        
        public short msnt_insternal_x5;
        
        public short msnt_insternal_x4;
        
        public short msnt_insternal_x3;
        
        public short msnt_insternal_x2;
        
        public short msnt_insternal_x1;
        
        public short msnt_insternal_x0;
        
        /// <summary>
        /// The assigned flag is followed by three cs_1 bit fields, also from high bit to low.
        /// </summary>
        public short msnt_assigned_to_cs;
        
        public short msnt_cs_1_bit_2;
        
        public short msnt_cs_1_bit_1;
        
        public short msnt_cs_1_bit_0;
        
        public short msnt_reserved_y19;
        
        public short msnt_reserved_y18;
        
        public short msnt_reserved_y17;
        
        public short msnt_reserved_y16;
        
        public short msnt_reserved_y15;
        
        public short msnt_amplifier_enabled;
        
        public short msnt_reserved_y13;
        
        public short msnt_reserved_y12;
        
        public short msnt_stop_on_position_limit;
        
        public short msnt_home_complete;
        
        public short msnt_reserved_y9;
        
        public short msnt_phasing_search_error;
        
        public short msnt_tigger_move;
        
        public short msnt_integ_fatal_follow_err;
        
        public short msnt_i2t_amp_fault_error;
        
        public short msnt_backlash_direction_flag;
        
        public short msnt_amp_fault_error;
        
        public short msnt_fault_following_error;
        
        public short msnt_warning_following_error;
        
        public short msnt_in_position_true;
    }
    
    /// <summary>
    /// Like DEVMSNONTURBO this is 48 shorts, or 96 bytes, but the order differs. For example, the
    /// fifth slot at byte offset 8 is msnt_phased_motor there and mst_amplifier_enable here. A
    /// buffer filled for one layout therefore cannot be read through the other.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=2)]
    [System.Runtime.InteropServices.GuidAttribute("F655ABB9-D995-4F86-964B-CA37ADCE3B73")]
    public struct DEVMSTURBO {
        
        public short mst_motor_active;
        
        public short mst_neg_end_limit_set;
        
        public short mst_pos_end_limt_set;
        
        public short mst_ext_servo_algo_ena;
        
        public short mst_amplifier_enable;
        
        public short mst_open_loop_mode;
        
        public short mst_move_time_active;
        
        public short mst_integrate_mode;
        
        public short mst_dwell_in_progress;
        
        public short mst_data_block_error;
        
        public short mst_desired_velocity_0;
        
        public short mst_abort_decelerate_progs;
        
        public short mst_block_request;
        
        public short mst_home_search_progs;
        
        public short mst_user_written_phase_ena;
        
        public short mst_user_written_servo_ena;
        
        public short mst_y_addrs_commute;
        
        public short mst_commutation_enable;
        
        public short mst_pos_follow_offset_mode;
        
        public short mst_pos_follow_enable;
        
        public short mst_capture_error_anable;
        
        public short mst_software_capt_enable;
        
        public short mst_sign_magnitude_servo;
        
        public short mst_rapid_max_velocity;
        
        /// <summary>
        /// Four cs_1 bit fields and then four axis definition bit fields follow, each group from
        /// bit 3 down to bit 0.
        /// </summary>
        public short mst_cs_1_bit_3;
        
        public short mst_cs_1_bit_2;
        
        public short mst_cs_1_bit_1;
        
        public short mst_cs_1_bit_0;
        
        public short mst_cs_axis_def_bit_3;
        
        public short mst_cs_axis_def_bit_2;
        
        public short mst_cs_axis_def_bit_1;
        
        public short mst_cs_axis_def_bit_0;
        
        public short mst_assigned_to_cs;
        
        public short mst_reserver_for_future;
        
        public short mst_forground_in_position;
        
        public short mst_desired_position_stop;
        
        public short mst_stop_on_position_limit;
        
        public short mst_home_complete;
        
        public short mst_motor_phase_request;
        
        public short mst_phasing_search_error;
        
        public short mst_tigger_move;
        
        public short mst_integ_fatal_following_err;
        
        public short mst_i2t_amp_fault_error;
        
        public short mst_backlash_direction_flag;
        
        public short mst_amp_fault_error;
        
        public short mst_fault_error_exceeded;
        
        public short mst_warning_error_exceeded;
        
        public short mst_in_postion_true;
    }
    
    /// <summary>
    /// Five ints under Pack=4 give 20 bytes with no padding. That size is the stride of each
    /// element in the plcc array of DEVTOTAL_PLC_STATUS_STRUCT.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
    [System.Runtime.InteropServices.GuidAttribute("4285678F-0504-49C0-AD56-9E50DC6609EC")]
    public struct DEVPLCC_STATUS_STRUCT {
        
        public int plcc_loaded;
        
        public int plcc_enabled;
        
        public int plcc_start_addr;
        
        public int plcc_end_addr;
        
        public int plcc_size;
    }
    
    /// <summary>
    /// Four ints give 16 bytes. That size is the stride of each element in the plc array of
    /// DEVTOTAL_PLC_STATUS_STRUCT.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
    [System.Runtime.InteropServices.GuidAttribute("3AE1BF80-C9DB-421D-9810-F922C7F48353")]
    public struct DEVPLC_STATUS_STRUCT {
        
        public int plc_enabled;
        
        public int plc_start_addr;
        
        public int plc_end_addr;
        
        public int plc_size;
    }
    
    /// <summary>
    /// Values start at 1, so a zero-initialized or unset value matches no named member, and
    /// Enum.IsDefined returns false for it.
    /// </summary>
    public enum DEVPMACFIRMWARETYPE {
        
        DEV_PID = 1,
        
        DEV_ESA = 2,
        
        DEV_LHB = 3,
    }
    
    /// <summary>
    /// Members run from 1 to 12 with no gaps. Zero, or any number above 12, is still a legal enum
    /// value, but it formats as a plain number rather than a name.
    /// </summary>
    public enum DEVPMACTYPE {
        
        DEV_PT_PMAC1 = 1,
        
        DEV_PT_PMAC2 = 2,
        
        DEV_PT_PMACUL = 3,
        
        DEV_PT_GEOPMAC = 4,
        
        DEV_PT_PMAC = 5,
        
        DEV_PT_PMAC1T = 6,
        
        DEV_PT_PMAC2T = 7,
        
        DEV_PT_PMACUT = 8,
        
        DEV_PT_UMAC = 9,
        
        DEV_PT_QMAC = 10,
        
        DEV_PT_PMAC1TSM = 11,
        
        DEV_PT_PMAC2TSM = 12,
    }
    
    /// <summary>
    /// Under Pack=8 the next field is aligned to the smaller of 8 and its type's own alignment. The
    /// padding after the 4-byte tag_type is therefore 0 or 4 bytes, depending on that type.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
    [System.Runtime.InteropServices.GuidAttribute("6387F23B-2BCC-4865-A016-C9D6677B44DE")]
    public struct DEVPOSDATA {
        
        public int tag_type;

        public __MIDL___MIDL_itf_PmacServer_0000_0001 U1;
    }
    
    /// <summary>
    /// Eight doubles give 64 bytes. Each sits on an 8-byte boundary, so Pack=8 adds no padding.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
    [System.Runtime.InteropServices.GuidAttribute("0F4295F0-D83B-4DEA-A27E-60E8ADFBA6D6")]
    public struct DEVPOSDATASTRUCT {
        
        public double servocount;
        
        public double x;
        
        public double y;
        
        public double z;
        
        public double xfe;
        
        public double yfe;
        
        public double zfe;
        
        public double feMag;
    }
    
    /// <summary>
    /// Unlike the other enums this one starts at 0. A default or zero-filled value therefore reads
    /// as DEV_PRG_STOP, and it cannot be told apart from an explicit stop.
    /// </summary>
    public enum DEVPROGRAMMODE {
        
        DEV_PRG_STOP = 0,
        
        DEV_PRG_RUN = 1,
        
        DEV_PRG_STEP = 2,
        
        DEV_PRG_HOLD = 3,
        
        DEV_PRG_JOGHOLD = 4,
        
        DEV_PRG_JOGSTOP = 5,
    }
    
    /// <summary>
    /// Size is 3 ints (12 bytes), plus 32 × 16 bytes for plc (512), plus 32 × 20 bytes for plcc
    /// (640), giving 1164 bytes. Everything stays 4-byte aligned, so no padding is added.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
    [System.Runtime.InteropServices.GuidAttribute("886BD577-3E89-4888-A1B8-5D5B499B63EC")]
    public struct DEVTOTAL_PLC_STATUS_STRUCT {
        
        public int num_plc;
        
        public int num_plcc;
        
        public int I5;
        
        /// <summary>
        /// ByValArray stores exactly 32 elements inline rather than a pointer. When marshaling to
        /// native memory, a managed array with fewer than 32 elements causes an ArgumentException.
        /// Unmarshaling from native memory creates a fresh 32-element array.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=32, ArraySubType=(System.Runtime.InteropServices.UnmanagedType)80)]
        public DEVPLC_STATUS_STRUCT[] plc;
        
        /// <summary>
        /// This array follows the 512 bytes of plc elements, so it starts at byte offset 524.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=32, ArraySubType=(System.Runtime.InteropServices.UnmanagedType)80)]
        public DEVPLCC_STATUS_STRUCT[] plcc;
    }
    
    /// <summary>
    /// Two uints (8 bytes) plus three inline arrays of 64 uints (256 bytes each) give 776 bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
    [System.Runtime.InteropServices.GuidAttribute("487269C0-F8D0-4427-964E-255062AB06AD")]
    public struct DEVULTRALIGHT_INFO {
        
        public uint dwNumActiveNodes;
        
        public uint dwNumMACROStations;
        
        /// <summary>
        /// As with the PLC arrays, each of the three 64-element arrays must hold at least 64 items
        /// before the struct is marshaled to native code. A zero-initialized struct has these
        /// arrays set to null.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=64, ArraySubType=(System.Runtime.InteropServices.UnmanagedType)80)]
        public uint[] dwNodeActive;
        
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=64, ArraySubType=(System.Runtime.InteropServices.UnmanagedType)80)]
        public uint[] dwIsIONode;
        
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=64, ArraySubType=(System.Runtime.InteropServices.UnmanagedType)80)]
        public uint[] dwMACROStationID;
    }
    
    /// <summary>
    /// Sixteen shorts under Pack=2 give 32 bytes with no padding. Each option takes its own 16-bit
    /// field in the order shown.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=2)]
    [System.Runtime.InteropServices.GuidAttribute("D377ABB9-D435-4F35-975B-CA47ADCE3B77")]
    public struct DEVUPLOAD {
        
        public short single_backup;
        
        public short user_backup;
        
        public short coord_sys;
        
        public short important_register;
        
        public short motion;
        
        public short plc;
        
        public short comp_tables;
        
        public short plcc;
        
        public short pvar;
        
        public short qvar;
        
        public short mvar;
        
        public short ivar;
        
        public short option_16;
        
        public short option_16e;
        
        public short macro;
        
        public short racro_ring_order;
    }
    
    /// <summary>
    /// Three ints give 12 bytes, laid out in the order type_addr, data1, data2.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
    [System.Runtime.InteropServices.GuidAttribute("393DA2FF-814B-4B76-A27A-9CD4E22DCA61")]
    public struct DEVVBGWFORMAT {
        
        public int type_addr;
        
        public int data1;
        
        public int data2;
    }
    
    /// <summary>
    /// Four uints give 16 bytes with no padding. Their declared order fixes the byte offsets 0, 4,
    /// 8 and 12.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
    [System.Runtime.InteropServices.GuidAttribute("4A568FA4-62CE-485D-B412-2A5D7CEFB59B")]
    public struct DEVWTG_EX {
        
        public uint DEVCOM_TO_G;
        
        public uint DEVENC_TO_G;
        
        public uint DEVDAC_TO_G;
        
        public uint DEVCUR_TO_G;
    }
}
