/*
 * Turns script calls into commands for a motion controller. Each queued command asks
 * GetAvailableLine for one of four command lines, writes its parameters into that line's block of
 * 25 P-variables, writes a nonzero command code into the block's first variable last, and then
 * lets NextLine move the shared pointer P3002 on. Named teach points and frames are looked up in
 * lists that prefer an attached "TeachCtrl" tool's lists, and PrevPoint keeps the last commanded
 * pose as the start of the next arc. Digital I/O can also be read and written at once through
 * M-variables, and weld parameters come from named cells of an Excel workbook.
 */
using System;
using System.Threading;

using System.Collections;
using System.Windows.Forms;


namespace SolviRex
{
    //Purpose: Used to send profile instructions from main computer to robot motion controller.

    public class RobotScript
    {
        public VarStructure[] V;	            // Shared Variables Array
        public ToolBase[] Tool;		            // Attached tools
        public LogClass Log;		            // Logging object pointer
        public ControllerBase Controller;	    // Robot controller object Pointer

        /// <summary>
        /// Set by WeldFileClose from the Tool slot named "ExcelTool". WeldStart, WeldUpdate and
        /// WeldStop refuse to run unless both it and its XL application are non-null, and
        /// EndProgram clears XL again.
        /// </summary>
        public ToolExcel ExcelTool;             // Shared Excel tool, if it exists

        /// <summary>
        /// Last commanded pose, used by MoveCircularTo as the start of the arc. MoveLinearTo and
        /// MoveCircularTo update it, and MoveJointTo updates it for types 0, 1, 3 and 4. Frame,
        /// speed, delay and weld commands leave it alone.
        /// </summary>
        TeachPoint PrevPoint;
        /// <summary>
        /// Names for digital inputs 1 to 24, stored at index number minus 1. The name overloads
        /// search these and take the first match. Every entry starts as "Default", so a lookup of
        /// "Default" finds the lowest-numbered input that was never renamed.
        /// </summary>
        string[] DigInputName;
        /// <summary>
        /// Output names, with the same 1-based numbering and first-match rule as the input names.
        /// </summary>
        string[] DigOutputName;

	    /// <summary>
	    /// Reads go to the TeachCtrl tool's teach point list when one is attached, otherwise to the
	    /// local list. Writes only replace the local field. CreatePoint therefore adds to the
	    /// tool's list whenever that tool is present, and the lookups see the same list.
	    /// </summary>
	    ArrayList TP { get { return TeachList(0) ?? tp; } set { tp = value; } }
	    ArrayList UF { get { return TeachList(1) ?? uf; } set { uf = value; } }
	    ArrayList TF { get { return TeachList(2) ?? tf; } set { tf = value; } }
	    /// <summary>
	    /// Fallback lists, used only while no TeachCtrl tool is found. The constructor fills them
	    /// with empty lists.
	    /// </summary>
	    ArrayList tp, uf, tf;

        /// <summary>The teach points (0), user frames (1) or tool frames (2) of the tool named "TeachCtrl", if there is one.</summary>
        ArrayList TeachList(int Which)
        {
            // Tool is null until the owner assigns it, so lookups made during construction fall
            // back to the local lists. The first matching tool wins, and any Which other than 0 or
            // 1 selects the tool frames.
            if (Tool != null)
                foreach (ToolBase T in Tool)
                    if (T is ToolTeachPoint && T.Name == "TeachCtrl")
                        return Which == 0 ? ((ToolTeachPoint)T).TP : Which == 1 ? ((ToolTeachPoint)T).UF : ((ToolTeachPoint)T).TF;
            return null;
        }


        /********************************************
         * Creates a new robot motion object        *
         * and initializes the user defined points. *
         ********************************************/
        public RobotScript()
        {
            ExcelTool = null;

            // The default arc start is a type 0 pose at the origin. A MoveCircularTo issued before
            // any linear, joint or circular move therefore computes its circle from 0,0,0.
            PrevPoint = new TeachPoint("Default", 0, 0, 0, 0, 0, 0, 0);

		    // These assignments reach the backing fields through the setters. The getters may
		    // still hand out a tool's lists later, once Tool is set.
		    TP	  = new ArrayList();
		    UF		= new ArrayList();
		    TF		= new ArrayList();

            // 24 entries each, matching the 1 to 24 range that every I/O method checks.
            DigInputName = new string[24];
            for (int i=0; i<24; i++)
                DigInputName[i] = "Default";

            DigOutputName = new string[24];
            for (int i = 0; i < 24; i++)
                DigOutputName[i] = "Default";
	    }






















        /// <summary>
        /// Reports a script line number to the tool in slot 39 when that slot holds the tool named
        /// "CodeCtrl", then pauses 200 ms, which slows each reported line by that much. Tool must
        /// be assigned and have at least 40 slots, since slot 39 is indexed directly. The result is
        /// 0 in every case.
        /// </summary>
        public int LineNumber(int Num)
        {
            if (Tool[39] != null && Tool[39].Name == "CodeCtrl")
            { 
			    ToolCode Tc = (ToolCode)Tool[39];
			    Tc.CurrentLine = Num; 
			    Thread.Sleep(200); 
		    }
		    return 0;
        }


































        /*****************************/

	    /**  OPEN / CLOSE COMMANDS  **/

        public int SetDigitalInputName(int Num, string NewName)
        {
            // Numbers are 1-based: input 1 is stored at index 0. Names are not checked for
            // duplicates, and a later name lookup returns the lowest number carrying that name.
            if (Num >= 1 && Num <= 24)
            {
			    DigInputName[Num-1] = NewName;
			    return 0;
		    }
		    SendOutputMsg("SetDigitalInputName Error! Input number is out of range.");
		    return -1;
        }


        /// <summary>
        /// Same 1 to 24 rule as the inputs. Renaming an output replaces its earlier name, which
        /// then no longer resolves.
        /// </summary>
        public int SetDigitalOutputName(int Num, string NewName)
        {
            if (Num >= 1 && Num <= 24)
            {
                DigOutputName[Num - 1] = NewName;
                return 0;
            }
            SendOutputMsg("SetDigitalOutputName Error! Output number is out of range.");
            return -1;
        }
























	    /*****************************/

	    /**  DEFINE / SET COMMANDS  **/

        public int CreatePoint(string NewName, int NewType, double NewX, double NewY, double NewZ, double NewRoll, double NewPitch, double NewYaw)
        {
		    // Appends without checking for an existing name. MoveLinearTo and MoveJointTo(string)
		    // take the first match, while the two-point joint and circular lookups take the last,
		    // so a duplicate name can resolve to different points in each.
		    TeachPoint Pt = new TeachPoint(NewName, NewType, NewX, NewY, NewZ, NewRoll, NewPitch, NewYaw);
		    TP.Add(Pt); 
		    return 0;
	    }

        /// <summary>
        /// Appends to UF, which is the TeachCtrl tool's user-frame list when that tool is attached.
        /// SetUserFrame(string) later picks the first frame with a matching name.
        /// </summary>
        public int CreateUserFrame(string NewName, double NewX, double NewY, double NewZ, double NewRoll, double NewPitch, double NewYaw)
        {
		    Frame Fr = new Frame(NewName, NewX, NewY, NewZ, NewRoll, NewPitch, NewYaw);
		    UF.Add(Fr);
		    return 0;
	    }

	    /// <summary>
	    /// Appends to TF, the tool's tool-frame list when present. SetToolFrame(string) picks the
	    /// first frame with a matching name.
	    /// </summary>
	    public int CreateToolFrame(string NewName, double NewX, double NewY, double NewZ, double NewRoll, double NewPitch, double NewYaw)
        {
		    Frame Fr = new Frame(NewName, NewX, NewY, NewZ, NewRoll, NewPitch, NewYaw);
		    TF.Add(Fr);
		    return 0;
	    }






















	    /*********************/

	    /**  I/O COMMANDS  **/

        public int SetDigitalOutput(string Name, int Val)
        {
		    // Linear search over the 24 output names. The first match forwards its 1-based number,
		    // so the result codes are those of SetDigitalOutput(int).
		    for (int i=0; i<24; i++)
            { 
			    if (DigOutputName[i] == Name) 
				    return SetDigitalOutput(i+1, Val); 
		    }
            SendOutputMsg("SetDigitalOutput Error! Unable to locate output: " + Name);
		    return -1;
	    }

	    /// <summary>
	    /// Writes the output immediately, outside the command-line queue, so it does not wait for
	    /// queued motions; SetDigitalSynchOutput is the queued form. Output n maps to M-variable
	    /// n+7123, e.g. output 1 with value 1 sends "M7124=1" to a PMAC controller.
	    /// </summary>
	    public int SetDigitalOutput(int Num, int Val)
        {
            if (Num<1 || Num>24) return -1;

            // The controller kind is chosen by its full type name. A controller of any other type
            // gets nothing written, and the method still returns 0.
            if (Controller.GetType().ToString() == "SolviRex.ControllerPMAC")
            {  
                string Cmd = string.Format("M{0:D}={1:D}", Num+7123, Val); 
                Controller.GetResponse(0, Cmd, out string _);
            }

            if (Controller.GetType().ToString() == "SolviRex.ControllerSimPMAC")
            { 
                // The simulated controller takes a VarStructure instead of text. Type 3 is used
                // with the M-number here, while the P-variable writes elsewhere in this class use
                // Type 1.
                VarStructure V = new VarStructure();
                V.DeviceAddress = 0; V.IndexVar = -1; V.Type = 3; V.Number = Num+7123; 
                Controller.WriteVariable(V, Val, 0); 
            }

            return 0;
        }

        public int GetDigitalOutput(string Name, out int Val)
        {
            for (int i = 0; i < 24; i++)
            {
                if (DigOutputName[i] == Name)
                    return GetDigitalOutput(i + 1, out Val);
            }
            // Val is set to 0 on a failed lookup as well, so callers must check the -1 result
            // rather than the value.
            Val = 0;
            SendOutputMsg("GetDigitalOutput Error! Unable to locate output: " + Name);
            return -1;
        }

        /// <summary>
        /// Output n is read back from M(n+7123). The text reply is parsed with Convert.ToInt32,
        /// which throws on a reply that is not an integer, and that exception is not caught here.
        /// </summary>
        public int GetDigitalOutput(int Num, out int Val)
        {
            Val = 0;
            if (Num < 1 || Num > 24) return -1;

            if (Controller.GetType().ToString() == "SolviRex.ControllerPMAC")
            { 
                string Cmd = string.Format("M{0:D}", Num+7123); 
                Controller.GetResponse(0, Cmd, out string Response);
                Val = Convert.ToInt32(Response);
            }

            if (Controller.GetType().ToString() == "SolviRex.ControllerSimPMAC")
            { 
                VarStructure V = new VarStructure(); 
                V.DeviceAddress = 0; V.IndexVar = -1; V.Type = 3; V.Number = Num+7123; 
                Controller.ReadVariable(V, out double fVal, out string sVal);
                // The simulated reading arrives as a double and is truncated toward zero by the
                // cast.
                Val = (int)fVal;
            }
            return 0;
        }

        public int GetDigitalInput(string Name, out int Val)
        {
            for (int i = 0; i < 24; i++)
            {
                if (DigInputName[i] == Name)
                    return GetDigitalInput(i + 1, out Val);
            }
            Val = 0;
            SendOutputMsg("GetDigitalInput Error! Unable to locate input: " + Name);
            return -1;
        }

	    /// <summary>
	    /// Inputs use a block 100 below the outputs: input n is M(n+7023), so input 1 reads
	    /// "M7024". An unrecognised controller type leaves Val at 0 and still returns 0.
	    /// </summary>
	    public int GetDigitalInput(int Num, out int Val)
        {
		    Val=0;
		    if(!(Num>=1 && Num<=24)) return -1;

		    if(Controller.GetType().ToString()=="SolviRex.ControllerPMAC") 
		    {  
                string Cmd = string.Format("M{0:D}", Num+7023);
                Controller.GetResponse(0, Cmd, out string Response);
                Val = Convert.ToInt32(Response);
		    }

		    if(Controller.GetType().ToString()=="SolviRex.ControllerSimPMAC") 
		    { 
                VarStructure V = new VarStructure();
                V.DeviceAddress=0; V.IndexVar=-1; V.Type=3; V.Number=Num+7023; 
                Controller.ReadVariable(V, out double fVal, out string sVal);
			    Val = (int)fVal;
		    }
		    return 0;
	    }

	    /// <summary>
	    /// First input carrying the name is waited on. An unknown name logs an error and returns -1
	    /// at once.
	    /// </summary>
	    public int WaitForDigitalInput(string Name, int Val)
        {
		    for (int i=0; i<24; i++)
            {
			    if (DigInputName[i]==Name)
				    return WaitForDigitalInput(i+1, Val);					
		    }
		    SendOutputMsg("WaitForDigitalInput Error! Unable to locate input: "+Name);
		    return -1;
	    }

        /// <summary>
        /// Polls GetDigitalInput back to back, with no sleep and no timeout, until the reading
        /// equals Val. The only early exit is a -1 from GetDigitalInput, which happens for a number
        /// outside 1 to 24. The calling thread stays blocked the whole time.
        /// </summary>
        public int WaitForDigitalInput(int Num, int Val)
        {
            int dVal;
            int bDone = 0;

            while (bDone == 0)
            {
	            if(GetDigitalInput(Num, out dVal) != 0) return -1;
                if (Val == dVal) bDone = 1;
            }
            return 0;
        }























	    /**********************/

	    /**  MOTION COMMANDS  **/

        public int SendOutputMsg(string Msg)
        {
            // Every log line carries the "ROBOTSCRIPT: " prefix. Log must be assigned before any
            // error path runs.
            Log.Update("ROBOTSCRIPT: "+Msg);
            return 0;
        }

        public int SetLinearSpeed(double mmpersec)
        {
            int Line = GetAvailableLine();
		    if(Line < 0) return -1;

            string Cmd;
		    string Response;

		    if(Controller.GetType().ToString()=="SolviRex.ControllerPMAC")
		    { 
			    int LinearSpeedNew = 1;
			    int LinearSpeedSet = 0;

			    Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:D} P{4:D}={5:F4}",
				    3101+Line*25, LinearSpeedNew,
				    3102+Line*25, LinearSpeedSet,
				    3103+Line*25, mmpersec); 
                Controller.GetResponse(0, Cmd, out Response);
			    // The code variable is written last, after all parameters of the line.
			    // GetAvailableLine treats a nonzero code as a busy line.
			    Cmd = string.Format("P{0:D}=1", 3100+Line*25); 
                Controller.GetResponse(0, Cmd, out Response);
		    }

		    if(Controller.GetType().ToString()=="SolviRex.ControllerSimPMAC")
		    { 
                VarStructure V = new VarStructure();
                V.DeviceAddress=0; V.IndexVar=-1;
			    // The simulated branch writes no new/set flags, so the speed lands in base+1
			    // rather than base+3 as in the PMAC text.
			    V.Type=1; V.Number=3101+Line*25; Controller.WriteVariable(V, mmpersec, 4);
			    V.Number=3100+Line*25; Controller.WriteVariable(V, 1, 0);
		    }

            // P3002 moves to the next line only after the command is fully written, so the
            // following command waits on the next line.
            NextLine(Line);
		    return 0;
	    }

	    /// <summary>
	    /// The first teach point with the name wins. The lookup goes through TP, so it sees the
	    /// TeachCtrl tool's list when present.
	    /// </summary>
	    public int MoveLinearTo(string PointName)
        {
		    for (int i=0; i<TP.Count; i++)
            {
			    TeachPoint Pt = (TeachPoint)TP[i];
			    if (Pt.Name == PointName)
				    return MoveLinearTo(Pt);					
		    }
		    SendOutputMsg("MoveLinearTo Error! Unable to locate point: "+PointName);
		    return -1;
	    }

        public int MoveLinearTo(TeachPoint Pt)
        {
		    return MoveLinearTo(Pt.Type, Pt.X, Pt.Y, Pt.Z, Pt.Roll, Pt.Pitch, Pt.Yaw);
	    }

        public int MoveLinearTo(int Type, double X, double Y, double Z, double Roll, double Pitch, double Yaw)
        {
		    if (Type!=0 && Type!=1) 
            {
			    SendOutputMsg("MoveLinearTo Error! Invalid teachpoint type.");
			    return -1;
		    }

		    int Line = GetAvailableLine();
		    if(Line < 0) return -1;

		    string Cmd;
		    string Response;

		    if(Controller.GetType().ToString()=="SolviRex.ControllerPMAC")
		    { 
			    int LinearMoveNew = 1;
			    int LinearMoveSet = 0;

			    Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:D}", 
				    3101+Line*25, LinearMoveNew,
				    3102+Line*25, LinearMoveSet); 
                Controller.GetResponse(0, Cmd, out Response);

			    Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
				    3103+Line*25, X,
				    3104+Line*25, Y,
				    3105+Line*25, Z); 
                Controller.GetResponse(0, Cmd, out Response);

			    Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
				    3106+Line*25, Roll,
				    3107+Line*25, Pitch,
				    3108+Line*25, Yaw); 
                Controller.GetResponse(0, Cmd, out Response);

			    Cmd = string.Format("P{0:D}={1:D}", 3109+Line*25, Type); 
                Controller.GetResponse(0, Cmd, out Response);

			    Cmd = string.Format("P{0:D}=2", 3100+Line*25); 
                Controller.GetResponse(0, Cmd, out Response);

		    }

		    if(Controller.GetType().ToString()=="SolviRex.ControllerSimPMAC")
		    { 
                VarStructure V = new VarStructure();
                V.DeviceAddress=0; V.IndexVar=-1;
			    // Without the flags the simulated layout shifts down by two: X to Yaw occupy
			    // base+1 to +6 and the type base+7.
			    V.Type=1; V.Number=3101+Line*25; Controller.WriteVariable(V, X, 4);
			    V.Number=3102+Line*25; Controller.WriteVariable(V, Y, 4);
			    V.Number=3103+Line*25; Controller.WriteVariable(V, Z, 4);
			    V.Number=3104+Line*25; Controller.WriteVariable(V, Roll, 4);
			    V.Number=3105+Line*25; Controller.WriteVariable(V, Pitch, 4);
			    V.Number=3106+Line*25; Controller.WriteVariable(V, Yaw, 4);
			    V.Number=3107+Line*25; Controller.WriteVariable(V, Type, 0);
			    V.Number=3100+Line*25; Controller.WriteVariable(V, 2, 0);
		    }

		    // The pose is stored as passed, so after a type 1 move PrevPoint holds those values
		    // with type 1, not a resolved absolute position. MoveCircularTo uses PrevPoint's X, Y
		    // and Z as its start as they stand. This runs even when the controller matched neither
		    // type.
		    PrevPoint.Set("Default", Type, X, Y, Z, Roll, Pitch, Yaw);
            NextLine(Line);
		    return 0;
	    }

        /// <summary>
        /// Queued form of an output change, code 3: the output number goes to base+3 and the value
        /// to base+4. Unlike the direct SetDigitalOutput, it sends PMAC text through GetResponse
        /// whatever the controller type, and the range check happens before a line is claimed.
        /// </summary>
        public int SetDigitalSynchOutput(int Num, int Val)
        {
            if (Num < 1 || Num > 24) return -1;

            int Line = GetAvailableLine();
            if (Line < 0) return -1;

            string Cmd;
            string Response;

            int DigitalOutputTypeNew = 1;
            int DigitalOutputTypeSet = 0;

            Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:D}",
                3101 + Line * 25, DigitalOutputTypeNew,
                3102 + Line * 25, DigitalOutputTypeSet);
            Controller.GetResponse(0, Cmd, out Response);

            Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:D}",
                3103 + Line * 25, Num,
                3104 + Line * 25, Val);
            Controller.GetResponse(0, Cmd, out Response);

            Cmd = string.Format("P{0:D}=3", 3100 + Line * 25);
            Controller.GetResponse(0, Cmd, out Response);

            NextLine(Line);
            return 0;
        }

        /// <summary>
        /// The first frame in TF with the name wins.
        /// </summary>
        public int SetToolFrame(string FrameName)
        {
            for (int i = 0; i < TF.Count; i++)
            {
                Frame Fr = (Frame)TF[i];
                if (Fr.Name == FrameName)
                    return SetToolFrame(Fr);
            }
            SendOutputMsg("SetToolFrame Error! Unable to locate tool frame: " + FrameName);
            return -1;
        }

        public int SetToolFrame(Frame Fr)
        {
            return SetToolFrame(Fr.X, Fr.Y, Fr.Z, Fr.Roll, Fr.Pitch, Fr.Yaw);
        }

        /// <summary>
        /// Code 4, with the frame's offset at base+3 to +5 and its rotation at base+6 to +8, sent
        /// as PMAC text for any controller type. PrevPoint is not touched, so a following circular
        /// move still starts from the last commanded pose.
        /// </summary>
        public int SetToolFrame(double X, double Y, double Z, double Roll, double Pitch, double Yaw)
        {
            int Line = GetAvailableLine();
            if (Line < 0) return -1;

            string Cmd;
            string Response;

            int ToolFrameNew = 1;
            int ToolFrameSet = 0;

            Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:D}",
                3101 + Line * 25, ToolFrameNew,
                3102 + Line * 25, ToolFrameSet);
            Controller.GetResponse(0, Cmd, out Response);

            Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
                3103 + Line * 25, X,
                3104 + Line * 25, Y,
                3105 + Line * 25, Z);
            Controller.GetResponse(0, Cmd, out Response);

            Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
                3106 + Line * 25, Roll,
                3107 + Line * 25, Pitch,
                3108 + Line * 25, Yaw);
            Controller.GetResponse(0, Cmd, out Response);

            Cmd = string.Format("P{0:D}=4", 3100 + Line * 25);
            Controller.GetResponse(0, Cmd, out Response);

            NextLine(Line);
            return 0;
        }

	    /// <summary>
	    /// The first frame in UF with the name wins.
	    /// </summary>
	    public int SetUserFrame(string FrameName)
        {
            for (int i = 0; i < UF.Count; i++)
            {
                Frame Fr = (Frame)UF[i];
                if (Fr.Name == FrameName)
                    return SetUserFrame(Fr);
            }
            SendOutputMsg("SetUserFrame Error! Unable to locate user frame: " + FrameName);
            return -1;
        }

        public int SetUserFrame(Frame Fr)
        {
            return SetUserFrame(Fr.X, Fr.Y, Fr.Z, Fr.Roll, Fr.Pitch, Fr.Yaw);
        }

        /// <summary>
        /// Same parameter layout as SetToolFrame, but code 5.
        /// </summary>
        public int SetUserFrame(double X, double Y, double Z, double Roll, double Pitch, double Yaw)
        {
		    int Line = GetAvailableLine();
		    if(Line < 0) return -1;

		    string Cmd;
		    string Response;

		    int UserFrameNew = 1;
		    int UserFrameSet = 0;

		    Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:D}", 
			    3101+Line*25, UserFrameNew,
			    3102+Line*25, UserFrameSet); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			    3103+Line*25, X,
			    3104+Line*25, Y,
			    3105+Line*25, Z); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			    3106+Line*25, Roll, 
			    3107+Line*25, Pitch, 
			    3108+Line*25, Yaw); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}=5", 3100+Line*25); 
            Controller.GetResponse(0, Cmd, out Response);

            NextLine(Line);
            return 0;
        }

	    /// <summary>
	    /// Code 6, with the delay in milliseconds written as an integer at base+3. This method does
	    /// not itself wait; it returns as soon as the command is written.
	    /// </summary>
	    public int Delay(int ms)
        {
		    int Line = GetAvailableLine();
		    if(Line < 0) return -1;

		    string Cmd;
		    string Response;

		    int DelayTypeNew = 1;
		    int DelayTypeSet = 0;

		    Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:D}",
			    3101+Line*25, DelayTypeNew,
			    3102+Line*25, DelayTypeSet); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}={1:D}", 3103+Line*25, ms); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}=6", 3100+Line*25); 
            Controller.GetResponse(0, Cmd, out Response);

            NextLine(Line);
		    return 0;
	    }

        /// <summary>
        /// Code 7, with base+3 set to 1; it then blocks until the controller reads base+3 back as
        /// 0. Unlike the other queued commands, this one waits for its own line before returning.
        /// </summary>
        public int WaitForMoves()
        {
            int Line = GetAvailableLine();
            if (Line < 0) return -1;

            string Cmd;
            string Response;

            int MotionDoneTypeNew = 1;
            int MotionDoneTypeSet = 0;

            Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:D}",
                3101 + Line * 25, MotionDoneTypeNew,
                3102 + Line * 25, MotionDoneTypeSet);
            Controller.GetResponse(0, Cmd, out Response);

            Cmd = string.Format("P{0:D}=1", 3103 + Line * 25);
            Controller.GetResponse(0, Cmd, out Response);

            Cmd = string.Format("P{0:D}=7", 3100 + Line * 25);
            Controller.GetResponse(0, Cmd, out Response);

            int bComplete = 0;
            // Polls without sleep or timeout. A reply that Convert.ToInt32 cannot parse throws out
            // of the method. NextLine runs only after the flag reads 0.
            while (bComplete == 0)
            {

                Cmd = string.Format("P{0:D}", 3103 + Line * 25);
                Controller.GetResponse(0, Cmd, out Response);

                if (Convert.ToInt32(Response) == 0)
                {
                    bComplete = 1;
                }
            }

            NextLine(Line);
            return 0;
        }




	    /// <summary>
	    /// First match by name. Types 0 and 1 move the pose, and type 2 moves only the two external
	    /// axes.
	    /// </summary>
	    public int MoveJointTo(string PointName)
        {
		    for (int i=0; i<TP.Count; i++)
            {
			    TeachPoint Pt = (TeachPoint)TP[i];
			    if (Pt.Name == PointName)
				    return MoveJointTo(Pt);					
		    }
            SendOutputMsg("MoveJointTo Error! Unable to locate point: " + PointName);
            return -1;
	    }

        public int MoveJointTo(TeachPoint Pt)
        {
		    // Type 2 points carry the external axis positions in X and Y, and the pose fields are
		    // sent as zeros. Any other type logs an error and returns -1.
		    if( (Pt.Type==0)||(Pt.Type==1) ) return MoveJointTo(Pt.Type, Pt.X, Pt.Y, Pt.Z, Pt.Roll, Pt.Pitch, Pt.Yaw, 0, 0);
		    if(Pt.Type==2) 					 return MoveJointTo(Pt.Type,   0,    0,    0,     0,      0,        0, Pt.X, Pt.Y);	

		    SendOutputMsg("MoveJointTo Error! Invalid Teachpoint Type: "+Pt.Name);
		    return -1;
	    }

	    /// <summary>
	    /// Resolves a pose point and an external-axis point in one pass. There is no break, so the
	    /// last point carrying each name wins. Both are rebuilt as new TeachPoint objects from the
	    /// found fields before use.
	    /// </summary>
	    public int MoveJointTo(string PointName, string PointName2)
        {
            int i = 0;
		    int p1Exists = 0;		int p2Exists = 0;
		    TeachPoint Pt;			TeachPoint Pt1 = new TeachPoint(0,0,0,0,0,0,0);		TeachPoint Pt2 = new TeachPoint(0,0,0,0,0,0,0);
	
		    for(i=0; i<TP.Count; i++)
            {
			    Pt = (TeachPoint)TP[i];
			    if (Pt.Name == PointName)
			    {
				    p1Exists = 1; 
				    Pt1 = new TeachPoint(Pt.Name, Pt.Type, Pt.X, Pt.Y, Pt.Z, Pt.Roll, Pt.Pitch, Pt.Yaw);
			    }
			    if (Pt.Name == PointName2)
			    {
				    p2Exists = 1;
				    Pt2 = new TeachPoint(Pt.Name, Pt.Type, Pt.X, Pt.Y, Pt.Z, Pt.Roll, Pt.Pitch, Pt.Yaw);
			    }
		    }

		    if (p1Exists == 0) { SendOutputMsg("MoveJointTo Error! Unable to locate point: " + PointName); return -1; }
		    if (p2Exists == 0) { SendOutputMsg("MoveJointTo Error! Unable to locate point: " + PointName2); return -1; }

		    return MoveJointTo(Pt1, Pt2);
	    }

        /// <summary>
        /// Combines a pose point (type 0 or 1) with an external-axis point (type 2) into one move
        /// of type 3 or 4, that is, the pose type plus 3. For example, a type 1 pose with a type 2
        /// point sends type 4, with Pt2.X and Pt2.Y as the external positions.
        /// </summary>
        public int MoveJointTo(TeachPoint Pt, TeachPoint Pt2)
        {
		    if( (Pt.Type!=0)&&(Pt.Type!=1) ) 
            {
			    SendOutputMsg("MoveJointTo Error! Invalid Teachpoint Type: "+Pt.Name);
			    return -1;
		    }
		    if( (Pt2.Type!=2) ) 
            {
			    SendOutputMsg("MoveJointTo Error! Invalid Teachpoint Type: "+Pt2.Name);
			    return -1;
		    }
		    return MoveJointTo(Pt.Type+3, Pt.X, Pt.Y, Pt.Z, Pt.Roll, Pt.Pitch, Pt.Yaw, Pt2.X, Pt2.Y);	
	    }

        /// <summary>
        /// Code 8. The type is sent as an integer at base+9 and the two external positions at
        /// base+10 and +11, after the pose at base+3 to +8. It is always sent as PMAC text through
        /// GetResponse.
        /// </summary>
        public int MoveJointTo(int Type, double X, double Y, double Z, double Roll, double Pitch, double Yaw, double Ext1Pos, double Ext2Pos)
        {
		    int Line = GetAvailableLine();
		    if(Line < 0) return -1;

		    string Cmd;
		    string Response;

		    int JointMoveTypeNew = 1;
		    int JointMoveTypeSet = 0;

		    Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:D}", 
			    3101+Line*25, JointMoveTypeNew,
			    3102+Line*25, JointMoveTypeSet); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			    3103+Line*25, X,
			    3104+Line*25, Y,
			    3105+Line*25, Z); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			    3106+Line*25, Roll, 
			    3107+Line*25, Pitch, 
			    3108+Line*25, Yaw); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:F4} P{4:D}={5:F4}",
			    3109+Line*25, Type, 
			    3110+Line*25, Ext1Pos, 
			    3111+Line*25, Ext2Pos); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}=8", 3100+Line*25); 
            Controller.GetResponse(0, Cmd, out Response);

		    // Type 2 moves only external axes, so the stored arc start is left unchanged. Types 3
		    // and 4 carry a pose and update it.
		    if (Type==0 || Type==1 || Type==3 || Type==4) 
			    PrevPoint.Set("Default", Type, X, Y, Z, Roll, Pitch, Yaw);

            NextLine(Line);
            return 0;
        }




        /// <summary>
        /// Looks up the middle and end points in a single pass without break, so the last matching
        /// name wins. The error message names both points even when only one is missing.
        /// </summary>
        public int MoveCircularTo(string MidName, string EndName)
        {
            TeachPoint Mid = new TeachPoint(0, 0, 0, 0, 0, 0, 0);
            TeachPoint End = new TeachPoint(0, 0, 0, 0, 0, 0, 0);

		    int midExists = 0;
		    int endExists = 0;
		    TeachPoint Pt;
		
		    for (int i=0; i<TP.Count; i++)
            {
			    Pt = (TeachPoint)TP[i];
                if (Pt.Name == MidName)
                {
				    Mid = Pt;
				    midExists = 1;
			    }
                if (Pt.Name == EndName)
                {
				    End = Pt;
				    endExists = 1;
			    }
		    }

		    if (midExists==1 && endExists==1) 
            {
                return MoveCircularTo(Mid, End);
		    }

		    SendOutputMsg("MoveCircularTo Error! Unable to locate points: "+MidName+", "+EndName);
		    return -1;
	    }

        /// <summary>
        /// Claims a line before the type check. An invalid type or a failed center computation
        /// returns without calling NextLine, so P3002 stays on that line for the next command.
        /// </summary>
        public int MoveCircularTo(TeachPoint Mid, TeachPoint End)
        {
		    int Line = GetAvailableLine();
		    if(Line < 0) return -1;

            if ((Mid.Type != 0 && Mid.Type != 1) || (End.Type != 0 && End.Type != 1)) 
            {
                SendOutputMsg("MoveLinearTo Error! Invalid teachpoint type.");
                return -1;
            }

            string Cmd;
		    string Response;

		    double i;		double j;		double k;
		    TeachPoint Cen;

		    // The arc runs from PrevPoint through Mid to End. The center and unit normal of that
		    // circle are computed here and sent along with the end pose.
		    if(CircleCenAndNormal(PrevPoint, Mid, End, out Cen, out i, out j, out k) < 0) 
            {
			    SendOutputMsg("Error computing center point of circle!");
			    return -1;
		    }

		    int CircularMoveNew = 1;
		    int CircularMoveSet = 0;

		    Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:D}", 
			    3101+Line*25, CircularMoveNew,
			    3102+Line*25, CircularMoveSet); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			    3103+Line*25, End.X,
			    3104+Line*25, End.Y,
			    3105+Line*25, End.Z); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			    3106+Line*25, End.Roll, 
			    3107+Line*25, End.Pitch, 
			    3108+Line*25, End.Yaw); 
            Controller.GetResponse(0, Cmd, out Response);

		    // Layout for code 9: end pose at base+3 to +8, plane normal I, J, K at +9 to +11,
		    // center at +12 to +14, and the end point's type at +15.
		    Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			    3109+Line*25, i, 
			    3110+Line*25, j, 
			    3111+Line*25, k); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			    3112+Line*25, Cen.X, 
			    3113+Line*25, Cen.Y, 
			    3114+Line*25, Cen.Z); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}={1:D}", 3115+Line*25, End.Type); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}=9", 3100+Line*25); 
            Controller.GetResponse(0, Cmd, out Response);

		    // The end point becomes the start of the next arc.
		    PrevPoint.Set("Default", End.Type, End.X, End.Y, End.Z, End.Roll, End.Pitch, End.Yaw);
            NextLine(Line);
            return 0;
        }

	    /// <summary>
	    /// Returns -1 unless one of the three solve branches below succeeds. Mid and End of type 0
	    /// are taken as absolute, and any other type is treated as an offset added to Start.
	    /// Start's own type is ignored.
	    /// </summary>
	    private int CircleCenAndNormal(TeachPoint Start, TeachPoint Mid, TeachPoint End, out TeachPoint Cen, out double I, out double J, out double K)
	    {
		    int Failed = -1;

            double MidX;
            double MidY;
            double MidZ;
            if (Mid.Type == 0)
            {
                MidX = Mid.X;
                MidY = Mid.Y;
                MidZ = Mid.Z;
            } 
            else
            {
                MidX = Start.X + Mid.X;
                MidY = Start.Y + Mid.Y;
                MidZ = Start.Z + Mid.Z;
            }

		    double EndX;	double EndY;	double EndZ;
		    if (End.Type==0)
            {
                 EndX = End.X;
                 EndY = End.Y;
                 EndZ = End.Z;
		    }
            else
            {
                EndX = Start.X + End.X;
                EndY = Start.Y + End.Y;
                EndZ = Start.Z + End.Z;
		    }

		    double a1;		double b1;		double c1;		double d1;
		    double a2;		double b2;		double c2;		double d2;

		    // Chord vectors Start to Mid and Mid to End, normalised to unit length by d1 and d2.
		    a1 = MidX - Start.X;	b1 = MidY - Start.Y;	c1 = MidZ - Start.Z;
		    a2 = EndX - MidX;		b2 = EndY - MidY;		c2 = EndZ - MidZ;

		    d1 = Math.Pow(a1*a1+b1*b1+c1*c1, .5);
		    d2 = Math.Pow(a2*a2+b2*b2+c2*c2, .5);

		    a1 = a1/d1;		b1 = b1/d1;		c1 = c1/d1;
		    a2 = a2/d2;		b2 = b2/d2;		c2 = c2/d2;

		    // Cross product u1×u2, normalised into I, J, K. Its direction follows the turning
		    // sense, so clockwise and counter-clockwise arcs in the same plane give opposite
		    // normals. When it comes out exactly zero, as for collinear points, d3 is zero and I,
		    // J, K are not numbers, and every branch below is skipped.
		    double a3 = b1*c2-b2*c1;
		    double b3 = a2*c1-a1*c2;
		    double c3 = a1*b2-a2*b1;
		    double d3 = Math.Pow(a3*a3+b3*b3+c3*c3, .5);

		    I = a3/d3;
		    J = b3/d3;
		    K = c3/d3;

		    // Chord midpoints. The center lies on the perpendicular bisector of each chord within
		    // the arc's plane.
		    double MidSx = (Start.X+MidX)/2.0;	double MidSy = (Start.Y+MidY)/2.0;	double MidSz = (Start.Z+MidZ)/2.0;
		    double MidEx = (EndX+MidX)/2.0;		double MidEy = (EndY+MidY)/2.0;		double MidEz = (EndZ+MidZ)/2.0;
		    // B = n×u1 and C = n×u2, using the unnormalised n, point along those two bisectors.
		    // The center is therefore where MidS + s·B = MidE + t·C.
		    double B1 = b3*c1-b1*c3;			double B2 = c3*a1-c1*a3;			double B3 = a3*b1-a1*b3;
		    double C1 = b3*c2-b2*c3;			double C2 = c3*a2-c2*a3;			double C3 = a3*b2-a2*b3;
		    double t = 0;

		    // Each branch solves that pair of lines for t from two coordinates (x,y, then y,z,
		    // then z,x) and runs only when its divisors are nonzero; a later branch overwrites t.
		    // Example: Start (0,0,0), Mid (1,1,0), End (2,0,0) give normal (0,0,-1), B =
		    // (0.7071,-0.7071,0) and C = (-0.7071,-0.7071,0). Only the first branch applies,
		    // giving t = 0.7071, and the center is (1.5,0.5,0) + t·C = (1,0,0).
		    if (B1!=0 && B2*C1/B1-C2!=0)	{ t = ((MidEy-MidSy)+B2*(MidSx-MidEx)/B1) / (B2*C1/B1-C2);	Failed = 0; }
		    if (B2!=0 && B3*C2/B2-C3!=0)	{ t = ((MidEz-MidSz)+B3*(MidSy-MidEy)/B2) / (B3*C2/B2-C3);	Failed = 0; }
		    if (B3!=0 && B1*C3/B3-C1!=0)	{ t = ((MidEx-MidSx)+B1*(MidSz-MidEz)/B3) / (B1*C3/B3-C1);	Failed = 0; }

            // The center is built as type 0 with zero rotation even when every branch failed. In
            // that case t stays 0, the point is simply the Mid–End chord midpoint, and the caller
            // discards it because of the -1 result.
            Cen = new TeachPoint("Default", 0, MidEx + C1 * t, MidEy + C2 * t, MidEz + C3 * t, 0, 0, 0);

            return Failed;
	    }
























	    /*********************/

	    /**  MISC COMMANDS  **/

        public int SetJointSpeed(double percent)
        {
		    // Code 10, with the percentage at base+3 to four decimals. The value is not
		    // range-checked here.
		    int Line = GetAvailableLine();
		    if(Line < 0) return -1;

		    string Cmd;
		    string Response;

		    int JointSpeedNew = 1;
		    int JointSpeedSet = 0;

		    Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:D}",
			    3101+Line*25, JointSpeedNew,
			    3102+Line*25, JointSpeedSet); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}={1:F4}", 3103+Line*25, percent); 
            Controller.GetResponse(0, Cmd, out Response);

		    Cmd = string.Format("P{0:D}=10", 3100+Line*25); 
            Controller.GetResponse(0, Cmd, out Response);

            NextLine(Line);
            return 0;
        }






























	    /*********************/

	    /**  WELD COMMANDS  **/

        public int WeldFile(string Filename)
        {
            // ExcelTool is re-resolved from the Tool slots first, so the workbook opens on
            // whichever "ExcelTool" is attached now. If none is found, the method returns 0
            // without opening anything, and the weld commands then report the spreadsheet as
            // unavailable.
            WeldFileClose();

	        try
            {
                if (ExcelTool != null)
                {
                    ExcelTool.XL = new Excel.ApplicationClass();
                    ExcelTool.XL.Visible = false;
                    // Starts a hidden Excel instance through COM interop and opens the file
                    // read-only, with link updates off and editing off.
                    ExcelTool.XL.Workbooks.Open(Filename, 0, true, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, Type.Missing, Type.Missing);
                    if (ExcelTool.XL == null)
                    {
                        SendOutputMsg("WeldFile Error! Unable to access spreadsheet.");
                        return -1;
                    }
                }
            }
            catch
            {
                // Any exception from starting Excel or opening the file is shown in a modal
                // message box and turned into -1.
                MessageBox.Show("Fatal error ocurred during the WeldFile command.", "RobotScript Error", MessageBoxButtons.OK);
                return -1;
            }

	        return 0;
        }

        public int WeldFileClose()
        {
	        try
            {
                ExcelTool = null;
                // Scans slots 0 to 99 and keeps the last one named "ExcelTool", which then runs
                // PerformAction. Any exception, including one from a Tool array shorter than 100,
                // is shown in a message box, and the method still returns 0.
                for (int i = 0; i < 100; i++)
                {
                    if (Tool[i] != null && Tool[i].Name == "ExcelTool")
                        ExcelTool = (ToolExcel)Tool[i];
                }

                if (ExcelTool != null) ExcelTool.PerformAction();
	        }
            catch
            {
                MessageBox.Show("Fatal error ocurred during the WeldFileClose command.", "RobotScript Error", MessageBoxButtons.OK);
            }
	        return 0;
        }

        /// <summary>
        /// Reads the start parameters of the chosen schedule from named cells on worksheet 1 and
        /// the setup values from worksheet 2, and queues them as code 100. On success it goes on to
        /// queue WeldUpdate for UpdateSchedule, so one call uses two command lines.
        /// </summary>
        public int WeldStart(int StartSchedule, int UpdateSchedule)
        {
	        try
            {
		        if (ExcelTool==null || ExcelTool.XL==null)
                {
			        SendOutputMsg("WeldStart Error! Unable to access spreadsheet.");
			        return -1;
		        }

		        Excel.Worksheet xlCurWorksheet;
		        Excel.Range xlCurSheetRange;

		        int nActiveSchedule = StartSchedule;
		        double nTravelSpeed, nPreflowTime, nStage1CraterFillTime, nStage1Voltage, nStage1WireFeedSpeed, nStage2CraterFillTime, nStage2Voltage, nStage2WireFeedSpeed;

		        xlCurWorksheet = (Excel.Worksheet)ExcelTool.XL.Worksheets[1];
		        // The schedule number goes into the sheet first, and every other cell is read
		        // after it. Each Value2 is unboxed to double, so an empty or text cell throws and
		        // ends in the catch with -1.
		        xlCurSheetRange = xlCurWorksheet.get_Range("Start_ActiveScheduleRS", Type.Missing);			xlCurSheetRange.set_Value(Type.Missing, nActiveSchedule); 
		        xlCurSheetRange = xlCurWorksheet.get_Range("Start_TravelSpeedRS", Type.Missing);				nTravelSpeed = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Start_PreflowTimeRS", Type.Missing);				nPreflowTime = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Start_Stage1CraterFillTimeRS", Type.Missing);		nStage1CraterFillTime = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Start_Stage1VoltageRS", Type.Missing);				nStage1Voltage = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Start_Stage1WireFeedSpeedRS", Type.Missing);		nStage1WireFeedSpeed = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Start_Stage2CraterFillTimeRS", Type.Missing);		nStage2CraterFillTime = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Start_Stage2VoltageRS", Type.Missing);				nStage2Voltage = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Start_Stage2WireFeedSpeedRS", Type.Missing);		nStage2WireFeedSpeed = (double)xlCurSheetRange.Value2;

		        xlCurWorksheet = (Excel.Worksheet)ExcelTool.XL.Worksheets[2];
		        double nArcStartTimeout, nRestartOffsetDistance, nNumberOfRestartAttempts;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Setup_ArcStartTimeoutRS", Type.Missing);			nArcStartTimeout = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Setup_RestartOffsetDistanceRS", Type.Missing);		nRestartOffsetDistance = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Setup_NumberOfRestartAttemptsRS", Type.Missing);	nNumberOfRestartAttempts = (double)xlCurSheetRange.Value2;

		        // The line is claimed only after all cells are read, so a spreadsheet error leaves
		        // P3002 untouched.
		        int Line = GetAvailableLine();
		        if(Line < 0) return -1;

		        string Cmd;
		        string Response;

		        int WeldStartTypeNew = 1;
		        int WeldStartTypeSet = 0;

		        Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:D}",
			        3101+Line*25, WeldStartTypeNew,
			        3102+Line*25, WeldStartTypeSet); 
                Controller.GetResponse(0, Cmd, out Response);

		        // Start layout: preflow at base+3, travel speed at +4, stage 1 crater fill,
		        // voltage and wire feed at +5 to +7, stage 2 at +8 to +10, arc start timeout at
		        // +11, restart offset at +12 and restart attempts at +13.
		        Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			        3103+Line*25, nPreflowTime,
			        3104+Line*25, nTravelSpeed,
			        3105+Line*25, nStage1CraterFillTime); 
                Controller.GetResponse(0, Cmd, out Response);

		        Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			        3106+Line*25, nStage1Voltage, 
			        3107+Line*25, nStage1WireFeedSpeed, 
			        3108+Line*25, nStage2CraterFillTime); 
                Controller.GetResponse(0, Cmd, out Response);

		        Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			        3109+Line*25, nStage2Voltage, 
			        3110+Line*25, nStage2WireFeedSpeed, 
			        3111+Line*25, nArcStartTimeout); 
                Controller.GetResponse(0, Cmd, out Response);

		        Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4}",
			        3112+Line*25, nRestartOffsetDistance, 
			        3113+Line*25, nNumberOfRestartAttempts); 
                Controller.GetResponse(0, Cmd, out Response);

		        Cmd = string.Format("P{0:D}=100", 3100+Line*25); 
                Controller.GetResponse(0, Cmd, out Response);

                NextLine(Line);
	        }
            catch
            {
                MessageBox.Show("Fatal error ocurred during the WeldStart command.", "RobotScript Error", MessageBoxButtons.OK);
		        return -1;
	        }
	        // Reached only after the start command was written. Its result becomes WeldStart's
	        // result.
	        return WeldUpdate(UpdateSchedule);
        }

        /// <summary>
        /// Reads from whichever sheet is active rather than a fixed sheet index, then queues code
        /// 101 with travel speed, voltage and wire feed speed at base+3 to +5.
        /// </summary>
        public int WeldUpdate(int UpdateSchedule)
        {
	        try
            {
		        if (ExcelTool==null || ExcelTool.XL==null)
                {
			        SendOutputMsg("WeldUpdate Error! Unable to access spreadsheet.");
			        return -1;
		        }

		        Excel.Worksheet xlCurWorksheet;
		        Excel.Range xlCurSheetRange;

		        xlCurWorksheet = (Excel.Worksheet)ExcelTool.XL.ActiveSheet;

		        int nActiveSchedule = UpdateSchedule;
		        double nTravelSpeed, nVoltage, nWireFeedSpeed;

		        xlCurSheetRange = xlCurWorksheet.get_Range("Update_ActiveScheduleRS", Type.Missing);	xlCurSheetRange.set_Value(Type.Missing, nActiveSchedule); 
		        xlCurSheetRange = xlCurWorksheet.get_Range("Update_TravelSpeedRS", Type.Missing);		nTravelSpeed = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Update_VoltageRS", Type.Missing);			nVoltage = (double)xlCurSheetRange.Value2; 
		        xlCurSheetRange = xlCurWorksheet.get_Range("Update_WireFeedSpeedRS", Type.Missing);		nWireFeedSpeed = (double)xlCurSheetRange.Value2;

                int Line = GetAvailableLine();
                if (Line < 0) return -1;

                string Cmd;
                string Response;

                int WeldUpdateTypeNew = 1;
                int WeldUpdateTypeSet = 0;

                Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:D}",
                    3101 + Line * 25, WeldUpdateTypeNew,
                    3102 + Line * 25, WeldUpdateTypeSet);
                Controller.GetResponse(0, Cmd, out Response);

		        Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			        3103+Line*25, nTravelSpeed,
			        3104+Line*25, nVoltage,
			        3105+Line*25, nWireFeedSpeed); 
                Controller.GetResponse(0, Cmd, out Response);

		        Cmd = string.Format("P{0:D}=101", 3100+Line*25); 
                Controller.GetResponse(0, Cmd, out Response);

                NextLine(Line);
	        }
            catch
            {
                MessageBox.Show("Fatal error ocurred during the WeldUpdate command.", "RobotScript Error", MessageBoxButtons.OK);
		        return -1;
	        }
	        return 0;
        }

        /// <summary>
        /// Reads the stop schedule from the active sheet and queues code 102: pause, cool-down and
        /// leave-gas-on at base+3 to +5, stage 1 crater fill, voltage and wire feed at +6 to +8,
        /// stage 2 at +9 to +11, and burnback at +12.
        /// </summary>
        public int WeldStop(int StopSchedule)
        {
	        try
            {
		        if (ExcelTool==null || ExcelTool.XL==null)
                {
			        SendOutputMsg("WeldStop Error! Unable to access spreadsheet.");
			        return -1;
		        }

		        Excel.Worksheet xlCurWorksheet;
                xlCurWorksheet = (Excel.Worksheet)ExcelTool.XL.ActiveSheet;

                Excel.Range xlCurSheetRange;

		        int nActiveSchedule = StopSchedule;
		        double nPauseTime, nCoolDownTime, nLeaveGasOn, nStage1CraterFillTime, nStage1Voltage, nStage1WireFeedSpeed, nStage2CraterFillTime, nStage2Voltage, nStage2WireFeedSpeed, nBurnbackTime;

		        xlCurSheetRange = xlCurWorksheet.get_Range("Stop_ActiveScheduleRS", Type.Missing);			xlCurSheetRange.set_Value(Type.Missing, nActiveSchedule); 
		        xlCurSheetRange = xlCurWorksheet.get_Range("Stop_PauseTimeRS", Type.Missing);				nPauseTime = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Stop_CoolDownTimeRS", Type.Missing);			nCoolDownTime = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Stop_LeaveGasOnRS", Type.Missing);				nLeaveGasOn = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Stop_Stage1CraterFillTimeRS", Type.Missing);	nStage1CraterFillTime = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Stop_Stage1VoltageRS", Type.Missing);			nStage1Voltage = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Stop_Stage1WireFeedSpeedRS", Type.Missing);		nStage1WireFeedSpeed = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Stop_Stage2CraterFillTimeRS", Type.Missing);	nStage2CraterFillTime = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Stop_Stage2VoltageRS", Type.Missing);			nStage2Voltage = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Stop_Stage2WireFeedSpeedRS", Type.Missing);		nStage2WireFeedSpeed = (double)xlCurSheetRange.Value2;
		        xlCurSheetRange = xlCurWorksheet.get_Range("Stop_BurnbackTimeRS", Type.Missing);			nBurnbackTime = (double)xlCurSheetRange.Value2;

		        int Line = GetAvailableLine();
		        if(Line < 0) return -1;

		        string Cmd;
		        string Response;

		        int WeldStopTypeNew = 1;
		        int WeldStopTypeSet = 0;

		        Cmd = string.Format("P{0:D}={1:D} P{2:D}={3:D}",
			        3101+Line*25, WeldStopTypeNew,
			        3102+Line*25, WeldStopTypeSet); 
                Controller.GetResponse(0, Cmd, out Response);

		        Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			        3103+Line*25, nPauseTime,
			        3104+Line*25, nCoolDownTime,
			        3105+Line*25, nLeaveGasOn); 
                Controller.GetResponse(0, Cmd, out Response);

		        Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			        3106+Line*25, nStage1CraterFillTime, 
			        3107+Line*25, nStage1Voltage, 
			        3108+Line*25, nStage1WireFeedSpeed); 
                Controller.GetResponse(0, Cmd, out Response);

		        Cmd = string.Format("P{0:D}={1:F4} P{2:D}={3:F4} P{4:D}={5:F4}",
			        3109+Line*25, nStage2CraterFillTime, 
			        3110+Line*25, nStage2Voltage, 
			        3111+Line*25, nStage2WireFeedSpeed); 
                Controller.GetResponse(0, Cmd, out Response);

		        Cmd = string.Format("P{0:D}={1:F4}", 3112+Line*25, nBurnbackTime); 
                Controller.GetResponse(0, Cmd, out Response);

		        Cmd = string.Format("P{0:D}=102", 3100+Line*25); 
                Controller.GetResponse(0, Cmd, out Response);

		        NextLine(Line);
	        }
            catch
            {
                MessageBox.Show("Fatal error ocurred during the WeldStop command.", "RobotScript Error", MessageBoxButtons.OK);
		        return -1;
	        }
	        return 0;
        }





















	    /******************/

	    /**  END SCRIPT  **/

        public int EndProgram()
        {
		    // Code 999, with no parameters and no new/set flags.
		    int Line = GetAvailableLine();
		    if(Line < 0) return -1;

		    string Cmd = string.Format("P{0:D}=999", 3100+Line*25); 
            Controller.GetResponse(0, Cmd, out string _);

            NextLine(Line);
            // Dropping XL makes later weld commands fail their spreadsheet check until WeldFile
            // runs again. Only the reference is cleared here.
            if (ExcelTool != null) ExcelTool.XL = null;
		    return 0;
	    }

































	    /******************************/

	    /**  PRIVATE HELPER METHODS  **/



        /**********************************************
         * Gets the available line for motion commands *
         * or no available line if robot is busy.      *
         **********************************************/
        private int GetAvailableLine()
        {
		    // Requires Connected[0] to be 1. P3002 names the line the next command must use and
		    // must be 0 to 3. The line is free once its code variable reads 0.
		    if (Controller.Connected[0]!=1) 
            { 
			    SendOutputMsg("Unable to communicate with the Robot!"); 
			    return -1; 
		    }

		    int curLine;

		    if(Controller.GetType().ToString()=="SolviRex.ControllerPMAC")
            {
			    int done;
			    string Cmd, Response;
                Controller.GetResponse(0, "P3002", out Response); curLine = Convert.ToInt32(Response);
			    // A pointer outside 0 to 3 returns -1 without a log message.
			    if(!(curLine >= 0 && curLine <=3 )) return -1;
			    Cmd = string.Format("P{0:D}", 3100+curLine*25);
			    done = 0;
			    // Up to 100 polls 100 ms apart, about 10 s, before giving up. For example, with
			    // P3002 = 2 the loop reads P3150.
			    while(done < 100)
                {
				    Controller.GetResponse(0, Cmd, out Response);
				    if (Convert.ToInt32(Response) == 0)
					    return curLine;
				    Thread.Sleep(100);
				    done++;
			    }
			    SendOutputMsg("Robot busy timeout!");
			    return -1;
		    }

            if (Controller.GetType().ToString() == "SolviRex.ControllerSimPMAC") 
            {
                VarStructure V = new VarStructure();
                string _;
                double Val;

                V.DeviceAddress = 0;
                V.IndexVar = -1;
                V.Type = 1;
                V.Number = 3002;
                Controller.ReadVariable(V, out Val, out _);
                curLine = (int)Val;
			    if (curLine < 0 || curLine > 3) return -1;
			    // The simulated branch polls without a limit and returns only once the line reads
			    // 0.
			    while(true)
                {
				    V.Number = 3100+curLine*25;
				    Controller.ReadVariable(V, out Val, out _);
				    if ((int)Val == 0) return curLine;
				    Thread.Sleep(100);
			    }
		    }
		    // Any other controller type has no line to offer, so every queued command returns -1.
		    return -1;
	    }

        /**********************************************
         * Advances the controller to the next         *
         * command line, wrapping after line 3.        *
         **********************************************/
        private int NextLine(int Line)
        {
		    Line++;
		    if (Line > 3) Line = 0;

		    if(Controller.GetType().ToString()=="SolviRex.ControllerPMAC")
            {
                string Cmd = string.Format("P3002={0:D}", Line);
                Controller.GetResponse(0, Cmd, out string _);
		    }

		    if(Controller.GetType().ToString()=="SolviRex.ControllerSimPMAC") 
		    { 
                VarStructure V = new VarStructure();
                V.DeviceAddress=0; V.IndexVar=-1; V.Type=1; V.Number=3002; 
                Controller.WriteVariable(V, Line, 0);
            }

            return 0;
        }
    }
}
