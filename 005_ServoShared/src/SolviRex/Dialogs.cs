/*
 * Row-laid dialogs and property editors for the editor and HMI. DlgBase stacks captioned controls
 * downward with AddRow, and AddButtons closes the layout by adding OK and Cancel and sizing the
 * window. Subclasses therefore add every row first, and the caller reads the edited values through
 * properties once the dialog returns OK. DlgVarExpression keeps a list of variable references and
 * rebuilds a DlgVarSingle for the selected one, writing its edits back before switching, adding,
 * reading or closing. EditorShape shows a shape dialog from a property grid, and EditorGrid finds
 * the grid behind an editor context by reflection.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SolviRex
{
	/// <summary>
	/// A plain OK/Cancel dialog the property editors and robot dialogs build on: controls are laid
	/// in rows by AddRow, the buttons go at the bottom.
	/// </summary>
	public class DlgBase : Form
	{
		/// <summary>
		/// Top of the next row in client coordinates; each AddRow advances it by the row height
		/// plus 6.
		/// </summary>
		protected int NextY = 8;

		public DlgBase()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			Width = 360;
		}

		/// <summary>
		/// A captioned row puts a 110-wide label at x 8 and the control 220 wide at x 120; an
		/// uncaptioned row gives the control all 332 from x 8. For example, a first row of height
		/// 22 sits at y 8, and the next one starts at 36.
		/// </summary>
		protected Control AddRow(string Caption, Control C, int Height)
		{
			if (Caption != null)
			{
				Label L = new Label();
				L.Text = Caption;
				// The label sits 3 lower than its control, which lines its text up with a 22-high
				// box.
				L.SetBounds(8, NextY + 3, 110, 18);
				Controls.Add(L);
				C.SetBounds(120, NextY, 220, Height);
			}
			else C.SetBounds(8, NextY, 332, Height);
			Controls.Add(C);
			NextY += Height + 6;
			return C;
		}

		/// <summary>
		/// Must follow the last AddRow: the buttons go just below NextY and the client height ends
		/// there. For example, one 22-high row leaves NextY 36, buttons at y 40 and a client height
		/// of 72.
		/// </summary>
		protected void AddButtons()
		{
			Button Ok = new Button(), Cancel = new Button();
			Ok.Text = "OK";
			Cancel.Text = "Cancel";
			// With DialogResult set, pressing either button closes a modal dialog with that
			// result; no handler is needed.
			Ok.DialogResult = DialogResult.OK;
			Cancel.DialogResult = DialogResult.Cancel;
			Ok.SetBounds(180, NextY + 4, 75, 24);
			Cancel.SetBounds(265, NextY + 4, 75, 24);
			Controls.Add(Ok);
			Controls.Add(Cancel);
			// Enter presses OK and Esc presses Cancel.
			AcceptButton = Ok;
			CancelButton = Cancel;
			ClientSize = new Size(350, NextY + 36);
		}
	}

	/// <summary>Edits a long (multi-line) string.</summary>
	public class UILongString : DlgBase
	{
		private TextBox Box = new TextBox();

		public UILongString()
		{
			Text = "Text";
			Box.Multiline = true;
			Box.AcceptsReturn = true;
			Box.ScrollBars = ScrollBars.Vertical;
			AddRow(null, Box, 160);
			AddButtons();
		}

		public string LongString { get { return Box.Text; } set { Box.Text = value; } }
	}

	/// <summary>RobotScript: edit a command line before it is inserted, the caret at CursorPos.</summary>
	public class DlgRsInsertText : DlgBase
	{
		private TextBox Box = new TextBox();

		public DlgRsInsertText()
		{
			Text = "RobotScript Command";
			AddRow(null, Box, 22);
			AddButtons();
		}

		public string Command { get { return Box.Text; } set { Box.Text = value; } }
		/// <summary>
		/// The caret is clamped into the text: for example 50 on a 10-character command puts it at
		/// 10, and -3 puts it at 0.
		/// </summary>
		public int CursorPos { get { return Box.SelectionStart; } set { Box.Select(Math.Max(0, Math.Min(value, Box.TextLength)), 0); } }
	}

	/// <summary>RobotScript: pick a digital input or output (listBox1) and the state to set or wait for.</summary>
	public class DlgRsSetDigitalOutput : DlgBase
	{
		public ListBox listBox1 = new ListBox();
		public RadioButton rbOff = new RadioButton(), rbOn = new RadioButton();

		public DlgRsSetDigitalOutput()
		{
			rbOff.Text = "Off";
			rbOn.Text = "On";
			// On is checked at start; both buttons sit on the same form, so checking one clears
			// the other.
			rbOn.Checked = true;
			AddRow(null, listBox1, 160);
			AddRow(null, rbOn, 20);
			AddRow(null, rbOff, 20);
			AddButtons();
		}
	}

	/// <summary>RobotScript: a speed or delay value (textBox1) for the command in lbCommand, in lbUnits.</summary>
	public class DlgRsSetLinearSpeed : DlgBase
	{
		public Label lbCommand = new Label(), lbUnits = new Label();
		public TextBox textBox1 = new TextBox();

		public DlgRsSetLinearSpeed()
		{
			AddRow(null, lbCommand, 20);
			AddRow(null, textBox1, 22);
			AddRow(null, lbUnits, 20);
			AddButtons();
		}
	}

	/// <summary>RobotScript: pick a teach point or frame (listBox1).</summary>
	public class DlgRsMoveLinearTo : DlgBase
	{
		public ListBox listBox1 = new ListBox();

		public DlgRsMoveLinearTo()
		{
			AddRow(null, listBox1, 200);
			AddButtons();
		}
	}

	/// <summary>Edits the users, passwords and levels of a password tool.</summary>
	public class DlgPassword : DlgBase
	{
		private DataGridView Grid = new DataGridView();

		public DlgPassword(PasswordStruct[] P)
		{
			Text = "Users and Passwords";
			Grid.Columns.Add("Username", "User");
			Grid.Columns.Add("Password", "Password");
			Grid.Columns.Add("Level", "Level");
			if (P != null)
				foreach (PasswordStruct S in P) Grid.Rows.Add(S.Username, S.Password, S.Level.ToString());
			AddRow(null, Grid, 200);
			AddButtons();
		}

		/// <summary>The rows that name a user; a level that is not a number is 0.</summary>
		public PasswordStruct[] Passwords
		{
			get
			{
				// Skips the grid's blank new-entry row and any row with an empty user cell;
				// TryParse leaves the level 0 when the text is not a number.
				System.Collections.Generic.List<PasswordStruct> L = new System.Collections.Generic.List<PasswordStruct>();
				foreach (DataGridViewRow R in Grid.Rows)
				{
					if (R.IsNewRow || R.Cells[0].Value == null) continue;
					PasswordStruct S;
					S.Username = Convert.ToString(R.Cells[0].Value);
					S.Password = Convert.ToString(R.Cells[1].Value);
					int.TryParse(Convert.ToString(R.Cells[2].Value), out S.Level);
					L.Add(S);
				}
				return L.ToArray();
			}
		}
	}

	/// <summary>
	/// Edits one variable reference: the variable, and as the flags allow, how it combines with the one
	/// before it, its bit extraction, its scaling and its pen.  VE.VarNumber is -1 when no variable is chosen.
	/// </summary>
	public class DlgVarSingle : UserControl
	{
		public ServoEngine SE;
		private VarRefStruct Ref;
		private ListBox Var = new ListBox();   // a list in the control: Mono's grid drop-down closes on a press in a combo's own list window
		private ComboBox Combine = new ComboBox();
		private CheckBox Bits = new CheckBox(), Scale = new CheckBox();
		private NumericUpDown Bit1 = new NumericUpDown(), BitLength = new NumericUpDown();
		private TextBox RawMin = new TextBox(), RawMax = new TextBox(), ScaledMin = new TextBox(), ScaledMax = new TextBox();
		private Button PenButton = new Button();
		/// <summary>
		/// Top of the next row inside this control.
		/// </summary>
		private int Y = 4;

		public DlgVarSingle(VarRefStruct V, int ShowCombine, int ShowBits, int ShowScale, int ShowPen)
		{
			Load += (s, e) => FillVariables();   // SE is handed over after the constructor
			Row("Variable", Var, true);
			Var.Height = 60;   // four rows
			// Row moved Y by 26 as if the list were 22 high; adding the extra 38 makes the next
			// row start below the 60-high list.
			Y += Var.Height - 22;
			Combine.DropDownStyle = ComboBoxStyle.DropDownList;
			Combine.Items.AddRange(new object[] { "Add", "Subtract", "Multiply", "Divide" });
			// A row whose flag is 0 is neither added nor given space, so the rows below move up.
			Row("Combine", Combine, ShowCombine != 0);
			Bits.Text = "Extract bits";
			Row(null, Bits, ShowBits != 0);
			// The first bit runs 0 to 63 and the count 0 to 64, both starting from the controls'
			// default minimum of 0.
			Bit1.Maximum = 63; BitLength.Maximum = 64;
			Row("First bit", Bit1, ShowBits != 0);
			Row("Bit count", BitLength, ShowBits != 0);
			Scale.Text = "Scale";
			Row(null, Scale, ShowScale != 0);
			Row("Raw min", RawMin, ShowScale != 0);
			Row("Raw max", RawMax, ShowScale != 0);
			Row("Scaled min", ScaledMin, ShowScale != 0);
			Row("Scaled max", ScaledMax, ShowScale != 0);
			PenButton.Text = "Pen colour...";
			PenButton.Click += (s, e) => { ColorDialog C = new ColorDialog(); C.Color = PenButton.BackColor; if (C.ShowDialog() == DialogResult.OK) PenButton.BackColor = C.Color; };
			Row(null, PenButton, ShowPen != 0);
			// The control is as tall as the rows actually shown.
			Size = new Size(260, Y + 4);
			// Goes through the VE setter; the variable list stays empty here because SE is still
			// null, and Load fills it later.
			VE = V;
		}

		/// <summary>
		/// A hidden control still carries the value the VE setter gave it, so the getter hands that
		/// value back unchanged.
		/// </summary>
		private void Row(string Caption, Control C, bool Show)
		{
			if (!Show) return;
			if (Caption != null)
			{
				Label L = new Label();
				L.Text = Caption;
				L.SetBounds(4, Y + 3, 80, 18);
				Controls.Add(L);
			}
			C.SetBounds(Caption == null ? 4 : 88, Y, Caption == null ? 250 : 166, 22);
			Controls.Add(C);
			Y += 26;
		}

		/// <summary>The variables and the system variables (900 on), each item holding its number.</summary>
		private void FillVariables()
		{
			// Does nothing without an engine, and runs once per cleared list, so the setter clears
			// the list to force a refill.
			if (SE == null || Var.Items.Count > 0) return;
			// Lists numbers below VarCount and from 900 up to 900 + SystemVarCount - 1. For
			// example, with counts 3 and 2 the items are 0, 1, 2, 900 and 901, as far as V.Length
			// reaches.
			for (int i = 0; i < SE.V.Length; i++)
				if (i < SE.VarCount || (i >= 900 && i < 900 + SE.SystemVarCount))
					Var.Items.Add(new VarItem(i, SE.V[i].Name));
			// Selects the item whose number matches the reference; a VarNumber of -1 matches none.
			foreach (VarItem I in Var.Items) if (I.Number == Ref.VarNumber) Var.SelectedItem = I;
		}

		private class VarItem
		{
			public int Number;
			public string Name;
			public VarItem(int N, string S) { Number = N; Name = S; }
			/// <summary>
			/// The list box shows each item by this text, so items appear under the variable's
			/// name.
			/// </summary>
			public override string ToString() { return Name; }
		}

		public VarRefStruct VE
		{
			get
			{
				VarRefStruct R = Ref;
				// Fills the list here too, so a control whose Load has not run still offers the
				// variables once SE is set.
				FillVariables();
				if (SE != null)   // without the engine's variables to pick from, the reference keeps its own
				{
					// No selection gives VarNumber -1 and an empty name.
					R.VarNumber = Var.SelectedItem == null ? -1 : ((VarItem)Var.SelectedItem).Number;
					R.Name = Var.SelectedItem == null ? "" : Var.SelectedItem.ToString();
				}
				// An unselected combine list reads -1 and becomes 0, Add.
				R.VarCombine = Math.Max(0, Combine.SelectedIndex);
				R.VarBitExtract = Bits.Checked ? 1 : 0;
				R.VarBit1 = (int)Bit1.Value;
				R.VarBitLength = (int)BitLength.Value;
				R.VarEnableScale = Scale.Checked ? 1 : 0;
				// A box that does not parse as a number gives 0.
				double.TryParse(RawMin.Text, out R.VarRawMin);
				double.TryParse(RawMax.Text, out R.VarRawMax);
				double.TryParse(ScaledMin.Text, out R.VarScaledMin);
				double.TryParse(ScaledMax.Text, out R.VarScaledMax);
				R.Pen = PenButton.BackColor;
				return R;
			}
			set
			{
				Ref = value;
				Var.Items.Clear();
				FillVariables();
				// Clamped to the four entries: for example, 7 selects Divide and -2 selects Add.
				Combine.SelectedIndex = Math.Max(0, Math.Min(3, value.VarCombine));
				Bits.Checked = value.VarBitExtract != 0;
				// NumericUpDown rejects values outside its limits, so each stored value is clamped
				// to them first.
				Bit1.Value = Math.Max(0, Math.Min(63, value.VarBit1));
				BitLength.Value = Math.Max(0, Math.Min(64, value.VarBitLength));
				Scale.Checked = value.VarEnableScale != 0;
				RawMin.Text = value.VarRawMin.ToString();
				RawMax.Text = value.VarRawMax.ToString();
				ScaledMin.Text = value.VarScaledMin.ToString();
				ScaledMax.Text = value.VarScaledMax.ToString();
				// A pen with zero alpha, as in an unset Color, is shown as black.
				PenButton.BackColor = value.Pen.A == 0 ? Color.Black : value.Pen;
			}
		}
	}

	/// <summary>Edits a variable expression: a list of variable references, each edited by a DlgVarSingle.</summary>
	public class DlgVarExpression : DlgBase
	{
		private ServoEngine Engine;
		private ListBox List = new ListBox();
		private Panel EditPanel = new Panel();
		/// <summary>
		/// Working copy of the expression; the list box mirrors it one item per reference.
		/// </summary>
		private System.Collections.Generic.List<VarRefStruct> Refs = new System.Collections.Generic.List<VarRefStruct>();
		private DlgVarSingle Editor;
		/// <summary>
		/// Index in Refs of the reference now in the editor, or -1 when no editor is shown.
		/// </summary>
		private int Shown = -1;
		/// <summary>
		/// The combine, bits, scale and pen flags, in the order DlgVarSingle takes them.
		/// </summary>
		private int[] Flags;

		public DlgVarExpression(VarRefStruct[] V, int ShowCombine, int ShowBits, int ShowScale, int ShowPen)
		{
			Text = "Variable Expression";
			Flags = new int[] { ShowCombine, ShowBits, ShowScale, ShowPen };
			if (V != null) Refs.AddRange(V);
			Button Add = new Button(), Remove = new Button();
			Add.Text = "Add";
			Remove.Text = "Remove";
			// Keep runs first so edits in the open editor survive the rebuild; the new reference
			// has no variable, raw and scaled maximums of 100 and a black pen, and it becomes the
			// selection.
			Add.Click += (s, e) => { Keep(); VarRefStruct R = new VarRefStruct(); R.VarNumber = -1; R.VarRawMax = 100; R.VarScaledMax = 100; R.Pen = Color.Black; Refs.Add(R); Fill(Refs.Count - 1); };
			// Shown is reset before the rebuild so the removed entry's editor is never written
			// back into the reference that moves up to its index.
			Remove.Click += (s, e) => { if (List.SelectedIndex >= 0) { Refs.RemoveAt(List.SelectedIndex); Shown = -1; Fill(Refs.Count - 1); } };
			List.SelectedIndexChanged += (s, e) => Show(List.SelectedIndex);
			AddRow(null, List, 80);
			FlowLayoutPanel Buttons = new FlowLayoutPanel();
			Buttons.Controls.Add(Add);
			Buttons.Controls.Add(Remove);
			AddRow(null, Buttons, 30);
			AddRow(null, EditPanel, 310);
			AddButtons();
			// Edits still in the editor are saved into Refs when the dialog closes, whichever
			// button closed it.
			FormClosing += (s, e) => Keep();
			// With no references, Fill(0) finds nothing to select and shows no editor.
			Fill(0);
		}

		/// <summary>
		/// Setting the engine rebuilds the names and the editor, keeping the current selection or
		/// the first item.
		/// </summary>
		public ServoEngine SE { get { return Engine; } set { Engine = value; Fill(Math.Max(0, List.SelectedIndex)); } }

		/// <summary>The expression, or null when it holds no variable.</summary>
		public VarRefStruct[] VE { get { Keep(); return Refs.Count == 0 ? null : Refs.ToArray(); } }

		private void Keep()
		{
			// Checks bounds, so a stale index after a removal writes nothing.
			if (Editor != null && Shown >= 0 && Shown < Refs.Count) Refs[Shown] = Editor.VE;
		}

		private void Fill(int Select)
		{
			List.Items.Clear();
			// An item shows "(none)" without an engine or with a number outside V, and an empty
			// string for a variable with no name.
			foreach (VarRefStruct R in Refs) List.Items.Add(Engine != null && R.VarNumber >= 0 && R.VarNumber < Engine.V.Length ? Engine.V[R.VarNumber].Name ?? "" : "(none)");
			Shown = -1;
			// Selecting an index reaches Show through SelectedIndexChanged; an out-of-range choice
			// clears the editor instead.
			if (Select >= 0 && Select < Refs.Count) List.SelectedIndex = Select; else Show(-1);
		}

		private void Show(int i)
		{
			// Re-selecting the shown item keeps the editor as it is.
			if (i == Shown) return;
			// The outgoing editor's values are saved before it is discarded.
			Keep();
			EditPanel.Controls.Clear();
			Shown = i;
			if (i < 0) { Editor = null; return; }
			// Only references after the first get the combine option, since combining needs a
			// reference before them.
			Editor = new DlgVarSingle(Refs[i], i > 0 ? Flags[0] : 0, Flags[1], Flags[2], Flags[3]);
			Editor.SE = Engine;
			EditPanel.Controls.Add(Editor);
		}
	}

	/// <summary>Edits what a button does: set a variable, switch page, send a controller command, start a file, run code.</summary>
	public class UIButtonAction : DlgBase
	{
		public ServoEngine ParentEngine;
		private ButtonActionStruct A;
		private TextBox VarToSet = new TextBox(), ValToSet = new TextBox(), NewPage = new TextBox(), DeviceAddress = new TextBox(),
			Command = new TextBox(), NewFile = new TextBox(), Code = new TextBox();
		private ComboBox DeviceType = new ComboBox(), CodeType = new ComboBox();

		public UIButtonAction()
		{
			Text = "Button Action";
			DeviceType.DropDownStyle = ComboBoxStyle.DropDownList;
			ControllerClass C = new ControllerClass();
			for (int i = 0; i < C.Count(); i++) DeviceType.Items.Add(C.Name(i));
			CodeType.DropDownStyle = ComboBoxStyle.DropDownList;
			CodeType.Items.AddRange(new object[] { "None", "C#" });
			Code.Multiline = true;
			Code.AcceptsReturn = true;
			Code.ScrollBars = ScrollBars.Vertical;
			AddRow("Variable to set (-1 none)", VarToSet, 22);
			AddRow("Value to set", ValToSet, 22);
			AddRow("New page (0 none)", NewPage, 22);
			AddRow("Device type", DeviceType, 22);
			AddRow("Device address", DeviceAddress, 22);
			AddRow("Command", Command, 22);
			AddRow("File to start", NewFile, 22);
			AddRow("Code type", CodeType, 22);
			AddRow(null, Code, 120);
			AddButtons();
		}

		/// <summary>
		/// The getter starts from the struct the setter stored, so fields with no control pass
		/// through unchanged.
		/// </summary>
		public ButtonActionStruct Action
		{
			get
			{
				// int.TryParse and double.TryParse give 0 on bad text; for example, "abc" for the
				// variable to set becomes 0, not -1.
				int.TryParse(VarToSet.Text, out A.VarToSet);
				double.TryParse(ValToSet.Text, out A.ValToSet);
				int.TryParse(NewPage.Text, out A.NewPage);
				// An unselected device or code type reads -1 and is stored as 0.
				A.DeviceType = Math.Max(0, DeviceType.SelectedIndex);
				int.TryParse(DeviceAddress.Text, out A.DeviceAddress);
				A.Command = Command.Text;
				A.NewFile = NewFile.Text;
				A.CodeType = Math.Max(0, CodeType.SelectedIndex);
				A.Code = Code.Text;
				return A;
			}
			set
			{
				A = value;
				VarToSet.Text = A.VarToSet.ToString();
				ValToSet.Text = A.ValToSet.ToString();
				NewPage.Text = A.NewPage.ToString();
				// Clamps the stored type into the device list, which holds ControllerClass's
				// Count() names.
				DeviceType.SelectedIndex = Math.Max(0, Math.Min(DeviceType.Items.Count - 1, A.DeviceType));
				DeviceAddress.Text = A.DeviceAddress.ToString();
				// Null strings are shown as empty boxes.
				Command.Text = A.Command ?? "";
				NewFile.Text = A.NewFile ?? "";
				CodeType.SelectedIndex = Math.Max(0, Math.Min(1, A.CodeType));
				Code.Text = A.Code ?? "";
			}
		}
	}

	/// <summary>Property editor of EditShapeStruct: shape, angle and the two tweaks, with a preview.</summary>
	public class EditorShape : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Opens a dialog only when editing a real object; otherwise it falls back to the base
			// style.
			if (context != null && context.Instance != null) return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService Service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			// Without the editor service, the base editor handles the value.
			if (Service == null) return base.EditValue(context, provider, value);
			DlgShape D = new DlgShape((EditShapeStruct)value);
			// Cancel hands back the original value unchanged.
			return Service.ShowDialog(D) == DialogResult.OK ? D.Value : value;
		}

		private class DlgShape : DlgBase
		{
			private EditShapeStruct E;
			private ComboBox Shape = new ComboBox();
			private NumericUpDown Angle = new NumericUpDown(), XAdjust = new NumericUpDown(), YAdjust = new NumericUpDown();
			private Panel Preview = new Panel();

			public DlgShape(EditShapeStruct S)
			{
				E = S;
				Text = "Shape";
				Shape.DropDownStyle = ComboBoxStyle.DropDownList;
				foreach (ShapeEnum V in Enum.GetValues(typeof(ShapeEnum))) Shape.Items.Add(V);
				// A shape number that matches no list item leaves nothing selected, and Value then
				// keeps E.Shape.
				Shape.SelectedItem = (ShapeEnum)S.Shape;
				Angle.Maximum = 360; Angle.DecimalPlaces = 1; Angle.Value = (decimal)Math.Max(0, Math.Min(360, S.Angle));
				// The tweaks are clamped to 0 to 100, the default limits of a NumericUpDown.
				XAdjust.Value = Math.Max(0, Math.Min(100, S.XAdjust));
				YAdjust.Value = Math.Max(0, Math.Min(100, S.YAdjust));
				AddRow("Shape", Shape, 22);
				AddRow("Angle", Angle, 22);
				AddRow("Tweak 1", XAdjust, 22);
				AddRow("Tweak 2", YAdjust, 22);
				AddRow(null, Preview, 120);
				AddButtons();
				// Any change to shape, angle or tweaks repaints the preview.
				EventHandler Redraw = (s, e) => Preview.Invalidate();
				Shape.SelectedIndexChanged += Redraw; Angle.ValueChanged += Redraw; XAdjust.ValueChanged += Redraw; YAdjust.ValueChanged += Redraw;
				Preview.Paint += (s, e) =>
				{
					// Draws from Value, so the preview shows the unconfirmed edits with the
					// original pen, brush and text colour.
					EditShapeStruct V = Value;
					// Moves the origin to the panel centre before rotating, so the 80-by-60 shape
					// turns about the middle.
					e.Graphics.TranslateTransform(Preview.Width / 2f, Preview.Height / 2f);
					e.Graphics.RotateTransform((float)V.Angle);
					ShapeMaker.Draw(e.Graphics, V.Shape, 80, 60, V.XAdjust, V.YAdjust, V.Pen, V.Brush, V.TextColor, 1);
				};
			}

			public EditShapeStruct Value
			{
				get
				{
					EditShapeStruct V = E;
					// Enum items are converted back to the shape number; with no selection the
					// original is kept.
					V.Shape = Shape.SelectedItem == null ? E.Shape : (int)(ShapeEnum)Shape.SelectedItem;
					V.Angle = (double)Angle.Value;
					V.XAdjust = (int)XAdjust.Value;
					V.YAdjust = (int)YAdjust.Value;
					return V;
				}
			}
		}
	}
}

namespace SolviRex
{
	/// <summary>
	/// The property grid an editor was opened from: .NET's grid entry names it OwnerGrid, Mono's keeps it in
	/// its private field property_grid.  Editors reach the ServoEditor form (and its SE) through it.
	/// </summary>
	public static class EditorGrid
	{
		/// <summary>
		/// Tries the public OwnerGrid property first, then the private property_grid field, and
		/// returns null if neither exists.
		/// </summary>
		public static PropertyGrid Of(ITypeDescriptorContext context)
		{
			System.Reflection.PropertyInfo pi = context.GetType().GetProperty("OwnerGrid");
			if (pi != null) return (PropertyGrid)pi.GetValue(context, null);
			// Walks up the base types, because reflection does not return private fields declared
			// on a base class.
			for (Type T = context.GetType(); T != null; T = T.BaseType)
			{
				System.Reflection.FieldInfo fi = T.GetField("property_grid", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
				if (fi != null) return (PropertyGrid)fi.GetValue(context);
			}
			return null;
		}
	}
}
