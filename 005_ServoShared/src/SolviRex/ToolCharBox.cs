/*
 * Provides a one-character text box tool that takes a single letter, digit or backspace and then
 * moves focus to a neighbouring box, plus property-grid editors and a converter for variable
 * references. ToolCharBox keeps its layout and styling in inherited fields. Activate builds a
 * TextBox from those fields and hooks either the parent's mouse handlers or its own key and focus
 * handlers, and Resize and DeActivate rely on Activate having run. The editors get the ServoEngine
 * by reading a public field named SE from the form that owns the PropertyGrid, then pass it to a
 * dialog. VarRefConverter shows a VarRefStruct as the name of the variable it points to.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SolviRex
{
	/// <summary>
	/// Serialized with its inherited settings; the live TextBox is excluded and rebuilt by
	/// Activate.
	/// </summary>
	[Serializable] public class ToolCharBox : ToolBase
	{
		/// <summary>
		/// Null until Activate creates it and disposed by DeActivate, so it is only usable while
		/// Active is true.
		/// </summary>
		[ NonSerialized ] public TextBox MyEdit;

		//********************************************************************
		// Public Properties
		//********************************************************************
			[ System.ComponentModel.Description("Font") ]
			[ System.ComponentModel.Category("Appearance") ]
			public FontEnum TextFont
			{ get { if (Font < 1000) Font = ConvertOldFontToNew(Font); return (FontEnum)(Font % 1000);  } set {  Font = (Font / 1000) * 1000 + (int)value; } }

			/// <summary>
			/// Font packs two values as size*1000 plus the font enum, so 12003 is size 12 with enum
			/// value 3. TextFont above reads and replaces the remainder, after passing any value
			/// below 1000 through ConvertOldFontToNew. Setting a size keeps the enum and clamps the
			/// size to at least 2, so a size of 1 stores 2000 plus the enum.
			/// </summary>
			[ System.ComponentModel.Description("Font Size") ]
			[ System.ComponentModel.Category("Appearance") ]
			public int TextFontSize
			{ get { return Font/1000;  }  set { Font = (Font % 1000) + (Math.Max(2,value)*1000); }  }

			/// <summary>
			/// Justification holds the nine alignments as 0..8, row by row: 0-2 top, 3-5 middle,
			/// 6-8 bottom, each going left, centre, right.
			/// </summary>
			[ System.ComponentModel.Category("Appearance") ]
			[ System.ComponentModel.Description("Text Alignment") ]
			public ContentAlignment TextAlignment
			{
				get
				{
					// A value outside 0..8 reads as TopRight.
					switch (Justification)
					{
						case 0: { return ContentAlignment.TopLeft; } 
						case 1: { return ContentAlignment.TopCenter; } 
						case 2: { return ContentAlignment.TopRight; } 
						case 3: { return ContentAlignment.MiddleLeft; } 
						case 4: { return ContentAlignment.MiddleCenter; } 
						case 5: { return ContentAlignment.MiddleRight; } 
						case 6: { return ContentAlignment.BottomLeft; } 
						case 7: { return ContentAlignment.BottomCenter; } 
						case 8: { return ContentAlignment.BottomRight; } 
						default: { return ContentAlignment.TopRight; } 
					}
				}
				set
				{
					// Reset first, so any value the switch does not match is stored as 0
					// (TopLeft).
					Justification = 0;
					switch (value)
					{
						case ContentAlignment.TopLeft: { Justification = 0; return; } 
						case ContentAlignment.TopCenter: { Justification = 1; return; }  
						case ContentAlignment.TopRight: { Justification = 2; return; } 
						case ContentAlignment.MiddleLeft: { Justification = 3; return; } 
						case ContentAlignment.MiddleCenter: { Justification = 4; return; } 
						case ContentAlignment.MiddleRight: { Justification = 5; return; } 
						case ContentAlignment.BottomLeft: { Justification = 6; return; } 
						case ContentAlignment.BottomCenter: { Justification = 7; return; } 
						case ContentAlignment.BottomRight: { Justification = 8; return; } 
					}
				}
			}
			
			[ System.ComponentModel.Category("Appearance") ]
			[ System.ComponentModel.Description("This color is used for text.") ]
			public virtual System.Drawing.Color TextColor
			{ get { return TextColor1; }  set { TextColor1 = value; } }

			[ System.ComponentModel.Description("This color is used to fill objects.") ]
			[ System.ComponentModel.Category("Appearance") ]
			public virtual System.Drawing.Color FillColor
			{ get { return Brush1; }  set { Brush1 = value; } }

			/// <summary>
			/// Background used while the box has focus (see FocusChanged); FillColor is the
			/// background without focus.
			/// </summary>
			public virtual System.Drawing.Color FocusedColor
			{ get { return Brush2; }  set { Brush2 = value; } }

		//********************************************************************
		// Constructor
		//********************************************************************
		public ToolCharBox(int Num)
		{
			// Type 1001 marks this tool kind. The default is right-aligned (5, MiddleRight), 25
			// pixels tall and white-filled.
			Type = 1001; Number = Num;
			Justification = 5;
			Precision = 2;
			Y2 = Y1 + 25;
			Brush1 = Color.White;
		}

		/// <summary>
		/// Builds the TextBox from the stored fields. It does nothing when already active, so a
		/// repeated call creates no second box.
		/// </summary>
		public override void Activate(ServoForm Parent)
		{
			if (Active == false)
			{
				Active = true;
				ParentForm = Parent;
				MyEdit		  = new TextBox();
				MyEdit.Name	  = Convert.ToString(Number);
				MyEdit.Location	  = new Point(X1,Y1);
				MyEdit.Size	  = new Size(X2-X1,Y2-Y1);
				MyEdit.Text       = Text;
                // With Development equal to 1 the box only forwards mouse down, up and move to the
                // parent's tool handlers, and no typing or focus handlers are attached; otherwise
                // it gets KeyPress and colouring by focus and enabled state.
                if (Parent.Development == 1)
                {
                    MyEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(Parent.ToolMouseDown);
                    MyEdit.MouseUp+= new System.Windows.Forms.MouseEventHandler(Parent.ToolMouseUp);
                    MyEdit.MouseMove += new System.Windows.Forms.MouseEventHandler(Parent.ToolMouseMove);
                }
                else
                {
                    MyEdit.KeyPress += new KeyPressEventHandler(KeyPress);
                    MyEdit.GotFocus += new EventHandler(FocusChanged);
                    MyEdit.LostFocus += new EventHandler(FocusChanged);
                    MyEdit.EnabledChanged += new EventHandler(FocusChanged);
                }
				// TextBox has only horizontal alignment, so only the column of Justification (its
				// value mod 3) matters: 0/3/6 left, 1/4/7 centre, 2/5/8 right.
				if ((Justification == 0) || (Justification == 3) || (Justification == 6)) MyEdit.TextAlign = HorizontalAlignment.Left;
				if ((Justification == 1) || (Justification == 4) || (Justification == 7)) MyEdit.TextAlign = HorizontalAlignment.Center;
				if ((Justification == 2) || (Justification == 5) || (Justification == 8)) MyEdit.TextAlign = HorizontalAlignment.Right;
				MyEdit.Font = FontFromNumber(Font);
				MyEdit.AutoSize   = false;
				MyEdit.ForeColor  = TextColor1;
				MyEdit.WordWrap   = false;
				// A transparent fill is shown as white.
				if (Brush1 == Color.Transparent) MyEdit.BackColor = Color.White;
				else MyEdit.BackColor = Brush1;
				Parent.AddToMainPanel(MyEdit);
			}
		}

		/// <summary>
		/// Each keystroke replaces the whole text with one character: A-Z as typed, a-z
		/// upper-cased, 0-9 as typed, and backspace as a space; any other key leaves the text as it
		/// is. The key is always marked handled, so the TextBox never inserts it itself. Focus then
		/// moves forward, or backward after a backspace.
		/// </summary>
		public void KeyPress(Object sender,KeyPressEventArgs e)
		{
			int step=1;
			if ((e.KeyChar >= 'A') && (e.KeyChar <= 'Z'))      MyEdit.Text = new String(e.KeyChar, 1);
			else if ((e.KeyChar >= 'a') && (e.KeyChar <= 'z')) MyEdit.Text = new String(e.KeyChar, 1).ToUpper();
			else if ((e.KeyChar >= '0') && (e.KeyChar <= '9')) MyEdit.Text = new String(e.KeyChar, 1);
			else if (e.KeyChar == '\b') {MyEdit.Text = new String(' ', 1); step=-1;};
			e.Handled = true;
			try
			{
				// Tries tools Number+step, Number+2*step and so on in ParentEngine.Tool and
				// focuses the first that is visible and enabled. Each entry is cast to
				// ToolCharBox, so the walk ends on an exception, swallowed below, at a tool of
				// another type, one without a TextBox, or an index Tool rejects; focus then stays
				// where it is.
				int found = 0;
				int i = Number;
				while (found == 0)
				{
					i = i + step;
					ToolCharBox MyTB = (ToolCharBox)ParentEngine.Tool[i];
					if ((MyTB.MyEdit.Visible) && (MyTB.MyEdit.Enabled))
					{
						MyTB.MyEdit.Focus();
						found = 1;
					}
				}
			}catch{}
		}

		/// <summary>
		/// Runs on focus gained, focus lost and enabled change. Enabled boxes use TextColor1 on
		/// Brush2 when focused and on Brush1 otherwise; disabled boxes are LightGray with black
		/// text.
		/// </summary>
		public void FocusChanged(Object sender,EventArgs e)
		{
			if (MyEdit.Enabled)
			{
				MyEdit.ForeColor = TextColor1;
				if (MyEdit.Focused)
				{
					MyEdit.BackColor = Brush2;
					return;
				}
				else
				{
					MyEdit.BackColor = Brush1;
					return;
				}
			}
			else
			{
				MyEdit.BackColor = Color.LightGray;
				MyEdit.ForeColor = Color.Black;
				return;
			}
		}

		/// <summary>
		/// Also moves the live TextBox, so it must only be called after Activate has created
		/// MyEdit.
		/// </summary>
		public override void Resize(int x1, int y1, int x2, int y2)
		{
			X1 = x1; Y1 = y1; X2 = x2; Y2 = y2;
			MyEdit.Location = new Point(X1,Y1);
			MyEdit.Size = new Size(X2-X1,Y2-Y1);
		}

		/// <summary>
		/// Removes and disposes the TextBox and drops the parent; a later Activate builds a new
		/// box.
		/// </summary>
		public override void DeActivate()
		{
			if (Active == true)
			{
				ParentForm.RemoveFromMainPanel(MyEdit);
				MyEdit.Dispose();
				Active = false;
				ParentForm = null;
			}
		}

	}

	/// <summary>
	/// Property-grid editor that opens UILongString on a string value. The edited text is returned
	/// only when the dialog ends with OK; otherwise the base editor returns the value unchanged.
	/// </summary>
	public class LongStringEditor : System.Drawing.Design.UITypeEditor
	{
		private System.Windows.Forms.Design.IWindowsFormsEditorService _Service;

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Offers the drop-down style only when the grid passes a context with an instance;
			// otherwise the base style applies.
			if(context != null && context.Instance != null) return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
			return base.GetEditStyle (context);
		}

		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			_Service = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
			if (_Service != null)
			{
				UILongString M = new UILongString();
				M.LongString = (String)value;
				if(_Service.ShowDialog(M) == System.Windows.Forms.DialogResult.OK)
					return M.LongString;
			}
			return base.EditValue(context, provider, value);
		}
	}

	/// <summary>
	/// Modal editor for a VarRefStruct array through DlgVarExpression. It differs from VarEditGraph
	/// only in the flag arguments passed to the dialog.
	/// </summary>
	public class VarEditNormal : System.Drawing.Design.UITypeEditor
	{
		private System.Windows.Forms.Design.IWindowsFormsEditorService _Service;

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			if(context != null && context.Instance != null) return System.Drawing.Design.UITypeEditorEditStyle.Modal;
			return base.GetEditStyle (context);
		}

		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			_Service = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
			if (_Service != null)
			{
				DlgVarExpression M = new DlgVarExpression((VarRefStruct[])value, 1, 1, 1, 0);
				System.Reflection.PropertyInfo pi = context.GetType().GetProperty("OwnerGrid");
				// EditorGrid.Of gives the PropertyGrid hosting the edit. Its form must have a
				// public field named SE holding the ServoEngine, or the reflection lookup or the
				// cast throws.
				System.Windows.Forms.PropertyGrid pg = EditorGrid.Of(context);
				Object Parent = pg.ParentForm;
				System.Reflection.FieldInfo fi = Parent.GetType().GetField("SE");
				ServoEngine EntireMachine = (ServoEngine)fi.GetValue(Parent);
				M.SE = EntireMachine;
				// On OK the dialog's VE becomes the new value; otherwise the original value comes
				// back through the base editor.
				if(_Service.ShowDialog(M) == System.Windows.Forms.DialogResult.OK)
					return M.VE;
			}
			return base.EditValue(context, provider, value);
		}
	}

	public class VarEditGraph : System.Drawing.Design.UITypeEditor
	{
		private System.Windows.Forms.Design.IWindowsFormsEditorService _Service;

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			if(context != null && context.Instance != null) return System.Drawing.Design.UITypeEditorEditStyle.Modal;
			return base.GetEditStyle (context);
		}

		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			_Service = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
			if (_Service != null)
			{
				DlgVarExpression M = new DlgVarExpression((VarRefStruct[])value, 0, 1, 1, 1);
				System.Reflection.PropertyInfo pi = context.GetType().GetProperty("OwnerGrid");
				System.Windows.Forms.PropertyGrid pg = EditorGrid.Of(context);
				Object Parent = pg.ParentForm;
				System.Reflection.FieldInfo fi = Parent.GetType().GetField("SE");
				ServoEngine EntireMachine = (ServoEngine)fi.GetValue(Parent);
				M.SE = EntireMachine;
				if(_Service.ShowDialog(M) == System.Windows.Forms.DialogResult.OK)
					return M.VE;
			}
			return base.EditValue(context, provider, value);
		}
	}

	/// <summary>
	/// Edits the first element of a VarRefStruct array in a drop-down DlgVarSingle, creating a
	/// one-element default when the property is null.
	/// </summary>
	public class VarEditBitArray : System.Drawing.Design.UITypeEditor
	{
		private VarRefStruct[] V;
		private System.Windows.Forms.Design.IWindowsFormsEditorService _Service;

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			if(context != null && context.Instance != null) return System.Drawing.Design.UITypeEditorEditStyle.Modal;
			return base.GetEditStyle (context);
		}

		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			_Service = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
			if (_Service != null)
			{
                // When a value exists, V is the caller's own array, so the write to V[0] below
                // changes it in place as well as returning it.
                if (value != null) V = (VarRefStruct[])value;
                else
                {
                    // Default reference: variable 900, bit extraction on from bit 0 for 8 bits, no
                    // combining, scaling off, raw and scaled ranges both 0 to 100.
                    V = new VarRefStruct[1];
                    V[0].VarNumber = 900; V[0].VarBitExtract = 1;
                    V[0].VarBit1 = 0; V[0].VarBitLength = 8; V[0].VarCombine = 0;
                    V[0].VarEnableScale = 0; V[0].VarRawMin = 0.0; V[0].VarRawMax = 100.0;
                    V[0].VarScaledMin = 0.0; V[0].VarScaledMax = 100.0;
                }
				DlgVarSingle M = new DlgVarSingle(V[0], 0, 1, 0, 0);
				System.Reflection.PropertyInfo pi = context.GetType().GetProperty("OwnerGrid");
				System.Windows.Forms.PropertyGrid pg = EditorGrid.Of(context);
				Object Parent = pg.ParentForm;
				System.Reflection.FieldInfo fi = Parent.GetType().GetField("SE");
				ServoEngine EntireMachine = (ServoEngine)fi.GetValue(Parent);
				M.SE = EntireMachine;
				// DropDownControl returns once the drop-down closes. A negative VarNumber in the
				// result clears the property by returning null.
				_Service.DropDownControl(M);
				if (M.VE.VarNumber >= 0)
				{
					V[0] = M.VE;
					return V;
				}
				else return null;
			}
			return base.EditValue(context, provider, value);
		}

	}

	/// <summary>
	/// Same flow as VarEditBitArray, but the default has bit extraction off and the dialog gets
	/// different flag arguments.
	/// </summary>
	public class VarEditSlider : System.Drawing.Design.UITypeEditor
	{
		private VarRefStruct[] V;
		private System.Windows.Forms.Design.IWindowsFormsEditorService _Service;

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			if(context != null && context.Instance != null) return System.Drawing.Design.UITypeEditorEditStyle.Modal;
			return base.GetEditStyle (context);
		}

		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			_Service = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
			if (_Service != null)
			{
                if (value != null) V = (VarRefStruct[])value;
                else
                {
                    V = new VarRefStruct[1];
                    V[0].VarNumber = 900; V[0].VarBitExtract = 0;
                    V[0].VarBit1 = 0; V[0].VarBitLength = 8; V[0].VarCombine = 0;
                    V[0].VarEnableScale = 0; V[0].VarRawMin = 0.0; V[0].VarRawMax = 100.0;
                    V[0].VarScaledMin = 0.0; V[0].VarScaledMax = 100.0;
                }
				DlgVarSingle M = new DlgVarSingle(V[0], 0, 0, 1, 0);
				System.Reflection.PropertyInfo pi = context.GetType().GetProperty("OwnerGrid");
				System.Windows.Forms.PropertyGrid pg = EditorGrid.Of(context);
				Object Parent = pg.ParentForm;
				System.Reflection.FieldInfo fi = Parent.GetType().GetField("SE");
				ServoEngine EntireMachine = (ServoEngine)fi.GetValue(Parent);
				M.SE = EntireMachine;
				_Service.DropDownControl(M);
				if (M.VE.VarNumber >= 0)
				{
					V[0] = M.VE;
					return V;
				}
				else return null;
			}
			return base.EditValue(context, provider, value);
		}

	}

	/// <summary>
	/// Expandable in the grid; a VarRefStruct's string form is the name of the variable it
	/// references.
	/// </summary>
	class VarRefConverter : System.ComponentModel.ExpandableObjectConverter
	{
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type t)
		{
			if (t == typeof(string)) return true;
			return base.CanConvertFrom (context, t);
		}

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context , System.Globalization.CultureInfo culture , object value , Type destType)
		{
			// Names come from the ServoEngine found through the grid's form, as in the editors.
			// Numbers 0 to VarCount-1 and 900 to 999 are looked up in V, so 950 shows V[950].Name
			// whatever VarCount is; anything else, such as -1, shows Invalid!.
			if (destType == typeof(string) && value is VarRefStruct)
			{
				VarRefStruct V = (VarRefStruct)value;
				System.Reflection.PropertyInfo pi = context.GetType().GetProperty("OwnerGrid");
				System.Windows.Forms.PropertyGrid pg = EditorGrid.Of(context);
				Object Parent = pg.ParentForm;
				System.Reflection.FieldInfo fi = Parent.GetType().GetField("SE");
				ServoEngine EntireMachine = (ServoEngine)fi.GetValue(Parent);
				if ((V.VarNumber >= 0) && (V.VarNumber < EntireMachine.VarCount)) return EntireMachine.V[V.VarNumber].Name;
                if ((V.VarNumber >= 900) && (V.VarNumber < 1000)) return EntireMachine.V[V.VarNumber].Name;
				return "Invalid!";
			}
			else return base.ConvertTo (context, culture, value, destType);
		}
	}

}
