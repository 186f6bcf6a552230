/*
 * Dialog for a code snippet, the assemblies it needs, its usings and its code type. It lays out
 * three monospaced multi-line boxes and a two-item type list in DlgBase rows, and the caller reads
 * the public fields once the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolviRex
{
	/// <summary>Edits program code (textBox1), its assemblies (textBox2), its usings (textBox3) and code type (comboBox1).</summary>
	public class DlgEditCode : DlgBase
	{
		public TextBox textBox1 = new TextBox(), textBox2 = new TextBox(), textBox3 = new TextBox();
		public ComboBox comboBox1 = new ComboBox();

		public DlgEditCode(string Code, string Assemblies, string Usings, int CodeType)
		{
			Width = 640;
			// All three boxes take Enter and Tab as text and never wrap, so code keeps its
			// indentation and line breaks.
			foreach (TextBox T in new TextBox[] { textBox1, textBox2, textBox3 })
			{
				T.Multiline = true;
				T.AcceptsReturn = true;
				T.AcceptsTab = true;
				T.ScrollBars = ScrollBars.Both;
				T.WordWrap = false;
				T.Font = new Font(FontFamily.GenericMonospace, 9);
			}
			comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox1.Items.AddRange(new object[] { "Not used", "C#" });
			AddRow("Code type", comboBox1, 22);
			AddRow(null, textBox1, 260);
			AddRow("Assemblies", textBox2, 60);
			AddRow("Usings", textBox3, 60);
			AddButtons();
			textBox1.Text = Code;
			textBox2.Text = Assemblies;
			textBox3.Text = Usings;
			// The code type is clamped to the two list items: for example 5 selects index 1 ("C#")
			// and -1 selects index 0.
			comboBox1.SelectedIndex = Math.Max(0, Math.Min(1, CodeType));
		}
	}
}
