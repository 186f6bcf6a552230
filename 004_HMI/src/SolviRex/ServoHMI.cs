/*
 * Runs the operator screen for a servo and controller setup. At start it shows a splash dialog
 * that picks the project file and the online mode, checks a machine-bound passcode, loads the file
 * into a ServoEngine, compiles the project's embedded C# snippets and shows page 1. A low-priority
 * worker thread then loops: it reads the controller variables that visible tools reference, fills
 * a few system variables, asks the panel to repaint and runs the compiled main code. Tool controls
 * raise events on the ServoForm, and this form handles them by writing variables, sending
 * commands, switching pages or opening popups.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using Microsoft.Win32;

namespace SolviRex
{
	/// <summary>
	/// The UI thread and the worker thread both use SE's variables, tools, Page and RedrawDone. The
	/// statics let the worker reach the panel and share the update rate and the spinner tick.
	/// </summary>
	public class ServoHMI : Form
	{
		/// <summary>
		/// Holds the loaded project: variables V, tools, controller link, log and compiled
		/// assemblies. Every handler here works through it.
		/// </summary>
		public ServoEngine SE;
		/// <summary>
		/// Static handle to panel1, set in the constructor, so the worker thread can request
		/// repaints.
		/// </summary>
		public static Panel PanelLink;
		/// <summary>
		/// Milliseconds the worker sleeps per cycle. Each page switch sets it from the page
		/// window's MaxValue, clamped to 10..1000.
		/// </summary>
		public static int UpdateRate = 100;
		/// <summary>
		/// Cycle counter from 0 to 19, advanced once per worker loop and used to rotate the spinner
		/// drawn in the title bar.
		/// </summary>
		public static int Ticker = 0;
		/// <summary>
		/// 0 keeps the worker loop running. Closing the form sets it to 1, so the loop ends after
		/// its current cycle.
		/// </summary>
		private static int ThreadControl = 0;
		/// <summary>
		/// 0 means offline, 1 means online but not yet connected, and 2 means the timer has opened
		/// the controller connections.
		/// </summary>
		public int Online;
		/// <summary>
		/// The single open variable monitor window, or null. It is cleared when that window is
		/// disposed.
		/// </summary>
		private VariableMonitor VarMon;

        /// <summary>
        /// Passcode is read from or written to Password.bin. TimerCount counts timer ticks so that
        /// startup work happens on the third tick.
        /// </summary>
        public int Passcode, TimerCount;

		/// <summary>
		/// Order matters here. The form and SF must exist before handlers are attached, and the
		/// splash decides the file and mode before the passcode check. The file must be loaded
		/// before code compilation, tool linking and the first page switch. The worker and the
		/// timer start only after all of that.
		/// </summary>
		public ServoHMI(string[] CmdLineArgs)
		{
			SE = new ServoEngine();

			InitializeComponent();

			SE.Development = 0;
			SE.OnToolRunCode += new ToolRunCodeEvent(ToolRunCode);

			SF.Development = 0;
			AutoScale = false;   // the tools place their controls in pixels
			SF.ParentEngine = SE;
			SF.OnToolPageSwitch += new ToolPageSwitchEvent(ToolPageSwitch);
			SF.OnToolControllerCommand += new ToolControllerCommandEvent(ToolControllerCommand);
			SF.OnToolSetVar += new ToolSetVarEvent(ToolSetVar);
			SF.OnToolLogMessage += new ToolLogMessageEvent(ToolLogMessage);

			SF.OnToolRadioButtonMouseDown += new MouseEventHandler(ToolRadioButtonMouseDown);
			SF.OnToolEditVarClicked +=new MouseEventHandler(ToolEditVarClicked);
			SF.OnToolEditVarLeave += new EventHandler(ToolEditVarLeave);
			SF.OnToolTerminalKey += new KeyPressEventHandler(ToolTerminalKey);
            SF.OnToolPasswordLogin += new EventHandler(ToolPasswordLoginClicked);
            SF.OnToolPasswordLogout += new EventHandler(ToolPasswordLogoutClicked);
            SF.OnToolJJBlockData += new EventHandler(ToolJJBlockDataClicked);

			PanelLink = panel1;


            int i;

			// The thread is created here but started only after page 1 is shown, so its first
			// cycle sees the page's tools and update rate.
			ThreadStart MyThreadStart = new ThreadStart(UpdateThread);
			Thread MyThread = new Thread(MyThreadStart);
			MyThread.Priority = System.Threading.ThreadPriority.Lowest;

			Splash Sp = new Splash();
			// A command-line file presets the splash with its path, offline mode and Counter 40.
			// The dialog's own results still decide FileName and Online afterwards.
			if (CmdLineArgs.Length > 0)
			{
				Sp.FileName = CmdLineArgs[0];
				Sp.Online = 0;
				Sp.Counter = 40;
			}
			Sp.ShowDialog(this);
			Online = Sp.Online;

			// Go offline if we do not have a valid password
            if (Online == 1)
			{
				PasswordRead();
				if (PasswordCheck(Passcode) != 0)
				{
					DlgPasscode Passdlg = new DlgPasscode();
					// textBox1 shows the machine ID the passcode must match. textBox2 starts at 0,
					// and a non-numeric entry becomes 0, which PasswordCheck always rejects.
					i = ComputerID();
					Passdlg.textBox1.Text = i.ToString();
					Passdlg.textBox2.Text = "0";
					Passdlg.ShowDialog();
					try { Passcode = System.Convert.ToInt32(Passdlg.textBox2.Text); }
					catch { Passcode = 0; }
					// The entered code is saved even when wrong, so the next start reads it, fails
					// the check and prompts again.
					PasswordWrite();
					if (PasswordCheck(Passcode) != 0)
					{
						Online = 0;
						MessageBox.Show("SolviRex HMI will run in 'offline' mode.", "Invalid Password", MessageBoxButtons.OK);
					}
				}
			}

			// Loads the project. Everything below reads tools, variables and code text from it.
			SE.FileOpenXML(Sp.FileName);

			// Compiles the snippets now, so the main assembly exists before the worker starts and
			// the start assembly exists before the timer's third tick.
			DynamicCodeInit();

			i = 0;
			// Gives every tool its engine and form before any page activates them.
			while (i < SE.ToolCount)
			{
				SE.Tool[i].LinkToParent(SE, SF);
				i++;
			}

			// Page 1 is the first Window tool in the project.
			PageSwitch(1);
			MyThread.Start();

            timer1.Enabled = true;

        }   // end of method HMI::HMI(string[] CmdLineArgs)



       
        #region Windows Form Designer generated code
		public System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuPopVariables;
		public SolviRex.ServoForm SF;
		private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// Disposes designer components, such as the timer, only on explicit disposal. The worker
		/// thread is stopped through ServoHMI_Closing, not here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the designer layout: the blue title label and SF inside a gray panel that fills
		/// the form, a 1000 ms timer wired to timer1_Tick, and the right-click menu with Variables
		/// followed by Connections, Number Pad and Keyboard.
		/// </summary>
		public void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.SF = new SolviRex.ServoForm();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuPopVariables = new System.Windows.Forms.MenuItem();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gray;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.SF);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(528, 401);
            this.panel1.TabIndex = 4;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Blue;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(352, 35);
            this.label1.TabIndex = 4;
            this.label1.Text = "Select File-->Open to Begin...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Paint += new System.Windows.Forms.PaintEventHandler(this.label1_Paint);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label1_MouseMove);
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
            // 
            // SF
            // 
            this.SF.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.SF.BackColor = System.Drawing.Color.Gainsboro;
            this.SF.Location = new System.Drawing.Point(0, 32);
            this.SF.Name = "SF";
            this.SF.Size = new System.Drawing.Size(354, 261);
            this.SF.TabIndex = 6;
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuPopVariables});
            this.contextMenu1.MenuItems.Add("Connections", new System.EventHandler(this.menuConnections_Click));
            this.contextMenu1.MenuItems.Add("Number Pad", new System.EventHandler(this.menuPadNum_Click));
            this.contextMenu1.MenuItems.Add("Keyboard", new System.EventHandler(this.menuPadKeyboard_Click));
            // 
            // menuPopVariables
            // 
            this.menuPopVariables.Index = 0;
            this.menuPopVariables.Text = "Variables";
            this.menuPopVariables.Click += new System.EventHandler(this.menuPopVariables_Click);
            // 
            // ServoHMI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
            this.ClientSize = new System.Drawing.Size(528, 401);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ServoHMI";
            this.Text = "SolviRex HMI Version 2.01";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ServoHMI_Closing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}   // end of method HMI::InitializeComponent()
        #endregion


		/// <summary>
		/// Windows Forms dialogs and the message loop need a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main(string[] CmdLineArgs)
		{
			// The constructor does all startup work and shows the splash before Run begins the
			// message loop.
			Application.Run(new ServoHMI(CmdLineArgs));
		}	// end of method HMI::Main(string[] CmdLineArgs)

		/// <summary>
		/// Signals the worker loop to finish. The form closes without waiting for the thread.
		/// </summary>
		private void ServoHMI_Closing(object sender, CancelEventArgs e) 
		{
			ThreadControl = 1;
		}	// end of method HMI::ServoHMI_Closing(object sender, CancelEventArgs e)

		/// <summary>
		/// Pages are counted by Window tools: the Nth Window tool starts page N, and every tool
		/// after it up to the next Window belongs to that page. For example, tools [Window, Button,
		/// Window, Label] give page 1 = Window and Button, and page 2 = Window and Label. All tools
		/// are deactivated first. The matching window then sets SF's size, colour, update rate and
		/// background picture. Finally the page's tools and every persistent tool are activated on
		/// SF.
		/// </summary>
		private void PageSwitch(int NewPage)
		{
            int i;
			int Cnt = 0;

            // Page 14 is shown as a modal popup instead of replacing the current page, and SE.Page
            // keeps its value.
            if (NewPage == 14)
            {
                ShowPopup(14);
                return;
            }

            SE.Page = NewPage;

            // Layout is suspended while many controls are deactivated and activated, then resumed
            // once.
            SF.SuspendLayout();

			// Deactivating every tool first ensures nothing from the previous page stays on SF.
			for (i = 0; i < SE.ToolCount; i++)
			{
                SE.Tool[i].DeActivate();
			}

			for (i = 0; i < SE.ToolCount; i++)
			{
				// Cnt increments before the test, so a Window tool counts for its own page.
				if (SE.Tool[i].Type == (int)TypeEnum.Window) Cnt++;
                if (SE.Tool[i].Type == (int)TypeEnum.Window && Cnt == SE.Page)
				{
                    SF.Width = SE.Tool[i].X1;
                    SF.Height = SE.Tool[i].Y1;
					label1.Width = SE.Tool[i].X1;
					label1.Height = 35;
					SF.BackColor = SE.Tool[i].Brush1;

                    // MaxValue × 1000 becomes the worker period in ms. For example, 0.25 gives 250
                    // ms, 0.005 is raised to 10 ms and 2 is cut to 1000 ms.
                    int R = (int)(SE.Tool[i].MaxValue * 1000);
                    if (R < 10) R = 10;
                    if (R > 1000) R = 1000;
                    UpdateRate = R;

					if (SF.BackgroundImage != null) { SF.BackgroundImage.Dispose(); SF.BackgroundImage = null; }	// the last page's picture
					// A Text2 longer than two characters is treated as an image path. A file that
					// cannot be loaded leaves SF with no background.
					if (SE.Tool[i].Text2.Length > 2)
					{
						try
						{
							SF.BackgroundImage = Image.FromFile(SE.Tool[i].Text2);
						}
						catch
						{}
					}
					else SF.BackgroundImage = null;
				}
                // Persistent tools are activated on every page. Tools before the first Window have
                // Cnt 0, so they appear only if they are persistent.
                if (Cnt == SE.Page || SE.Tool[i].Persistent == 1)
				{
                    SE.Tool[i].Activate(SF);
				}
			}
            SF.ResumeLayout(false);
            SF.Invalidate(false);	// redraw all controls
		}	// end of method HMI::PageSwitch(NewPage)

		/// <summary>
		/// Each cycle marks every variable as unread and reads the ones referenced by tools on the
		/// current page, the open popup page or persistent tools, then those flagged AlwaysQuery.
		/// It then updates the system variables and requests a repaint. It sleeps UpdateRate, waits
		/// up to 1.25 s for the repaint and runs the compiled main code. All controller reads
		/// happen on this thread, not on the UI thread.
		/// </summary>
		public void UpdateThread()
		{
            int i, j;
			int Cnt = 0;
            int V;
            DateTime N;

            System.Type[] Types;
            BindingFlags Flags;
            MethodInfo[] Methods;
            Object ClassInstance;

            while (ThreadControl == 0)
            {
                // Status 1 means "not yet read this cycle". ReadVariable's result replaces it, so
                // a variable used by several tools is read once, unless the read itself returns 1.
                for (i = 0; i < SE.VarCount; i++)
                {
                    SE.V[i].Status = 1;
                }
                Cnt = 0;
                for (i = 0; i < SE.ToolCount; i++)
                {
                    if (SE.Tool[i].Type == (int)TypeEnum.Window) Cnt++;
                    // SE.PopPage is -1 when no popup is open, and no page count ever matches -1.
                    if (SE.PopPage == Cnt || SE.Page == Cnt || SE.Tool[i].Persistent == 1)
                    {
                        if (SE.Tool[i].VarRef != null)
                        {
                            for (j = 0; j < SE.Tool[i].VarRef.Length; ++j)
                            {
                                V = SE.Tool[i].VarRef[j].VarNumber;
                                if (SE.V[V].Status == 1)
                                {
                                    SE.V[V].Status = SE.Controller.ReadVariable(SE.V[V], out SE.V[V].Value, out SE.V[V].StringValue);
                                }
                            }
                        }
                    }
                }
                // AlwaysQuery variables are read even when no visible tool shows them; any already
                // read above are skipped.
                for (V = 0; V < SE.VarCount; ++V)
                {
                    if (SE.V[V].AlwaysQuery == 1 && SE.V[V].Status == 1)
                    {
                        SE.V[V].Status = SE.Controller.ReadVariable(SE.V[V], out SE.V[V].Value, out SE.V[V].StringValue);
                    }
                }

                N = DateTime.Now;
                // V[900] is 0 during the first half of each second and 1 during the second half.
                if (N.Millisecond < 500) SE.V[900].Value = 0;
                else SE.V[900].Value = 1;
                // V[901] is milliseconds since midnight. For example, 14:30:05.250 gives 50400000
                // + 1800000 + 5000 + 250 = 52205250.
                SE.V[901].Value = N.Hour * 3600000 + N.Minute * 60000 + N.Second * 1000 + N.Millisecond;
                // V[902] gets the day of the year, V[904] the current page and V[905] log message
                // slot 24.
                SE.V[902].Value = N.Date.DayOfYear;
                SE.V[904].Value = SE.Page;
				SE.V[905].StringValue = SE.Log.Msg[24];

                // Ticker wraps at 20, so the spinner's 18° steps make one full turn per 20 cycles.
                Ticker++; if (Ticker >= 20) Ticker = 0;

                // Handshake with panel1_Paint: RedrawDone is cleared and a repaint is requested.
                // After the normal sleep, the loop polls in 25 ms steps, at most 50 times (1.25
                // s), until the paint handler sets RedrawDone to 1.
                SE.RedrawDone = 0;
				PanelLink.Invalidate();
                Thread.Sleep(UpdateRate);
                for (i = 0; SE.RedrawDone == 0 && i < 50; ++i) Thread.Sleep(25);

                // The main code runs once per cycle, after the repaint. It is the first method of
                // the first type in the assembly, which the wrapper from DynamicCodeFromString
                // makes MainCode.
                if (SE.MainAssembly != null)
                {
                    Types = SE.MainAssembly.GetTypes();
                    Flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                    Methods = Types[0].GetMethods(Flags);
                    ClassInstance = Activator.CreateInstance(Types[0]);
                    Methods[0].Invoke(ClassInstance, new object[] { SE.V, SE.Tool, SE.Controller, SE.Log });
                }
            }
		}	// end of method HMI::UpdateThread()

        /// <summary>
        /// Builds a machine number from the Windows ProductId registry value, checking the Windows
        /// key first and the Windows NT key second. Each character code is weighted by its distance
        /// from the end and summed onto -1. For "ABCDE", 65×5 + 66×4 + 67×3 + 68×2 + 69×1 = 995,
        /// and adding the starting -1 gives 994. The method returns -1 when no ID of at least five
        /// characters is found or the sum is not positive.
        /// </summary>
        private int ComputerID()
        {
            int i, C = -1;
			string S = "";
			RegistryKey L;

			// If the key is missing, OpenSubKey returns null and GetValue throws inside the try,
			// leaving S empty.
			L = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion", false);
			try
			{
				S = (string)L.GetValue("ProductId", "");
			}
			catch { S = ""; }
			L = null;

			if (S.Length < 5)
			{
                L = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion", false);
				try
				{
					S = (string)L.GetValue("ProductId", "");
				}
				catch { S = ""; }
				L = null;
			}

			if (S.Length < 5) return -1;

			for (i = 0; i < S.Length; i++)
			{
				C += (int)S[i] * (S.Length - i);
			}

			if (C <= 0) return -1;
			return C;
        }   // end of method HMI::ComputerID()

        /// <summary>
        /// Returns 0 when P equals the value derived from this machine's ID by the formula below,
        /// and -1 otherwise. A non-positive code or ID always fails.
        /// </summary>
        private int PasswordCheck(int P)
        {
            int C = ComputerID();
            if (P <= 0 || C <= 0) return -1;

            if (P != (int)((C * Math.PI + (C % 2222) * 5) * 9)) return -1;
            return 0;
        }   // end of method HMI::PasswordCheck()

        /// <summary>
        /// Loads the stored passcode from Password.bin beside the executable. If the file cannot be
        /// opened, Passcode keeps its current value.
        /// </summary>
        private void PasswordRead()
        {
            BinaryReader PR;

			try
			{
				PR = new BinaryReader(File.OpenRead(Application.StartupPath + "\\Password.bin"));
			}
			catch { return; }
			Passcode = PR.ReadInt32();
			PR.Close();
        }   // end of method HMI::PasswordRead()

        /// <summary>
        /// Saves Passcode as four bytes at the start of Password.bin, creating the file if needed.
        /// A failure to open the file is ignored.
        /// </summary>
        private void PasswordWrite()
        {
            BinaryWriter PW;

			try
			{
				PW = new BinaryWriter(File.OpenWrite(Application.StartupPath + "\\Password.bin"));
			}
			catch { return; }
			PW.Write(Passcode);
			PW.Close();
        }   // end of method HMI::PasswordWrite()

		/// <summary>
		/// Sends Cmd to the device of type DevType at address DevAdd, returning the controller's
		/// result code and putting the reply in Res. With LogMsg 1, the command and the reply are
		/// logged as two lines, each prefixed by the device name and address.
		/// </summary>
		public int ControllerCommand(int DevType, int DevAdd, int LogMsg, int VarSub, string Cmd, out string Res)
		{
			int Ret;

			Ret = SE.Controller.GetResponse(DevType, DevAdd, Cmd, out Res);

			if (LogMsg == 1)
			{
				SE.Log.Update(SE.Controller.Name(DevType) + DevAdd.ToString("D") + " Command:  " + Cmd);
				SE.Log.Update(SE.Controller.Name(DevType) + DevAdd.ToString("D") + " Response: " + Res);
			}

			return Ret;
		}	// end of method HMI::ControllerCommand(DevType, DevAdd, LogMsg, varSub, Cmd, out Response)

		/// <summary>
		/// Variables with DeviceType 0 live only in the HMI and are set directly; all others are
		/// written to their controller with the given precision. Either way, a log line records the
		/// new value as text formatted to Precision. Indexes outside 0..999 are ignored without
		/// logging.
		/// </summary>
		public void ControllerSetVar(int Variable, double NewValue, int Precision)
		{
			string S = txt.ValToText(NewValue, Precision);

			if (Variable < 0 || Variable >= 1000) return;

			if (SE.V[Variable].DeviceType == 0)
			{
				SE.V[Variable].Value = NewValue;
			}
			else
			{
				SE.Controller.WriteVariable(SE.V[Variable], NewValue, Precision);
			}

			string E = "Set " + SE.Controller.Name(SE.V[Variable].DeviceType) + " Variable: " + SE.V[Variable].Name + "=" + S;
			SE.Log.Update(E);
		}	// end of method HMI::ControllerSetVar(Variable, NewValue, Precision)

        /// <summary>
        /// Ignores commands with no device type or with empty text. The reply is discarded.
        /// </summary>
        public void ToolControllerCommand(object sender, ToolControllerCommandArgs e)
        {
            if (e.DevType > 0 && e.Command.Length > 0)
            {
                string Dummy;
                ControllerCommand(e.DevType, e.DevAdd, e.Log, e.VarSub, e.Command, out Dummy);
            }
        }   // end of method HMI::ToolControllerCommand(sender, e)

        /// <summary>
        /// Unlike ControllerSetVar, this checks the index against the loaded VarCount. It then
        /// repaints SF so the new value shows.
        /// </summary>
        public void ToolSetVar(object sender, ToolSetVarArgs e)
        {
            if (e.V < 0 || e.V >= SE.VarCount) return;
            ControllerSetVar(e.V, e.Value, e.Precision);
            SF.Invalidate();
        }   // end of method HMI::ToolSetVar(sender, e)

        /// <summary>
        /// Only pages 1 to 100 are accepted. Page 14 opens the popup through PageSwitch.
        /// </summary>
        public void ToolPageSwitch(object sender, ToolPageSwitchArgs e)
        {
            if (e.Page <= 0 || e.Page > 100) return;
            PageSwitch(e.Page);
        }   // end of method HMI::ToolPageSwitch(sender, e)

        /// <summary>
        /// Runs the compiled snippet of tool e.ToolNumber, if it compiled. Every method declared on
        /// its first type is called with the shared variables, tools, controller and log.
        /// </summary>
        public void ToolRunCode(object sender, ToolRunCodeArgs e)
        {
            int i;

            if (SE.ToolAssembly[e.ToolNumber] != null)
            {
                System.Type[] Types = SE.ToolAssembly[e.ToolNumber].GetTypes();
                BindingFlags Flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                MethodInfo[] Methods = Types[0].GetMethods(Flags);
                Object ClassInstance = Activator.CreateInstance(Types[0]);
                for (i = 0; i < Methods.Length; ++i)
                {
                    Methods[i].Invoke(ClassInstance, new object[] { SE.V, SE.Tool, SE.Controller, SE.Log });
                }
            }
        }   // end of method HMI::ToolRunCode

        /// <summary>
        /// Forwards a tool's text to the shared log.
        /// </summary>
        public void ToolLogMessage(object sender, ToolLogMessageArgs e)
        {
            SE.Log.Update(e.Message);
        }   // end of method HMI::ToolLogMessage(sender, e)

        /// <summary>
        /// The button's Name holds its tool index. Its height is split into Labels.Length + 1 equal
        /// bands: the top band selects nothing, and band n (counting from 1) writes n-1 to the
        /// tool's first variable. For example, with 3 labels, height 80 and a click at y=50: 50/80
        /// × 4 = 2.5, truncated to 2, minus 1 gives 1.
        /// </summary>
        public void ToolRadioButtonMouseDown(object sender, MouseEventArgs e)
        {
            int T, V, Count, Index;
            Button MyButton = (Button)sender;

            T = Convert.ToInt32(MyButton.Name);
            ToolRadio P = (ToolRadio)SE.Tool[T];

            if (P.VarRef != null && P.Active)
            {
                if (P.Labels != null) Count = P.Labels.Length + 1; else Count = 1;
                Index = (int)(((double)e.Y / P.MyButton.Height) * Count) - 1;
                if (Index >= 0 && Index < Count - 1)
                {
                    V = P.VarRef[0].VarNumber;
                    ControllerSetVar(V, Index, 0);
                    SF.Invalidate();
                }
            }
        }   // end of method HMI::ToolRadioButtonMouseDown(sender, e)

        /// <summary>
        /// Handles inline edits for edit tools whose Text is empty. Tools with a title use
        /// ToolEditVarClicked instead, so each tool takes exactly one of the two paths. Numeric
        /// input is parsed, range-checked in scaled units, converted to raw and written. String
        /// variables simply take the text.
        /// </summary>
        public void ToolEditVarLeave(object sender, EventArgs e)
        {
            int T, V;
            double ScaledValue;
            TextBox MyVar = (TextBox)sender;

            T = Convert.ToInt32(MyVar.Name);
            ToolVarEdit Vedit = (ToolVarEdit)SE.Tool[T];

            if (Vedit.Text != "") return;
            if (Vedit.VarRef == null) return;
            V = Vedit.VarRef[0].VarNumber;
            if (V < 0 || V >= 1000) return;

            ScaledValue = 0;
            try
            {
                if (SE.V[V].ValueType == 0)
                {
                    // A leading '$' means hex: "$1F" is stored back in the box as "1F" and parsed
                    // as 31.
                    if (MyVar.Text.Length > 0 && MyVar.Text[0] == '$')
                    {
                        MyVar.Text = MyVar.Text.Substring(1, MyVar.Text.Length - 1);
                        ScaledValue = Convert.ToInt32(MyVar.Text, 16);
                    }
                    else ScaledValue = Convert.ToDouble(MyVar.Text);
                    // Values outside MinValue..MaxValue are dropped silently, and the catch
                    // swallows parse errors.
                    if (ScaledValue >= Vedit.MinValue && ScaledValue <= Vedit.MaxValue) ControllerSetVar(V, ZenrodorMath.ScaledToRaw(ScaledValue, Vedit.VarRef[0].VarRawMin, Vedit.VarRef[0].VarRawMax, Vedit.VarRef[0].VarScaledMin, Vedit.VarRef[0].VarScaledMax), Vedit.Precision);
                }
                else SE.V[V].StringValue = MyVar.Text;
            }
            catch { }
        }   // end of method HMI::ToolEditVarLeave(sender, e)

        /// <summary>
        /// For edit tools with a title, opens a dialog instead of inline editing. Numeric variables
        /// get a dialog showing the title, description, current text and formatted limits. String
        /// variables get a string dialog seeded with the variable's current value.
        /// </summary>
        public void ToolEditVarClicked(object sender, MouseEventArgs e)
        {
            int T, V;
            double ScaledValue;
            TextBox MyVar = (TextBox)sender;

            T = Convert.ToInt32(MyVar.Name);
            ToolVarEdit Vedit = (ToolVarEdit)SE.Tool[T];

            if (Vedit.Text == "") return;
            if (Vedit.VarRef == null) return;
            V = Vedit.VarRef[0].VarNumber;
            if (V < 0 || V >= 1000) return;

            if (SE.V[V].ValueType == 0)	// Float Edit Box
            {
                // CALL THE EDIT BOX DIALOG
                DlgToolEdit DlgEdit = new DlgToolEdit(Vedit.Text, Vedit.Text2, MyVar.Text, txt.ValToText(Vedit.MinValue, Vedit.Precision), txt.ValToText(Vedit.MaxValue, Vedit.Precision));
                if (DlgEdit.ShowDialog() == DialogResult.OK)
                {
                    ScaledValue = 0;
                    try
                    {
                        if (DlgEdit.textBox1.Text.Length > 0 && DlgEdit.textBox1.Text[0] == '$')
                        {
                            DlgEdit.textBox1.Text = DlgEdit.textBox1.Text.Substring(1, DlgEdit.textBox1.Text.Length - 1);
                            ScaledValue = Convert.ToInt32(DlgEdit.textBox1.Text, 16);
                        }
                        else ScaledValue = Convert.ToDouble(DlgEdit.textBox1.Text);
                        // The same '$' hex rule and range check apply as in ToolEditVarLeave. Only
                        // the variable changes here; the tool's text box is not updated.
                        if (ScaledValue >= Vedit.MinValue && ScaledValue <= Vedit.MaxValue) ControllerSetVar(V, ZenrodorMath.ScaledToRaw(ScaledValue, Vedit.VarRef[0].VarRawMin, Vedit.VarRef[0].VarRawMax, Vedit.VarRef[0].VarScaledMin, Vedit.VarRef[0].VarScaledMax), Vedit.Precision);
                    }
                    catch { }
                }
                // The dialog is disposed whichever button closed it.
                DlgEdit.Dispose();
            }
            else				// String Edit Box
            {
                // CALL THE EDIT BOX DIALOG
                ToolVarEditDlgString DlgEdit = new ToolVarEditDlgString();
                DlgEdit.textBox1.Text = SE.V[V].StringValue;
                DlgEdit.lbTitle.Text = Vedit.Text;
                DlgEdit.lbDescription.Text = Vedit.Text2;
                if (DlgEdit.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        SE.V[V].StringValue = DlgEdit.textBox1.Text;
                        MyVar.Text = DlgEdit.textBox1.Text;
                    }
                    catch { }
                }
                DlgEdit.Dispose();
            }
        }   // end of method HMI::ToolEditVarClicked(sender, e)

        /// <summary>
        /// On Enter, sends the input line to the terminal tool's device and appends the command,
        /// the response and a blank line to its 100-entry history. It then shows the whole history
        /// scrolled to the end. Other keys pass through untouched.
        /// </summary>
        public void ToolTerminalKey(object sender, KeyPressEventArgs e)
        {
            int T, i;
            string Dummy;
            Control MyTerm = (Control)sender;

            if (e.KeyChar == '\r')
            {
                T = Convert.ToInt32(MyTerm.Name);
                ToolTerminal Term = (ToolTerminal)SE.Tool[T];

                // Shifting by three drops the oldest exchange and frees slots 97–99 for the new
                // one, so about 33 exchanges stay visible.
                for (i = 0; i < 97; i++) Term.History[i] = Term.History[i + 3];
                Term.History[97] = "\r\nCommand: " + Term.MyTerminal.textBox1.Text;
                // LogMsg is 0, so terminal traffic is not written to the shared log.
                ControllerCommand(Term.DeviceType, Term.DeviceAddress, 0, 0, Term.MyTerminal.textBox1.Text, out Dummy);
                Term.History[98] = "\r\nResponse: " + Dummy;
                Term.History[99] = "\r\n";

                StringBuilder X = new StringBuilder();
                for (i = 0; i < 100; i++) X.Append(Term.History[i]);
                Term.MyTerminal.textBox2.Text = X.ToString();
                Term.MyTerminal.textBox2.Select(Term.MyTerminal.textBox2.TextLength, 0);
                Term.MyTerminal.textBox2.ScrollToCaret();

                Term.MyTerminal.textBox1.Text = "";
                // Marks Enter as handled so the keystroke is not passed on to the text box.
                e.Handled = true;
            }
        }   // end of method HMI::ToolTerminalKey(sender, e)

        /// <summary>
        /// Compares the typed user name and password against every entry in the tool's list. A
        /// match sets V[903] to that entry's level, and the last match wins if several fit. No
        /// match resets V[903] to 0 and shows "Invalid!". The level is shown without decimals in
        /// textBox3.
        /// </summary>
        public void ToolPasswordLoginClicked(object sender, EventArgs e)
        {
            int i, j = 0;
            Button MyLogin = (Button)sender;

            i = Convert.ToInt32(MyLogin.Name);
            ToolPassword Pass = (ToolPassword)SE.Tool[i];

            if (Pass.Passwords != null)
            {
                for (i = 0; i < Pass.Passwords.Length; ++i)
                {
                    if (Pass.Passwords[i].Username == Pass.MyPassword.textBox1.Text && Pass.Passwords[i].Password == Pass.MyPassword.textBox2.Text)
                    {
                        SE.V[903].Value = Pass.Passwords[i].Level;
                        j = 1;
                    }
                }
            }

            if (j == 1)
            {
                Pass.MyPassword.textBox1.Text = "";
                Pass.MyPassword.textBox2.Text = "";
                Pass.MyPassword.textBox3.Text = SE.V[903].Value.ToString("F0");
            }
            else
            {
                SE.V[903].Value = 0;
                Pass.MyPassword.textBox1.Text = "Invalid!";
                Pass.MyPassword.textBox2.Text = "";
                Pass.MyPassword.textBox3.Text = SE.V[903].Value.ToString("F0");
            }
        }   // end of method HMI::ToolPasswordLoginClicked(sender, e)

        /// <summary>
        /// Logging out always drops V[903] to level 0.
        /// </summary>
        public void ToolPasswordLogoutClicked(object sender, EventArgs e)
        {
            int i;
            Button MyLogout = (Button)sender;

            i = Convert.ToInt32(MyLogout.Name);
            ToolPassword Pass = (ToolPassword)SE.Tool[i];

            SE.V[903].Value = 0;
            Pass.MyPassword.textBox1.Text = "Logged Out!";
            Pass.MyPassword.textBox2.Text = "";
            Pass.MyPassword.textBox3.Text = SE.V[903].Value.ToString("F0");
        }   // end of method HMI::ToolPasswordLogoutClicked(sender, e)

        /// <summary>
        /// Computes three X/Y offset pairs from the tool and stores them in V[11]..V[16], with the
        /// last Y doubled. It then appends a line to a text file with the date, the time and eleven
        /// variables (V[26], V[11]..V[19] and V[22]) rounded to whole numbers.
        /// </summary>
        public void ToolJJBlockDataClicked(object sender, EventArgs e)
        {
            int i;
            Button MyBlockData = (Button)sender;
            StreamWriter BD;
            double X1, Y1, X2, Y2, X3, Y3;

            i = Convert.ToInt32(MyBlockData.Name);
			ToolJJBlockData BlockData = (ToolJJBlockData)SE.Tool[i];

            BlockData.AnalyzeOffsets(out X1, out Y1, out X2, out Y2, out X3, out Y3);

            SE.V[11].Value = X1;
            SE.V[12].Value = Y1;
            SE.V[13].Value = X2;
            SE.V[14].Value = Y2;
            SE.V[15].Value = X3;
            SE.V[16].Value = Y3 * 2;

            String Filename = "D:\\Blocking\\BlockingData.txt";
            try
            {
				// Append mode creates the file when it is missing. If opening fails, for example
				// because the folder does not exist, a message is shown and nothing is written.
				BD = new StreamWriter(Filename, true);
            }
            catch
            {
                MessageBox.Show("Unable to open file", "File Save Error", MessageBoxButtons.OK);
                return;
            }

            // The first value is padded to 11 characters and the rest to 8, all with no decimals.
            BD.WriteLine(DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString() +
				"  {0,11:F0}, {1,8:F0}, {2,8:F0}, {3,8:F0}, {4,8:F0}, {5,8:F0}, {6,8:F0}, {7,8:F0}, {8,8:F0}, {9,8:F0}, {10,8:F0}",
                SE.V[26].Value, SE.V[11].Value, SE.V[12].Value, SE.V[13].Value, SE.V[14].Value, SE.V[15].Value, SE.V[16].Value, SE.V[17].Value, SE.V[18].Value, SE.V[19].Value, SE.V[22].Value);

			BD.Close();
        }   // end of method HMI::ToolJJBlockDataClicked(sender, e)

        #region Create Code from base code on the fly

        /// <summary>
        /// Compiles each piece of project code into an in-memory assembly. This covers the main
        /// code (only when MainCodeType is 1), the start and end code, every Button whose action
        /// CodeType is 1, and every Tool3D tool's Text. Successful results go to MainAssembly,
        /// StartAssembly, EndAssembly or ToolAssembly[i]. A failure shows only its first error and
        /// leaves that slot unchanged.
        /// </summary>
        private void DynamicCodeInit()
        {
            int i, j, k;
            string S;

            Microsoft.CSharp.CSharpCodeProvider Provider = new Microsoft.CSharp.CSharpCodeProvider();
            System.CodeDom.Compiler.ICodeCompiler Compiler = Provider.CreateCompiler();
            System.CodeDom.Compiler.CompilerParameters Params = new System.CodeDom.Compiler.CompilerParameters();
            System.CodeDom.Compiler.CompilerResults Results = new System.CodeDom.Compiler.CompilerResults(null);

            Params.GenerateExecutable = false;

            // MainAssemblies is a list of reference names, each ended by "\r\n". For example,
            // "System.dll\r\nSystem.Drawing.dll\r\n" adds two references. The loop stops at the
            // first empty entry, and a last name without "\r\n" is not added.
            j = 0;
            k = SE.MainAssemblies.IndexOf("\r\n", j);
            while (k > j)
            {
                S = SE.MainAssemblies.Substring(j, k - j);
                Params.ReferencedAssemblies.Add(S);
                j = k + 2;
                k = SE.MainAssemblies.IndexOf("\r\n", j);
            }
			Params.ReferencedAssemblies.Add(typeof(ServoEngine).Assembly.Location);	// ServoShared.dll, beside the exe
			Params.GenerateInMemory = true;

            // Code of one character or less counts as none.
            if (SE.MainCode.Length > 1 && SE.MainCodeType == 1)
            {
				Results = Compiler.CompileAssemblyFromSource(Params, DynamicCodeFromString(SE.MainCode));
                if (Results.Errors.HasErrors)
                {
                    MessageBox.Show(Results.Errors[0].ErrorText, "Error compiling Main Program Code");
                }
                else SE.MainAssembly = Results.CompiledAssembly;
            }

			if (SE.StartCode.Length > 1)
			{
				Results = Compiler.CompileAssemblyFromSource(Params, DynamicCodeFromString(SE.StartCode));
				if (Results.Errors.HasErrors)
				{
					MessageBox.Show(Results.Errors[0].ErrorText, "Error compiling Start Program Code");
				}
				else SE.StartAssembly = Results.CompiledAssembly;
			}

			if (SE.EndCode.Length > 1)
			{
				Results = Compiler.CompileAssemblyFromSource(Params, DynamicCodeFromString(SE.EndCode));
				if (Results.Errors.HasErrors)
				{
					MessageBox.Show(Results.Errors[0].ErrorText, "Error compiling End Program Code");
				}
				else SE.EndAssembly = Results.CompiledAssembly;
			}

			for (i = 0; i < SE.ToolCount; ++i)
			{
				if (SE.Tool[i].Type == (int)TypeEnum.Button)
				{
					ToolButton But = (ToolButton)SE.Tool[i];
					if (But.ButtonAction.CodeType == 1)
					{
						Results = Compiler.CompileAssemblyFromSource(Params, DynamicCodeFromString(But.ButtonAction.Code));
						if (Results.Errors.HasErrors)
						{
							MessageBox.Show(Results.Errors[0].ErrorText, "Error compiling Button Program Code for button " + i.ToString() + " '" + SE.Tool[i].Name + "'.");
						}
						else SE.ToolAssembly[i] = Results.CompiledAssembly;
					}
				}
				if (SE.Tool[i].Type == (int)TypeEnum.Tool3D)
				{
					Results = Compiler.CompileAssemblyFromSource(Params, DynamicCodeFromString(SE.Tool[i].Text));
					if (Results.Errors.HasErrors)
					{
						MessageBox.Show(Results.Errors[0].ErrorText, "Error compiling Tool3D Program Code for tool " + i.ToString());
					}
					else SE.ToolAssembly[i] = Results.CompiledAssembly;
				}
			}
        }   // end of method HMI::DynamicCodeInit()

        /// <summary>
        /// Wraps a snippet in the usings from MainUsings and a static int MainCode(V, Tool,
        /// Controller, Log) method of class MainCodeClass, so the snippet must return an int. Along
        /// the way, Tool[name] and V[name] are replaced by the index of the tool or variable with
        /// that exact name. For example, with a tool named Start at index 3, "Tool[Start].X1"
        /// becomes "Tool[3].X1". Bracket text that matches no name, such as V[5], is copied
        /// unchanged.
        /// </summary>
        private string DynamicCodeFromString(string BaseCode)
        {
            int i, j, k, m;

            StringBuilder X = new StringBuilder(1024);
            X.Append(SE.MainUsings);
            X.Append("namespace SolviRex {");
            X.Append("public class MainCodeClass {");
            X.Append("public static int MainCode(VarStructure[] V, ToolBase[] Tool, ControllerClass Controller, LogClass Log) {");
            for (j = 0; j < BaseCode.Length; j++)
            {
                string S;

                // IndexOf guarantees that a later ']' exists, so the scan for m stops. j moves to
                // that ']', which the Append after the branches then copies.
                if (String.Compare("Tool[", 0, BaseCode, j, 5, false) == 0 && BaseCode.IndexOf(']', j) >= 0)
                {
                    k = j + 5;
                    m = k;
                    while (BaseCode[m] != ']') m++;

                    S = BaseCode.Substring(k, m - k);
                    for (i = 0; i < SE.ToolCount; i++)
                    {
                        if (String.Compare(S, SE.Tool[i].Name) == 0)
                        {
                            S = i.ToString();
                            // Setting i to ToolCount ends the search at the first name match.
                            i = SE.ToolCount;
                        }
                    }
                    j = m;

                    X.Append("Tool[");
                    X.Append(S);
                }
                else if (String.Compare("V[", 0, BaseCode, j, 2, false) == 0 && BaseCode.IndexOf(']', j) >= 0)
                {
                    k = j + 2;
                    m = k;
                    while (BaseCode[m] != ']') m++;

                    S = BaseCode.Substring(k, m - k);
                    for (i = 0; i < SE.VarCount; i++)
                    {
                        if (String.Compare(S, SE.V[i].Name) == 0)
                        {
                            S = i.ToString();
                            i = SE.VarCount;
                        }
                    }
                    j = m;

                    X.Append("V[");
                    X.Append(S);
                }
                X.Append(BaseCode[j]);
            }
            // Closes the method, the class and the namespace opened above.
            X.Append("} } }");
            return (X.ToString());
        }   // end of method HMI::DynamicCodeFromString(BaseCode)

        #endregion

		/// <summary>
		/// Paints the title bar: a blue background, the current page window's Text centred in white
		/// Arial 14, and a spinner at the top left that turns 18° per worker cycle.
		/// </summary>
		private void label1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int i, Cnt;
            Rectangle R = new Rectangle();
			Brush ForeBrush;
            System.Drawing.Font MyFont;
            StringFormat MyFormat = new StringFormat();

			R.X = 0;
			R.Y = 0;
			R.Width = label1.Width;
			R.Height = label1.Height;

			ForeBrush = new SolidBrush(Color.Blue);
			e.Graphics.FillRectangle(ForeBrush, R);
			ForeBrush.Dispose();

			ForeBrush = new SolidBrush(Color.White);
            MyFont = new System.Drawing.Font("Arial", 14);
            MyFormat.Alignment = StringAlignment.Center;
            MyFormat.LineAlignment = StringAlignment.Center;

			// Uses the same window counting as PageSwitch. If no window matches, i ends at
			// ToolCount.
			Cnt = 0;
            i = 0;
            while (i < SE.ToolCount)
			{
				if (SE.Tool[i].Type == (int)TypeEnum.Window) Cnt++;
				if (Cnt == SE.Page) break;
				i++;
			}
			// If the title lookup or the drawing throws, the starting prompt is drawn instead.
			try
			{
				e.Graphics.DrawString(SE.Tool[i].Text, MyFont, ForeBrush, R, MyFormat);
			}
			catch
			{
				e.Graphics.DrawString("Select File-->Open to Begin...", MyFont, ForeBrush, R, MyFormat);
			}
			ForeBrush.Dispose();
            MyFont.Dispose();

			// The spinner is a black disc of radius 12 centred at (15,15), with a lime bar rotated
			// by Ticker × 18 degrees.
			e.Graphics.TranslateTransform(15, 15);
			e.Graphics.FillEllipse(Brushes.Black, -12, -12, 24, 24);
			e.Graphics.RotateTransform(Ticker * 18);
            e.Graphics.FillRectangle(Brushes.Lime, -10, -3, 20, 6);
            e.Graphics.DrawRectangle(Pens.White, -10, -3, 20, 6);
		}	// end of method HMI::label1_Paint(sender, e)

		/// <summary>
		/// A right-click on the title bar opens the context menu at the click position.
		/// </summary>
		private void label1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				contextMenu1.Show(this, new System.Drawing.Point(e.X, e.Y));
			}
		}	// end of method HMI::label1_MouseDown(sender, e)

		private void label1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}	// end of method HMI::label1_MouseMove(sender, e)

		private void label1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}	// end of method HMI::label1_MouseUp(sender, e)

		/// <summary>
		/// Every panel repaint, including the one the worker requests, forces the title and SF to
		/// repaint immediately and refreshes the variable monitor's list. It then sets RedrawDone
		/// so the worker stops waiting.
		/// </summary>
		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            label1.Invalidate(false);
            SF.Invalidate(false);
            label1.Update();
            SF.Update();

			if (VarMon != null) VarMon.panelList.Invalidate();

            SE.RedrawDone = 1;
		}	// end of method HMI::panel1_Paint(sender, e)

		/// <summary>
		/// Opens the connection dialog modally.
		/// </summary>
		private void menuConnections_Click(object sender, System.EventArgs e)
		{
			Connections Con = new Connections();
			Con.ShowDialog();
		}	// end of method HMI::menuConnections_Click(sender, e)

        /// <summary>
        /// Fires every second. On the third tick, about three seconds after start, it stops itself,
        /// opens the controller connections if online, and runs the start code once whether online
        /// or not.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            int i, j;

            TimerCount++;

            if (TimerCount >= 3)
            {
                timer1.Enabled = false;
                if (Online == 1)
				{
					// When online, FC4K is always opened at address 0. The other device types are
					// opened only at the addresses that variables use.
					SE.Controller.Open((int)ControllerDevices.FC4K, 0);

                    // Online 2 marks that the connections have been attempted.
                    Online = 2;
                    j = 0;
                    for (i = 0; i < SE.VarCount; ++i)
                    {
                        if (SE.V[i].DeviceType == (int)ControllerDevices.FC2)
                        {
                            j = SE.V[i].DeviceAddress;
                            // Addresses outside 0..7 fall back to 0. Connected returning 0 means
                            // the device is not open yet, so each address is opened only once.
                            if (j < 0 || j > 7) j = 0;
                            if (SE.Controller.Connected((int)ControllerDevices.FC2, j) == 0) SE.Controller.Open((int)ControllerDevices.FC2, j);
                        }
                        if (SE.V[i].DeviceType == (int)ControllerDevices.PLC)
                        {
                            j = SE.V[i].DeviceAddress;
                            if (j < 0 || j > 7) j = 0;
                            if (SE.Controller.Connected((int)ControllerDevices.PLC, j) == 0) SE.Controller.Open((int)ControllerDevices.PLC, j);
                        }
                        if (SE.V[i].DeviceType == (int)ControllerEnum.SimPMAC)
                        {
                            j = SE.V[i].DeviceAddress;
                            if (j < 0 || j > 7) j = 0;
                            if (SE.Controller.Connected((int)ControllerEnum.SimPMAC, j) == 0) SE.Controller.Open((int)ControllerEnum.SimPMAC, j);
                        }
                    }
                    for (i = 0; i < SE.ToolCount; ++i)   // a Code tool's RobotScript talks to address 0
                    {
                        if (SE.Tool[i] is ToolCode && ((ToolCode)SE.Tool[i]).DeviceType == (int)ControllerEnum.SimPMAC && SE.Controller.Connected((int)ControllerEnum.SimPMAC, 0) == 0) SE.Controller.Open((int)ControllerEnum.SimPMAC, 0);
                    }
                }

                // Start code runs after the connection attempts, on the UI thread, with the same
                // arguments as the main code.
                if (SE.StartAssembly != null)
                {
                    System.Type[] Types = SE.StartAssembly.GetTypes();
                    BindingFlags Flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                    MethodInfo[] Methods = Types[0].GetMethods(Flags);
                    Object ClassInstance = Activator.CreateInstance(Types[0]);
                    Methods[0].Invoke(ClassInstance, new object[] { SE.V, SE.Tool, SE.Controller, SE.Log });
                }
            }
        }   // end of method HMI::timer1_Tick(sender, e)

        /// <summary>
        /// Shows one page in a modal PopupWindow. Its ServoForm gets the same tool handlers as SF,
        /// except that page switches go to the popup's own handler. Only that page's tools are
        /// activated; persistent tools are excluded. While the popup is open, SE.PopPage makes the
        /// worker read its variables. After it closes, PopPage returns to -1, and
        /// PageSwitch(SE.Page) rebuilds the main page and restores that page's update rate.
        /// </summary>
        private void ShowPopup(int Page)
        {
            int i, Cnt;
            PopupWindow PW = new PopupWindow();

            PW.SF.Development = 2;
            PW.SF.ParentEngine = SE;
            PW.SF.OnToolPageSwitch += new ToolPageSwitchEvent(PW.ToolPageSwitch);
            PW.SF.OnToolControllerCommand += new ToolControllerCommandEvent(ToolControllerCommand);
            PW.SF.OnToolSetVar += new ToolSetVarEvent(ToolSetVar);
            PW.SF.OnToolLogMessage += new ToolLogMessageEvent(ToolLogMessage);
            PW.SF.OnToolRadioButtonMouseDown += new MouseEventHandler(ToolRadioButtonMouseDown);
            PW.SF.OnToolEditVarClicked += new MouseEventHandler(ToolEditVarClicked);
            PW.SF.OnToolEditVarLeave += new EventHandler(ToolEditVarLeave);
            PW.SF.OnToolPasswordLogin += new EventHandler(ToolPasswordLoginClicked);
            PW.SF.OnToolPasswordLogout += new EventHandler(ToolPasswordLogoutClicked);
            PW.SF.OnToolTerminalKey += new KeyPressEventHandler(ToolTerminalKey);
            PW.SF.OnToolJJBlockData += new EventHandler(ToolJJBlockDataClicked);

            PW.SF.SuspendLayout();
            Cnt = 0;
            for (i = 0; i < SE.ToolCount; i++)
            {
                if (SE.Tool[i].Type == (int)TypeEnum.Window) Cnt++;
                if (SE.Tool[i].Type == (int)TypeEnum.Window && Cnt == Page)
                {
                    PW.Text = SE.Tool[i].Text;
                    // The popup is 30 px wider and 45 px taller than the page area it holds.
                    PW.Width = SE.Tool[i].X1 + 30;
                    PW.Height = SE.Tool[i].Y1 + 45;
                    PW.SF.Width = SE.Tool[i].X1;
                    PW.SF.Height = SE.Tool[i].Y1;
                    PW.SF.BackColor = SE.Tool[i].Brush1;

                    int R = (int)(SE.Tool[i].MaxValue * 1000);
                    if (R < 10) R = 10;
                    if (R > 1000) R = 1000;
                    UpdateRate = R;

                    if (SE.Tool[i].Text2.Length > 2)
                    {
                        try
                        {
                            PW.SF.BackgroundImage = Image.FromFile(SE.Tool[i].Text2);
                        }
                        catch { }
                    }
                    else PW.SF.BackgroundImage = null;
                }
                if (Cnt == Page)
                {
                    SE.Tool[i].Activate(PW.SF);
                }
            }
            PW.SF.ResumeLayout(false);
            PW.SF.Invalidate(false);	// redraw all controls
            SE.PopPage = Page;

            // Blocks here until the popup is closed.
            PW.ShowDialog();

            SE.PopPage = -1;
            PW.Dispose();

            PageSwitch(SE.Page);
        }   // end of method HMI::ShowPopup(Page)

		/// <summary>
		/// Opens a non-modal on-screen number pad with this form as its focus target.
		/// </summary>
		private void menuPadNum_Click(object sender, System.EventArgs e)
		{
			PadNumber PN = new PadNumber();
            PN.FocusControl = this;
            PN.Show();
		}	// end of method HMI::menuPadNum_Click(sender, e)

        private void menuPadKeyboard_Click(object sender, System.EventArgs e)
        {
            PadKeyboard PK = new PadKeyboard();
            PK.FocusControl = this;
            PK.Show();
        }	// end of method HMI::menuPadKeyboard_Click(sender, e)

		/// <summary>
		/// Only one monitor is created at a time. It holds the same SE.V array, so it shows the
		/// values the worker updates.
		/// </summary>
		private void menuPopVariables_Click(object sender, System.EventArgs e)
		{
			if (VarMon == null)
			{
				VarMon = new VariableMonitor();
				VarMon.V = SE.V;
				VarMon.VarCount = SE.VarCount;
				VarMon.SystemVarCount = SE.SystemVarCount;
				VarMon.Disposed += new EventHandler(VarMon_Disposed);
				VarMon.Show();
			}
		}	// end of method HMI::menuPopVariables_Click(sender, e)

		/// <summary>
		/// Clearing the reference lets the Variables menu open a new monitor after this one closes.
		/// </summary>
		private void VarMon_Disposed(object sender, System.EventArgs e)
		{
			if (sender == VarMon) VarMon = null;
		}	// end of method HMI::VarMon_Disposed(sender, e)
	}	// end of class HMI

	public enum ControllerDevices { FC4K = 1, FC2 = 2, PLC = 3 }  // ServoHMI's names for devices; nothing else gives their numbers
}	// end of namespace SolviRex
