/*
 * Dialog that edits one variable structure. The constructor fills the device list from
 * ControllerClass names and lays out the rows. Each field is loaded with list indices clamped to
 * the items. The VE getter builds the result from the stored variable, overwriting each field from
 * the controls.
 */
using System;
using System.Windows.Forms;

namespace SolviRex
{
	/// <summary>Edits one variable: name, device and address, type, number, index, query, value type and string value.</summary>
	public class DlgVariableEdit : DlgBase
	{
		public ServoEngine ParentEngine;
		private VarStructure Var;
		private TextBox Name_ = new TextBox(), Address = new TextBox(), Number = new TextBox(), IndexVar = new TextBox(),
			IndexAmount = new TextBox(), Query = new TextBox(), StringValue = new TextBox();
		private ComboBox Device = new ComboBox(), Type_ = new ComboBox(), ValueType_ = new ComboBox();

		public DlgVariableEdit(VarStructure V)
		{
			Var = V;
			Text = "Variable";
			ControllerClass C = new ControllerClass();
			// The device list is built in ControllerClass index order, so a selected index stands
			// for that device type number.
			for (int i = 0; i < C.Count(); i++) Device.Items.Add(C.Name(i));
			// Type is stored as the index into this fixed list of eleven entries.
			Type_.Items.AddRange(new object[] { "Query", "P", "Q", "M", "I", "X:$ (unsigned)", "Y:$ (unsigned)", "X:$ (signed)", "Y:$ (signed)", "D:$", "L:$" });
			ValueType_.Items.AddRange(new object[] { "Number", "String" });
			foreach (ComboBox B in new ComboBox[] { Device, Type_, ValueType_ }) B.DropDownStyle = ComboBoxStyle.DropDownList;
			AddRow("Name", Name_, 22);
			AddRow("Device", Device, 22);
			AddRow("Address (-1 default)", Address, 22);
			AddRow("Type", Type_, 22);
			AddRow("Number", Number, 22);
			AddRow("Index variable (-1 none)", IndexVar, 22);
			AddRow("Index amount", IndexAmount, 22);
			AddRow("Query", Query, 22);
			AddRow("Value type", ValueType_, 22);
			AddRow("String value", StringValue, 22);
			AddButtons();
			Name_.Text = V.Name;
			// Clamps DeviceType into the list: a value past the last device selects the last, and
			// a negative one selects the first.
			Device.SelectedIndex = Math.Max(0, Math.Min(Device.Items.Count - 1, V.DeviceType));
			Address.Text = V.DeviceAddress.ToString();
			Type_.SelectedIndex = Math.Max(0, Math.Min(Type_.Items.Count - 1, V.Type));
			Number.Text = V.Number.ToString();
			IndexVar.Text = V.IndexVar.ToString();
			IndexAmount.Text = V.IndexAmount.ToString();
			Query.Text = V.Query;
			ValueType_.SelectedIndex = Math.Max(0, Math.Min(1, V.ValueType));
			StringValue.Text = V.StringValue;
		}

		/// <summary>The variable as edited; a field that does not read as a number keeps its old value.</summary>
		public VarStructure VE
		{
			get
			{
				// Starts from the variable given to the constructor; every field is then
				// reassigned from the controls.
				VarStructure V = Var;
				V.Name = Name_.Text;
				V.DeviceType = Device.SelectedIndex;
				// int.TryParse writes 0 on failure; this line then reassigns the field from Var.
				// For example, the text "abc" fails to parse and takes Var.DeviceAddress.
				if (!int.TryParse(Address.Text, out V.DeviceAddress)) V.DeviceAddress = Var.DeviceAddress;
				// Combo fields come back as indices; every list here has a selection because the
				// constructor set one.
				V.Type = Type_.SelectedIndex;
				if (!int.TryParse(Number.Text, out V.Number)) V.Number = Var.Number;
				if (!int.TryParse(IndexVar.Text, out V.IndexVar)) V.IndexVar = Var.IndexVar;
				if (!int.TryParse(IndexAmount.Text, out V.IndexAmount)) V.IndexAmount = Var.IndexAmount;
				V.Query = Query.Text;
				V.ValueType = ValueType_.SelectedIndex;
				V.StringValue = StringValue.Text;
				return V;
			}
		}
	}
}
