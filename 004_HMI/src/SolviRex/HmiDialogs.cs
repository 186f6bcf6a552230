using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolviRex
{
	/// <summary>
	/// The start screen.  Given a FileName it runs offline and closes itself after Counter ticks; without one the
	/// user picks the project file and whether to run online (Online = 1) or offline (0).
	/// </summary>
	public class Splash : Form
	{
		/// <summary>
		/// Read by the caller after ShowDialog. An empty name means no file was given or chosen.
		/// </summary>
		public string FileName = "";
		public int Online = 0;
		/// <summary>
		/// Ticks left before a splash with a given file closes itself. At 50 ms per tick, 40 ticks
		/// is about 2 s. It is only counted when FileName is set before the form loads.
		/// </summary>
		public int Counter = -1;
		private Timer Tick = new Timer();
		private Label Title = new Label(), File = new Label();
		private Button Open = new Button(), GoOnline = new Button(), GoOffline = new Button();

		public Splash()
		{
			Text = "SolviRex HMI";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(420, 170);
			Title.Text = "SolviRex HMI Version 2.01";
			Title.Font = new Font("Times New Roman", 18, FontStyle.Bold);
			Title.SetBounds(10, 10, 400, 36);
			File.SetBounds(10, 54, 400, 40);
			Open.Text = "Open Project...";
			GoOnline.Text = "Online";
			GoOffline.Text = "Offline";
			Open.SetBounds(10, 120, 130, 30);
			GoOnline.SetBounds(190, 120, 100, 30);
			GoOffline.SetBounds(300, 120, 100, 30);
			Open.Click += (s, e) =>
			{
				OpenFileDialog D = new OpenFileDialog();
				D.Title = "SolviRex HMI - Select Project File to Open";
				D.Filter = "SolviRex Files (*.ss)|*.ss|All files (*.*)|*.*";
				// Cancelling the dialog keeps the previously chosen name.
				if (D.ShowDialog(this) == DialogResult.OK) FileName = D.FileName;
				File.Text = FileName;
			};
			GoOnline.Click += (s, e) => { Online = 1; Close(); };
			GoOffline.Click += (s, e) => { Online = 0; Close(); };
			Controls.AddRange(new Control[] { Title, File, Open, GoOnline, GoOffline });
			Tick.Interval = 50;
			Tick.Tick += (s, e) => { if (--Counter <= 0) { Tick.Stop(); Close(); } };
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			File.Text = FileName;
			bool Given = FileName.Length > 0;
			// With a file given, only the countdown closes the form, so the Open, Online and
			// Offline buttons are hidden.
			Open.Visible = GoOnline.Visible = GoOffline.Visible = !Given;
			if (Given) Tick.Start();
		}
	}

	/// <summary>Shows this computer's id (textBox1) and asks for its passcode (textBox2).</summary>
	public class DlgPasscode : DlgBase
	{
		public TextBox textBox1 = new TextBox(), textBox2 = new TextBox();

		public DlgPasscode()
		{
			Text = "SolviRex HMI Passcode";
			textBox1.ReadOnly = true;
			AddRow("Computer ID", textBox1, 22);
			AddRow("Passcode", textBox2, 22);
			AddButtons();
		}
	}

	/// <summary>Asks for a number (textBox1) between the limits shown.</summary>
	public class DlgToolEdit : DlgBase
	{
		public TextBox textBox1 = new TextBox();

		public DlgToolEdit(string Title, string Description, string Value, string Min, string Max)
		{
			Text = Title;
			Label D = new Label(), Range = new Label();
			D.Text = Description;
			Range.Text = "From " + Min + " to " + Max;
			AddRow(null, D, 20);
			AddRow(null, Range, 20);
			AddRow(null, textBox1, 22);
			AddButtons();
			textBox1.Text = Value;
		}
	}

	/// <summary>Asks for a string (textBox1) under a title and description.</summary>
	public class ToolVarEditDlgString : DlgBase
	{
		public TextBox textBox1 = new TextBox();
		public Label lbTitle = new Label(), lbDescription = new Label();

		public ToolVarEditDlgString()
		{
			Text = "Edit";
			AddRow(null, lbTitle, 20);
			AddRow(null, lbDescription, 20);
			AddRow(null, textBox1, 22);
			AddButtons();
		}
	}

	/// <summary>The running project's controller connections: each device type and address, and its state.</summary>
	public class Connections : DlgBase
	{
		public Connections()
		{
			Text = "Connections";
			ListBox L = new ListBox();
			AddRow(null, L, 200);
			AddButtons();
			foreach (Form F in Application.OpenForms)
			{
				ServoHMI H = F as ServoHMI;
				if (H == null) continue;
				ControllerClass C = H.SE.Controller;
				// Device types start at 1, and each type has addresses 0 to 7. A state of 1 is
				// listed as connected, any other nonzero state as a failed open, and 0 is not
				// listed.
				for (int t = 1; t < C.Count(); t++)
					for (int a = 0; a < 8; a++)
					{
						int S = C.Connected(t, a);
						if (S != 0) L.Items.Add(C.Name(t) + " " + a + ": " + (S == 1 ? "connected" : "failed to open"));
					}
			}
			if (L.Items.Count == 0) L.Items.Add("No controller is connected.");
		}
	}

	/// <summary>An on-screen pad whose keys type into the focused text box of FocusControl.</summary>
	public class PadNumber : Form
	{
		public Control FocusControl;

		/// <summary>
		/// 14 keys in 3 columns give 5 rows, so the client area is 8 + 3*48 = 152 wide and 8 + 5*40
		/// = 208 high.
		/// </summary>
		public PadNumber() : this(new string[] { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0", ".", "-", "Back", "Clear" }, 3) { Text = "Number Pad"; }

		protected PadNumber(string[] Keys, int Columns)
		{
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			TopMost = true;
			ShowInTaskbar = false;
			for (int i = 0; i < Keys.Length; i++)
			{
				Button B = new Button();
				B.Text = Keys[i];
				B.TabStop = false;
				B.SetBounds(4 + (i % Columns) * 48, 4 + (i / Columns) * 40, 44, 36);
				B.Click += (s, e) => Type(((Button)s).Text);
				Controls.Add(B);
			}
			// Rows round up, so a part-filled last row still gets its full height.
			ClientSize = new Size(8 + Columns * 48, 8 + ((Keys.Length + Columns - 1) / Columns) * 40);
		}

		/// <summary>The text box that has the focus inside FocusControl, or null.</summary>
		public TextBoxBase Target
		{
			get
			{
				Control C = FocusControl;
				while (C is ContainerControl && ((ContainerControl)C).ActiveControl != null) C = ((ContainerControl)C).ActiveControl;
				return C as TextBoxBase;
			}
		}

		public void Type(string Key)
		{
			TextBoxBase T = Target;
			if (T == null) return;
			// Back with nothing selected selects the character before the caret and deletes it.
			// With a selection it deletes the selection. At the start of the text it does nothing.
			if (Key == "Clear") T.Text = "";
			else if (Key == "Back") { if (T.SelectionLength == 0 && T.SelectionStart > 0) T.Select(T.SelectionStart - 1, 1); T.SelectedText = ""; }
			else if (Key == "Space") T.SelectedText = " ";
			else T.SelectedText = Key;
		}
	}

	/// <summary>The letter pad: PadNumber's keys for the alphabet.</summary>
	public class PadKeyboard : PadNumber
	{
		/// <summary>
		/// The 40 keys fill 4 rows of 10.
		/// </summary>
		public PadKeyboard() : base(("1 2 3 4 5 6 7 8 9 0 Q W E R T Y U I O P A S D F G H J K L - Z X C V B N M . Space Back").Split(' '), 10) { Text = "Keyboard"; }
	}
}
