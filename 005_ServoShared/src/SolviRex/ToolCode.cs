/*
 * Runs a user script from a code panel placed in the main panel. Activate builds the UC_Code
 * control and a 250 ms timer that shows CurrentLine and the script thread's state in the panel;
 * DeActivate tears both down, so Resize only works between the two. Run compiles Text2 as Visual
 * Basic into ParentEngine.ToolAssembly[Number], replacing named Tool(...) and V(...) references by
 * indices, then invokes the generated MainCode on a lowest-priority thread. MyThread serves as the
 * shared run flag: non-null while a script runs, cleared by the thread on exit or by Abort.
 */
using System;
using System.IO;
using System.Drawing;
using System.Xml;
using System.ComponentModel;
using System.Reflection;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.CSharp;

namespace SolviRex
{
    /// <summary>
    /// This is a tool to add a code editor to the main panel.
    /// </summary>
    [Serializable]
    public class ToolCode : ToolBase
    {
        /// <summary>
        /// Stored as an int so it persists directly; ControllerType exposes it as ControllerEnum,
        /// and CompileCode reads it to choose which controller the script receives.
        /// </summary>
        public int DeviceType;
        public int DeviceAddress;

        [NonSerialized]
        int NeedToCompile;

        [NonSerialized]
        public UC_Code MyCode;

        [NonSerialized]
        Thread MyThread;

        [NonSerialized]
        System.Windows.Forms.Timer Timer1;

        /// <summary>
        /// Index of the list line the timer selects; -1 selects no line and is restored on every
        /// Run and Abort.
        /// </summary>
        [NonSerialized]
        public int CurrentLine;

        [Category("Behavior"), Description("This is the type of controller that the code will communicate with.")]
        public ControllerEnum ControllerType
        {
            get { return (ControllerEnum)DeviceType; }
            set { DeviceType = (int)value; }
        }

        [CategoryAttribute("Appearance"), Description("Font")]
        public FontEnum TextFont
        {
            // Font packs size and face as size*1000 + face, so 12003 reads as face 3, size 12; a
            // value below 1000 is converted first. The setter keeps the thousands and replaces the
            // rest.
            get { if (Font < 1000) Font = ConvertOldFontToNew(Font); return (FontEnum)(Font % 1000); }
            set { Font = Font / 1000 * 1000 + (int)value; }
        }

        [Description("Font Size"), CategoryAttribute("Appearance")]
        public int TextFontSize
        {
            get { return Font / 1000; }
            // Sizes below 2 are raised to 2: with Font 12003, setting 1 yields 2003.
            set { Font = (Font % 1000) + Math.Max(2, value) * 1000; }
        }

        [Category("Appearance"), Description("This color is used for the command line text.")]
        public virtual Color CommandTextColor
        {
            get { return TextColor1; }
            set { TextColor1 = value; }
        }

        [Category("Appearance"), Description("This color is used for the command line background.")]
        public virtual Color CommandFillColor
        {
            get { return Brush1; }
            set { Brush1 = value; }
        }

        [Category("Appearance"), Description("This color is used for the border of the control.")]
        public virtual Color BorderColor
        {
            get { return Pen1; }
            set { Pen1 = value; }
        }

        public ToolCode(int Num)
        {
            Type = (int)TypeEnum.Code;
            Number = Num;
            Brush1 = Color.White;
            Pen1 = Color.LightSkyBlue;

            DeviceType = 0;
            DeviceAddress = 0;
            NeedToCompile = 1;
            CurrentLine = -1;
        }

        /// <summary>
        /// Zero device values are not written, so a reloaded tool keeps the 0 the constructor gave
        /// them.
        /// </summary>
        public override void SaveXml(XmlTextWriter w)
        {
            w.WriteStartElement("", "Tool", "");
            SaveBaseData(w);

            if (DeviceType != 0) w.WriteElementString("DeviceType", DeviceType.ToString());
            if (DeviceAddress != 0) w.WriteElementString("DeviceAddress", DeviceAddress.ToString());

            w.WriteEndElement();
        }

        /// <summary>
        /// Returns -1 when the node is not a Tool element, -2 when any DeviceType or DeviceAddress
        /// text fails to convert to int (the other child still loads), otherwise the base result;
        /// other child names are skipped.
        /// </summary>
        public override int LoadXml(XmlNode N)
        {
            int Result = base.LoadXml(N);
            XmlNode CurrNode = N.FirstChild;

            if (N.Name == "Tool")
            {
                while (CurrNode != null)
                {
                    try
                    {
                        switch (CurrNode.Name)
                        {
                            case "DeviceType": DeviceType = Convert.ToInt32(CurrNode.InnerXml); break;
                            case "DeviceAddress": DeviceAddress = Convert.ToInt32(CurrNode.InnerXml); break;
                        }
                    }
                    catch { Result = -2; }
                    CurrNode = CurrNode.NextSibling;
                }
            }

            else return -1;

            return Result;
        }

        /// <summary>
        /// Field order must match Load: base data, then DeviceType, then DeviceAddress.
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);

            bw.Write(DeviceType);
            bw.Write(DeviceAddress);
        }

        public override void Load(BinaryReader br, int Ver)
        {
            base.Load(br, Ver);

            DeviceType = br.ReadInt32();
            DeviceAddress = br.ReadInt32();
        }

        public override void CopyFrom(ToolBase TB)
        {
            // The cast runs before anything is copied, so a tool of another kind throws and leaves
            // this one unchanged.
            ToolCode TC = (ToolCode)TB;

            base.CopyFrom(TB);

            DeviceType = TC.DeviceType;
            DeviceAddress = TC.DeviceAddress;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (MyCode != null)
                if (MyCode.lbThreadState != null)
                {
                    try
                    {
                        // Setting an index beyond the list's items throws; the exception is
                        // swallowed so the status text below still updates.
                        MyCode.listBox1.SelectedIndex = CurrentLine;
                    }
                    catch { }

                    Thread T = MyThread;	// the script's thread may end meanwhile
                    if (T == null) MyCode.lbThreadState.Text = "Stopped (Line " + CurrentLine.ToString() + ")";
                    else if ((T.ThreadState & ThreadState.Suspended) > 0) MyCode.lbThreadState.Text = "Paused (Line " + CurrentLine.ToString() + ")";
                    else MyCode.lbThreadState.Text = "Running (Line " + CurrentLine.ToString() + ")";
                }
                else MyCode.listBox1.SelectedIndex = -1;
        }

        /// <summary>
        /// Does nothing if already active. In development mode (Development == 1) mouse events go
        /// to the parent form's tool handlers; otherwise the Run, Pause and Abort buttons are wired
        /// to this tool.
        /// </summary>
        public override void Activate(ServoForm Parent)
        {
            if (!Active)
            {
                Active = true;
                ParentForm = Parent;

                MyCode = new UC_Code();

                // A Windows Forms timer ticks on the UI thread, so its handler can touch the
                // panel's controls directly.
                Timer1 = new System.Windows.Forms.Timer();
                Timer1.Interval = 250;
                Timer1.Tick += new System.EventHandler(timer1_Tick);
                Timer1.Start();

                MyCode.Name = Convert.ToString(Number);
                MyCode.listBox1.Name = Convert.ToString(Number);
                MyCode.Location = new Point(X1, Y1);
                MyCode.Size = new Size(X2 - X1, Y2 - Y1);

                // The list shows Text, while CompileCode compiles Text2.
                MyCode.SetListBoxCode(Text);

                if (Parent.Development == 1)
                {
                    MyCode.MouseDown += new MouseEventHandler(Parent.ToolMouseDown);
                    MyCode.MouseUp += new MouseEventHandler(Parent.ToolMouseUp);
                    MyCode.MouseMove += new MouseEventHandler(Parent.ToolMouseMove);
                }
                else
                {
                    MyCode.bnRun.Click += new System.EventHandler(bnRun_Click);
                    MyCode.bnPause.Click += new System.EventHandler(bnPause_Click);
                    MyCode.bnAbort.Click += new System.EventHandler(bnAbort_Click);
                }

                MyCode.listBox1.Font = FontFromNumber(Font);
                MyCode.listBox1.ForeColor = TextColor1;

                // Transparent colors fall back to white for both the list background and the panel
                // background set from BorderColor.
                if (Brush1 == Color.Transparent) MyCode.listBox1.BackColor = Color.White;
                else MyCode.listBox1.BackColor = Brush1;

                if (Pen1 == Color.Transparent) MyCode.BackColor = Color.White;
                else MyCode.BackColor = Pen1;

                Parent.AddToMainPanel(MyCode);
            }
        }

        /// <summary>
        /// Needs MyCode, which exists only after Activate; the stored bounds and the control are
        /// kept in step.
        /// </summary>
        public override void Resize(int x1, int y1, int x2, int y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;

            MyCode.Location = new Point(X1, Y1);
            MyCode.Size = new Size(X2 - X1, Y2 - Y1);
        }

        /// <summary>
        /// Does nothing when inactive; the timer is stopped and disposed before the panel is
        /// removed and disposed.
        /// </summary>
        public override void DeActivate()
        {
            if (Active)
            {
                Timer1.Stop();
                Timer1.Dispose();

                ParentForm.RemoveFromMainPanel(MyCode);
                MyCode.Dispose();

                Active = false;
                ParentForm = null;
            }
        }

        /// <summary>
        /// Returns 1 while a script thread exists, including a paused one, and 0 otherwise.
        /// </summary>
        public int IsRunning()
        {
            // If thread is null, then nothing is running and it is ok to unlock.
            if (MyThread == null) return 0;

            return 1;
        }

        /// <summary>
        /// A click while a script runs does nothing, since MyThread is still set.
        /// </summary>
        public void bnRun_Click(object sender, EventArgs e)
        {
            // only if not already running
            if (MyThread == null)
            {
                // Recompile script each time it is run.
                CurrentLine = -1;
                CompileCode();
                NeedToCompile = 0;

                // If compiled and ready
                if (ParentEngine.ToolAssembly[Number] != null)
                {
                    ThreadStart MyThreadStart = new ThreadStart(ToolCodeThread);
                    MyThread = new Thread(MyThreadStart);
                    MyThread.Priority = ThreadPriority.Lowest;
                    MyThread.Start();
                }

            }
        }

        /// <summary>
        /// Resumes only a thread whose state includes Suspended.
        /// </summary>
        public void bnResume_Click(object sender, EventArgs e)
        {
            if (MyThread != null)
                if ((MyThread.ThreadState & ThreadState.Suspended) > 0) MyThread.Resume();
        }

        /// <summary>
        /// Only a thread exactly in Running or WaitSleepJoin is suspended; any other state is
        /// ignored.
        /// </summary>
        public void bnPause_Click(object sender, EventArgs e)
        {
            if (MyThread != null)
                if ((MyThread.ThreadState == ThreadState.Running) || (MyThread.ThreadState == ThreadState.WaitSleepJoin)) MyThread.Suspend();
        }

        public void bnAbort_Click(object sender, EventArgs e)
        {
            Thread T = MyThread;	// the script's thread may end meanwhile
            if (T != null)
            {
                // A suspended thread cannot be aborted, so it is resumed first; Join then waits up
                // to one second for it to end before the run flag is cleared.
                if ((T.ThreadState & ThreadState.Suspended) > 0) T.Resume();
                T.Abort();
                T.Join(1000);
                MyThread = null;
                CurrentLine = -1;
            }
        }

        /// <summary>
        /// Runs on the script thread: locates MainCodeClass in the compiled assembly, creates an
        /// instance and calls its first declared method, which in the generated source is MainCode,
        /// passing the engine's V, Tool, Controller and Log.
        /// </summary>
        private void ToolCodeThread()
        {
            Type[] TA; TA = ParentEngine.ToolAssembly[Number].GetTypes();
            BindingFlags MyFlags;

            MyFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            Type MainCode = Array.Find(TA, T => T.Name == "MainCodeClass");
            MethodInfo[] MI; MI = MainCode.GetMethods(MyFlags);
            object MyObj1 = Activator.CreateInstance(MainCode);
            try
            {
                // An exception thrown inside the script arrives wrapped in
                // TargetInvocationException; its inner message is logged and the thread still
                // reaches the cleanup below.
                MI[0].Invoke(MyObj1, new object[] {ParentEngine.V, ParentEngine.Tool, ParentEngine.Controller, ParentEngine.Log});
            }
            catch (TargetInvocationException Ex)
            {
                ParentEngine.Log.Update("Code tool " + Name + " stopped: " + Ex.InnerException.Message);
            }

            // Clearing MyThread marks the tool idle for IsRunning, the timer and the next Run.
            MyThread = null;
        }

        /// <summary>
        /// Builds Visual Basic source around Text2 and compiles it in memory; CodeType is set to 2,
        /// so the VB branches are the ones taken.
        /// </summary>
        private void CompileCode()
        {
            // Cleared first so any failure below leaves the slot null.
            ParentEngine.ToolAssembly[Number] = null;

            int i, j, n1, n2;
            string InFile;

            // 1=C#   2=VB
            int CodeType = 2;

            ICodeCompiler MyCodeCompiler;

            if (CodeType == 1)
            {
                CSharpCodeProvider MyCSH = new CSharpCodeProvider();
                MyCodeCompiler = MyCSH.CreateCompiler();
            }
            else
            {
                VBCodeProvider MyVB = new VBCodeProvider();
                MyCodeCompiler = MyVB.CreateCompiler();
            }

            CompilerParameters MyCodeCompilerParameters = new CompilerParameters();
            CompilerResults MyCodeCompilerResults = new CompilerResults(null);

            MyCodeCompilerParameters.GenerateExecutable = false;

            // Add reference to main assemblies
            n1 = 0;
            // MainAssemblies is split on CRLF and each entry added as a reference. Only entries
            // followed by CRLF are read, and an empty entry stops the loop: "a.dll\r\nb.dll\r\n"
            // adds a.dll (0..5) and b.dll (7..12), then IndexOf returns -1 and the loop ends.
            n2 = ParentEngine.MainAssemblies.IndexOf("\r\n", n1);
            while (n2 > n1)
            {
                InFile = ParentEngine.MainAssemblies.Substring(n1, n2 - n1);
                MyCodeCompilerParameters.ReferencedAssemblies.Add(InFile);
                n1 = n2 + 2;
                n2 = ParentEngine.MainAssemblies.IndexOf("\r\n", n1);
            }

            // References the assembly that defines ServoEngine, found through its loaded location.
            MyCodeCompilerParameters.ReferencedAssemblies.Add(typeof(ServoEngine).Assembly.Location);	// ServoShared.dll, beside the exe
            MyCodeCompilerParameters.GenerateInMemory = true;

            System.Text.StringBuilder CodeText = new System.Text.StringBuilder(1024);

            if (CodeType == 1)
            {
                CodeText.Append(ParentEngine.MainUsings);
                CodeText.Append("namespace SolviRex {");
                CodeText.Append("public class MainCodeClass {");
                CodeText.Append("public static void MainCode(VarStructure[] V, ToolBase[] Tool, ControllerClass Controller, LogClass Log) {");

                CodeText.Append("RobotScript RS=new RobotScript();");
                CodeText.Append("RS.V = V;");
                CodeText.Append("RS.Tool = Tool;");
                CodeText.Append("RS.Log = Log;");

                if (DeviceType == (int)ControllerEnum.PMAC) CodeText.Append("RS.Controller = Controller.PMAC;");
                if (DeviceType == (int)ControllerEnum.SimPMAC) CodeText.Append("RS.Controller = Controller.SimPMAC;");
            }

            else
            {
                // The generated sub copies its arguments into a new RobotScript and, for PMAC or
                // SimPMAC, sets RS.Controller; any other DeviceType leaves it unset.
                CodeText.Append("Imports System\r\nImports System.Windows.Forms\r\nImports System.Drawing\r\n");

                CodeText.Append("Namespace SolviRex\r\n");
                CodeText.Append("Public Class MainCodeClass\r\n");
                CodeText.Append("Public Sub MainCode(V() As VarStructure, Tool() As ToolBase, ByRef Controller As ControllerClass, ByRef Log As LogClass)\r\n");

                CodeText.Append("Dim RS As New RobotScript\r\n");
                CodeText.Append("RS.V = V\r\n");
                CodeText.Append("RS.Tool = Tool\r\n");
                CodeText.Append("RS.Log = Log\r\n");

                if (DeviceType == (int)ControllerEnum.PMAC) CodeText.Append("RS.Controller = Controller.PMAC\r\n");
                if (DeviceType == (int)ControllerEnum.SimPMAC) CodeText.Append("RS.Controller = Controller.SimPMAC\r\n");

                // For repeating the auto repeat part of the program...
                CodeText.Append("StartOfProgram:\r\n");
            }

            string N;
            string SearchIn = Text2;

            // The epilogue is appended before scanning, so its V(AutoRepeat) is resolved to an
            // index like user code; when that value is positive the script jumps back to
            // StartOfProgram and repeats.
            if (CodeType != 1) SearchIn += "\r\nRS.WeldFileClose()\r\nRS.WaitForMoves()\r\nIf V(AutoRepeat).Value>0 Then GoTo StartOfProgram";

            for (j = 0; j < SearchIn.Length; j++)
            {
                // Matching is case-sensitive. The name up to the next ')' is looked up among the
                // engine's tool names; a match is replaced by its index, otherwise the text stays.
                // With tools "Lamp" and "Motor", "Tool(Motor).X" becomes "Tool(1).X".
                if (string.Compare("Tool(", 0, SearchIn, j, 5, false) == 0)
                {
                    n1 = j + 5;
                    n2 = n1;
                    while (SearchIn[n2] != ')') n2++;
                    N = SearchIn.Substring(n1, n2 - n1);
                    i = 0;
                    while (i < ParentEngine.ToolCount)
                    {
                        if (string.Compare(N, ParentEngine.Tool[i].Name) == 0)
                        {
                            // Substitute #
                            N = i.ToString();
                            // Setting i to the count ends the search at the first matching name.
                            i = ParentEngine.ToolCount;
                        }
                        i++;
                    }

                    // j now points at ')', which the append at the end of the loop body copies.
                    j = n2;

                    CodeText.Append("Tool(");
                    CodeText.Append(N);
                }

                else if (string.Compare("V(", 0, SearchIn, j, 2, false) == 0)
                {
                    // Same substitution for V(name) against the names in ParentEngine.V: if V[4]
                    // is named Speed, "V(Speed)" becomes "V(4)".
                    n1 = j + 2;
                    n2 = n1;
                    while (SearchIn[n2] != ')') n2++;
                    N = SearchIn.Substring(n1, n2 - n1);
                    i = 0;
                    while (i < ParentEngine.VarCount)
                    {
                        if (string.Compare(N, ParentEngine.V[i].Name) == 0)
                        {
                            // Substitute #
                            N = i.ToString();
                            i = ParentEngine.VarCount;
                        }
                        i++;
                    }

                    j = n2;

                    CodeText.Append("V(");
                    CodeText.Append(N);
                }

                // Copies the current character: ordinary text, or the closing ')' after a
                // substitution.
                CodeText.Append(SearchIn[j]);
            }

            if (CodeType == 1)
            {
                CodeText.Append("\r\nRS.EndProgram();} } }");
            }
            else
            {
                CodeText.Append("\r\nRS.EndProgram()\r\nEnd Sub\r\n");
                CodeText.Append("End Class\r\n");
                CodeText.Append("End Namespace\r\n");
            }

            MyCodeCompilerResults = MyCodeCompiler.CompileAssemblyFromSource(MyCodeCompilerParameters, CodeText.ToString());

            // Only the first error is shown; the slot stays null, so Run starts nothing.
            if (MyCodeCompilerResults.Errors.HasErrors)
            {
                MessageBox.Show(MyCodeCompilerResults.Errors[0].ErrorText, "Error compiling code.");
                return;
            }

            ParentEngine.ToolAssembly[Number] = MyCodeCompilerResults.CompiledAssembly;
        }
    }
}
