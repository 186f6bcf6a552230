/*
 * Builds three WinForms user controls whose child controls are public fields, so owning tools can
 * read them and attach handlers. Terminal and JJBlockData lay out by docking; Password uses fixed
 * pixel bounds. Apart from Terminal's layout refresh, none handles events itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolviRex
{
	/// <summary>The terminal tool's control: a command line (textBox1) over the history (textBox2).</summary>
	public class Terminal : UserControl
	{
		public TextBox textBox1 = new TextBox();
		public TextBox textBox2 = new TextBox();

		public Terminal()
		{
			textBox2.Multiline = true;
			textBox2.ReadOnly = true;
			textBox2.ScrollBars = ScrollBars.Vertical;
			textBox2.Dock = DockStyle.Fill;
			textBox1.Dock = DockStyle.Bottom;
			textBox2.HandleCreated += (s, e) => PerformLayout();   // Mono makes a new multiline box one line high
			Padding = new Padding(2);
			// The Fill box goes in before the Bottom one. WinForms docks from the last-added
			// control, so the command line takes its strip first and the history fills the rest.
			Controls.Add(textBox2);
			Controls.Add(textBox1);
		}
	}

	/// <summary>The password tool's control: user (textBox1), password (textBox2), current level (textBox3).</summary>
	public class Password : UserControl
	{
		public Label label1 = new Label(), label2 = new Label(), label3 = new Label();
		public TextBox textBox1 = new TextBox(), textBox2 = new TextBox(), textBox3 = new TextBox();
		public Button buttonLogin = new Button(), buttonLogout = new Button();

		public Password()
		{
			label1.Text = "User";
			label2.Text = "Password";
			label3.Text = "Level";
			textBox2.PasswordChar = '*';
			textBox3.ReadOnly = true;
			buttonLogin.Text = "Login";
			buttonLogout.Text = "Logout";
			Control[] Row = { label1, textBox1, label2, textBox2, label3, textBox3 };
			for (int i = 0; i < Row.Length; i++)
			{
				// Even entries are labels at x 2 (66 wide) and odd ones text boxes at x 70 (120
				// wide). Each pair shares a row, at y 2, 26 and 50.
				Row[i].SetBounds(i % 2 == 0 ? 2 : 70, 2 + (i / 2) * 24, i % 2 == 0 ? 66 : 120, 22);
				Controls.Add(Row[i]);
			}
			// The buttons sit below the third row, which ends at y 72.
			buttonLogin.SetBounds(2, 76, 90, 24);
			buttonLogout.SetBounds(100, 76, 90, 24);
			Controls.Add(buttonLogin);
			Controls.Add(buttonLogout);
		}
	}

	/// <summary>The JJ block data tool's control: the slice picture and its buttons.</summary>
	public class JJBlockData : UserControl
	{
		public PictureBox pictureBox1 = new PictureBox();
		public Label labelSlice = new Label();
		public Button buttonAnalyze = new Button(), buttonPrevious = new Button(), buttonNext = new Button(),
			buttonRadiusLess = new Button(), buttonRadiusGreater = new Button(), buttonRadLess = new Button(),
			buttonRadGreater = new Button(), buttonFindRadius = new Button();

		public JJBlockData()
		{
			FlowLayoutPanel Bar = new FlowLayoutPanel();
			Bar.Dock = DockStyle.Bottom;
			Bar.Height = 56;
			// B and T are parallel arrays: button i gets caption i, in the order they flow across
			// the bar.
			Button[] B = { buttonPrevious, buttonNext, buttonRadiusLess, buttonRadiusGreater, buttonRadLess, buttonRadGreater, buttonFindRadius, buttonAnalyze };
			string[] T = { "<", ">", "Radius -", "Radius +", "Rad -", "Rad +", "Find Radius", "Analyze" };
			for (int i = 0; i < B.Length; i++)
			{
				B[i].Text = T[i];
				B[i].AutoSize = true;
				Bar.Controls.Add(B[i]);
			}
			labelSlice.Dock = DockStyle.Top;
			pictureBox1.Dock = DockStyle.Fill;
			// Same docking order as Terminal: the Fill picture first, so the Top label and Bottom
			// bar take their space before it.
			Controls.Add(pictureBox1);
			Controls.Add(labelSlice);
			Controls.Add(Bar);
		}
	}
}
