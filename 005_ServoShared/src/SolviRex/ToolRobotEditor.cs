/*
 * Embeds a UC_RobotEditor text editor as a placed tool and fills it with RobotScript command lines
 * picked through dialogs. Activate builds the editor from the stored rectangle, Text, packed Font
 * value and colours. In development mode (Development == 1) it wires mouse editing and copies text
 * back when the box loses focus; otherwise it wires the two insert buttons. Each insert handler
 * shows a command picker, then an argument dialog, and builds one command string, with "Cancelled"
 * marking no result. AddLineToEditor places that string according to the editor's replace or below
 * option, and DeActivate saves the typed text into Text before disposing the editor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace SolviRex
{
	//*****************************************************************************
	[Serializable()]
	public class ToolRobotEditor : ToolBase
	{
		/// <summary>
		/// Raised to 1 whenever an insert button is clicked, even if the dialogs are then
		/// cancelled; not serialized, so a deserialized tool starts at 0.
		/// </summary>
		[NonSerialized()]public int NeedToSave;
		/// <summary>
		/// Live editor control, present only between Activate and DeActivate; not serialized.
		/// </summary>
		[NonSerialized()]public UC_RobotEditor		MyEditor;
		
		/// <summary>
		/// Font packs two values: the thousands hold the size and the remainder the face, so 12003
		/// means face 3 at size 12.
		/// </summary>
		[Category("Appearance")]
		[Description("Font")]
		public FontEnum TextFont
		{
			get
			{
				//Converts from 1.9.8 fonts to new ones
				if(Font < 1000)
				{
					// A value under 1000 has no size part; it is rewritten by ConvertOldFontToNew
					// and stored back, so reading this property can change the Font field.
					Font = ConvertOldFontToNew(Font);
				}
				return (FontEnum)(Font % 1000);
			}
			set 
			{
				// Keeps the size thousands and replaces the face: Font 12003 with value 5 gives
				// 12005.
				Font = (Font/1000) * 1000 + (int)value;
			}
		}
		
		[Description("Font Size")]
		[Category("Appearance")]
		public int TextFontSize
		{
			get
			{
				return Font/1000;
			}
			set 
			{
				// Keeps the face and replaces the size, clamped to at least 2: Font 12003 with
				// value 1 becomes 2003.
				Font = (Font % 1000) + (Math.Max(2,value) * 1000);
			}
		}


        /// <summary>
        /// These three colour properties are aliases over TextColor1, Brush1 and Pen1, which
        /// Activate applies to the text box text, the text box background and the editor's own
        /// background.
        /// </summary>
        [Category("Appearance")]
        [Description("This color is used for the command line text.")]
        public virtual Color CommandTextColor
        {
            get {return TextColor1;}
            set {TextColor1 = value;} 
        }
        
        [Category("Appearance")]
        [Description("This color is used for the command line background.")]
        public virtual Color CommandFillColor
        {
            get {return Brush1;}
            set {Brush1 = value;} 
        }


        [Category("Appearance")]
        [Description("This color is used for the border of the control.")]
        public virtual Color BorderColor
        {
            get {return Pen1;}
            set {Pen1 = value;} 
        }


		
		//****************************************************************
		public ToolRobotEditor(int Num)
		{
			Type = 1003;
			Number = Num;
			// Starts with a white command-line background.
			Brush1 = Color.White;
			NeedToSave = 0;
		}

		//****************************************************************
		public override void Activate(ServoForm Parent)
		{
			//*****
			if(Active == false)
			{
				// The Active guard means only the first call builds an editor; later calls do
				// nothing until DeActivate clears the flag.
				Active = true;
				ParentForm = Parent;
				//*****
				MyEditor = new UC_RobotEditor();
				MyEditor.Name = Convert.ToString(Number);	
				// Both the editor and its inner text box are named after the tool number.
				MyEditor.textBox1.Name = Convert.ToString(Number);	
				MyEditor.Location = new Point(X1,Y1);
				MyEditor.Size = new Size(X2-X1,Y2-Y1);	
				// Seeds the editor with the stored script; the text flows back into Text on Leave
				// in development mode, and on DeActivate in either mode.
				MyEditor.textBox1.Text = Text;
				// Development mode wires layout editing and keeps Text in sync on focus loss;
				// outside it, the insert buttons are wired instead, so commands can be inserted
				// only at run time.
				if(Parent.Development==1)
				{
					MyEditor.MouseDown+=new MouseEventHandler(Parent.ToolMouseDown);
					MyEditor.MouseUp+=new MouseEventHandler(Parent.ToolMouseUp);
					MyEditor.MouseMove+=new MouseEventHandler(Parent.ToolMouseMove);
					MyEditor.textBox1.Leave += new EventHandler(textBox1_Leave);
				}
				else
				{
					//***CLICK EVENTS FOR INSERT****************************
					MyEditor.bnInsert.Click += new EventHandler(bnInsert_Click);
					MyEditor.bnInsertVB.Click += new EventHandler(bnInsertVB_Click);
				}
				// FontFromNumber decodes the packed size and face value described at TextFont.
				MyEditor.textBox1.Font = FontFromNumber(Font);
				MyEditor.textBox1.ForeColor = TextColor1;

				//********************
				//Transparent brush not supported for Textbox, replace with white brush.
				if( Brush1 == Color.Transparent )
				{
					MyEditor.textBox1.BackColor = Color.White;

				}
				else
				{
					MyEditor.textBox1.BackColor = Brush1;
				}

				//********************
				//Transparent pen not supported, replace with white pen
				if( Pen1 == Color.Transparent )
				{
					MyEditor.BackColor = Color.White;

				}
				else
				{
					MyEditor.BackColor = Pen1;
				}
				foreach (Control C in MyEditor.Controls) if (C is ButtonBase) C.BackColor = SystemColors.Control;   // Mono would give them the frame's colour

				Parent.AddToMainPanel(MyEditor);
			}

		}
		//****************************************************************
		public override void Resize(int x1, int y1, int x2, int y2)
		{		
			// Stores the rectangle and moves the editor to match; e.g. corners 10,10 and 210,110
			// give a 200 by 100 editor.
			X1 = x1;
			Y1 = y1;
			X2 = x2;
			Y2 = y2;
			MyEditor.Location = new Point(X1,Y1);
			MyEditor.Size = new Size(X2-X1,Y2-Y1);	
		}
		//****************************************************************
		public override void DeActivate()
		{
			if(Active == true)
			{
				//Reserve the new text that was typed
				Text = MyEditor.textBox1.Text;

				// The text has already been copied into Text, since the editor holding it is
				// disposed next.
				ParentForm.RemoveFromMainPanel(MyEditor);
				MyEditor.Dispose();
				Active = false;
				ParentForm = null;
			}
		}

		//****************************************************************
		private void textBox1_Leave(object sender, System.EventArgs e)
		{
			// In development mode this copies the typed script into Text each time the text box
			// loses focus.
			Text = MyEditor.textBox1.Text;
		}

		
		
		
		
		
		
		
		
		#region INSERT BUTTONS	
		//****************************************************************
		private void bnInsert_Click(object sender, System.EventArgs e)
		{
			// Shows the command picker, then at most one argument dialog chosen by the picked
			// command name. Each branch either leaves ChosenCommand at the "Cancelled" marker or
			// sets a full call such as SetLinearSpeed(50.00). A name matching no branch also stays
			// "Cancelled", so nothing is added.
			int i;
			string ChosenCommand = "Cancelled";
			TeachPoint TheTP;
			Frame TheFrame;
			ToolTeachPoint myTeach = null;
			
			//**********
			NeedToSave = 1;

			//Create Dialog Box, and show Dialog
			DlgRobotCommands Dlg = new DlgRobotCommands();
			// The picker's dialog result is not checked; only Dlg.Command decides which branch
			// below runs.
			Dlg.ShowDialog();

			//***
			if (Dlg.Command == "WaitForMoves")
			{
				// WaitForMoves takes no arguments, so it is inserted without a further dialog.
				ChosenCommand = "WaitForMoves()";
			}
			if (Dlg.Command == "SendOutputMsg")
			{
				DlgRsInsertText DlgIT = new DlgRsInsertText();
				// The user may edit the whole line in DlgRsInsertText; only OK replaces the marker
				// with the edited text.
				DlgIT.Command = "SendOutputMsg(" + '"' + '"' + ")";
				DlgIT.CursorPos = 15;	// between the quotes
				if(DlgIT.ShowDialog() == DialogResult.OK)
				{
					ChosenCommand = DlgIT.Command;
				}
				DlgIT.Dispose();
			}

			//*****************************************************
            //Get or Wait for a Digital Input
			if(Dlg.Command == "GetDigitalInput" || Dlg.Command == "WaitForDigitalInput")
			{
				//Create Dialog Box, show Dialog
				DlgRsSetDigitalOutput DlgI = new DlgRsSetDigitalOutput();
				// One DlgRsSetDigitalOutput serves both input commands; for GetDigitalInput the
				// on/off choice is hidden.
				DlgI.Text = "RobotScript " + Dlg.Command;
				if(Dlg.Command == "GetDigitalInput")
				{
					DlgI.rbOff.Visible = false;
					DlgI.rbOn.Visible = false;
				}
                //Match the variables to the names, and add them to the list box
				for(i=0; i < ParentEngine.VarCount; i++)
				{
					if(ParentEngine.V[i].Name == "Input1Name")
						DlgI.listBox1.Items.Insert(0,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input2Name")
						DlgI.listBox1.Items.Insert(1,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input3Name")
						DlgI.listBox1.Items.Insert(2,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input4Name")
						DlgI.listBox1.Items.Insert(3,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input5Name")
						DlgI.listBox1.Items.Insert(4,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input6Name")
						DlgI.listBox1.Items.Insert(5,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input7Name")
						DlgI.listBox1.Items.Insert(6,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input8Name")
						DlgI.listBox1.Items.Insert(7,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input9Name")
						DlgI.listBox1.Items.Insert(8,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input10Name")
						DlgI.listBox1.Items.Insert(9,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input11Name")
						DlgI.listBox1.Items.Insert(10,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input12Name")
						DlgI.listBox1.Items.Insert(11,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input13Name")
						DlgI.listBox1.Items.Insert(12,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input14Name")
						DlgI.listBox1.Items.Insert(13,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input15Name")
						DlgI.listBox1.Items.Insert(14,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input16Name")
						DlgI.listBox1.Items.Insert(15,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input17Name")
						DlgI.listBox1.Items.Insert(16,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input18Name")
						DlgI.listBox1.Items.Insert(17,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input19Name")
						DlgI.listBox1.Items.Insert(18,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input20Name")
						DlgI.listBox1.Items.Insert(19,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input21Name")
						DlgI.listBox1.Items.Insert(20,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input22Name")
						DlgI.listBox1.Items.Insert(21,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input23Name")
						DlgI.listBox1.Items.Insert(22,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Input24Name")
						DlgI.listBox1.Items.Insert(23,ParentEngine.V[i].StringValue);
				}
				DlgI.listBox1.SelectedIndex = 0;
				if(DlgI.ShowDialog() == DialogResult.OK)
				{
					if(Dlg.Command == "WaitForDigitalInput")
					{
						// The radio buttons give the awaited state, off as 0 and on as 1, e.g.
						// WaitForDigitalInput("Door", 1); with neither checked the marker stays
						// "Cancelled".
						if(DlgI.rbOff.Checked == true)
						{
							ChosenCommand = Dlg.Command + "(" + '"' + DlgI.listBox1.SelectedItem.ToString() + '"' + ", 0)";
						}
						if(DlgI.rbOn.Checked == true)
						{
							ChosenCommand = Dlg.Command + "(" + '"' + DlgI.listBox1.SelectedItem.ToString() + '"' + ", 1)";
						}
					}
					if(Dlg.Command == "GetDigitalInput")
					{
						// GetDigitalInput ends with a literal x argument, e.g.
						// GetDigitalInput("Door", x).
						ChosenCommand = Dlg.Command + "(" + '"' + DlgI.listBox1.SelectedItem.ToString() + '"' + ", x)";
					}
				}
				DlgI.Dispose();
			}

			//*****************************************************
			//Set or Get a Digital Output
			if(Dlg.Command == "SetDigitalOutput" || Dlg.Command == "SetDigitalSynchOutput" || Dlg.Command == "GetDigitalOutput")
			{
				//Create Dialog Box, show Dialog
				DlgRsSetDigitalOutput DlgO = new DlgRsSetDigitalOutput();
				// Mirrors the input branch, using the Output1Name to Output24Name variables and
				// hiding on/off for GetDigitalOutput.
				DlgO.Text = "RobotScript " + Dlg.Command;
				if(Dlg.Command == "GetDigitalOutput")
				{
					DlgO.rbOff.Visible = false;
					DlgO.rbOn.Visible = false;
				}
				//Match the variables to the names, and add them to the list box
				for(i=0; i < ParentEngine.VarCount; i++)
				{
					if(ParentEngine.V[i].Name == "Output1Name")
						DlgO.listBox1.Items.Insert(0,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output2Name")
						DlgO.listBox1.Items.Insert(1,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output3Name")
						DlgO.listBox1.Items.Insert(2,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output4Name")
						DlgO.listBox1.Items.Insert(3,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output5Name")
						DlgO.listBox1.Items.Insert(4,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output6Name")
						DlgO.listBox1.Items.Insert(5,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output7Name")
						DlgO.listBox1.Items.Insert(6,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output8Name")
						DlgO.listBox1.Items.Insert(7,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output9Name")
						DlgO.listBox1.Items.Insert(8,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output10Name")
						DlgO.listBox1.Items.Insert(9,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output11Name")
						DlgO.listBox1.Items.Insert(10,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output12Name")
						DlgO.listBox1.Items.Insert(11,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output13Name")
						DlgO.listBox1.Items.Insert(12,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output14Name")
						DlgO.listBox1.Items.Insert(13,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output15Name")
						DlgO.listBox1.Items.Insert(14,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output16Name")
						DlgO.listBox1.Items.Insert(15,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output17Name")
						DlgO.listBox1.Items.Insert(16,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output18Name")
						DlgO.listBox1.Items.Insert(17,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output19Name")
						DlgO.listBox1.Items.Insert(18,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output20Name")
						DlgO.listBox1.Items.Insert(19,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output21Name")
						DlgO.listBox1.Items.Insert(20,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output22Name")
						DlgO.listBox1.Items.Insert(21,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output23Name")
						DlgO.listBox1.Items.Insert(22,ParentEngine.V[i].StringValue);
					if(ParentEngine.V[i].Name == "Output24Name")
						DlgO.listBox1.Items.Insert(23,ParentEngine.V[i].StringValue);
				}
				DlgO.listBox1.SelectedIndex = 0;
				if(DlgO.ShowDialog() == DialogResult.OK)
				{
					// Both Set commands write the chosen state as 0 or 1; GetDigitalOutput instead
					// gets the literal x argument.
					if(Dlg.Command == "SetDigitalOutput" || Dlg.Command == "SetDigitalSynchOutput")
					{
						if(DlgO.rbOff.Checked == true)
						{
							ChosenCommand = Dlg.Command + "(" + '"' + DlgO.listBox1.SelectedItem.ToString() + '"' + ", 0)";
						}
						if(DlgO.rbOn.Checked == true)
						{
							ChosenCommand = Dlg.Command + "(" + '"' + DlgO.listBox1.SelectedItem.ToString() + '"' + ", 1)";
						}
					}
					if(Dlg.Command == "GetDigitalOutput")
					{
						ChosenCommand = Dlg.Command + "(" + '"' + DlgO.listBox1.SelectedItem.ToString() + '"' + ", x)";
					}
				}
				DlgO.Dispose();
			}

			//*****************************************************
			//Set Linear Speed or Delay
			if(Dlg.Command == "SetLinearSpeed" || Dlg.Command == "SetJointSpeed" || Dlg.Command == "Delay")
			{
				//Create Dialog Box
				DlgRsSetLinearSpeed ChangeForm = new DlgRsSetLinearSpeed();
				ChangeForm.Text = "RobotScript " + Dlg.Command;
				ChangeForm.lbCommand.Text = Dlg.Command;
				// Each command starts with its own default and unit label: 50.00 mm/s, 10.00 % or
				// 1000 ms.
				if(Dlg.Command == "SetLinearSpeed")
				{
					ChangeForm.textBox1.Text = "50.00";
					ChangeForm.lbUnits.Text = "mm/s";
				}
				if(Dlg.Command == "SetJointSpeed")
				{
					ChangeForm.textBox1.Text = "10.00";
					ChangeForm.lbUnits.Text = "%";
				}
				if(Dlg.Command == "Delay")
				{
					ChangeForm.textBox1.Text = "1000";
					ChangeForm.lbUnits.Text = "ms";
				}

				//Okay, Set the Speed
				ChangeForm.textBox1.SelectAll();
				ChangeForm.textBox1.Focus();
				double Value;
				if(ChangeForm.ShowDialog() == DialogResult.OK && double.TryParse(ChangeForm.textBox1.Text, out Value))	// not a number: nothing is inserted
				{
					if(Dlg.Command == "Delay")
					{
						// Delay is written as a whole number and the speeds with two decimals,
						// e.g. 1500.4 gives Delay(1500) and 50 gives SetLinearSpeed(50.00); both
						// parsing and formatting follow the current culture.
						ChosenCommand = Dlg.Command + "(" + Value.ToString("F0") + ")";
					}
					else
					{
						ChosenCommand = Dlg.Command + "(" + Value.ToString("F2") + ")";
					}
				}
				ChangeForm.Dispose();
			}

			//*****************************************************
            //Move to a TeachPoint, set User Frame, or Set Tool Frame
			if(Dlg.Command == "MoveJointTo" || Dlg.Command == "MoveLinearTo" || Dlg.Command == "SetUserFrame" || Dlg.Command == "SetToolFrame")
			{
				//Create Dialog Box
				DlgRsMoveLinearTo PathDlg = new DlgRsMoveLinearTo();
				PathDlg.Text = "RobotScript " + Dlg.Command;
				PathDlg.listBox1.Items.Clear();

				//****************
				//Find the Teach Control, the TeachPoint, Frame lists are there.
				for(i=0; i < ParentEngine.Tool.Length; i++)
				{
					if(ParentEngine.Tool[i] != null)
					{
						if(ParentEngine.Tool[i].Name == "TeachCtrl")
						{
							myTeach = (ToolTeachPoint)ParentEngine.Tool[i];
						}
					}
				}
			
				//****************
				//Match the variables to the names, and add them to the list box
				if(myTeach != null)
				{
					// Move commands list teach point names from TP, SetUserFrame lists the UF
					// frames and SetToolFrame lists the TF frames.
					if(Dlg.Command == "MoveJointTo" || Dlg.Command == "MoveLinearTo")
					{
						for(i=0; i < myTeach.TP.Count; i++)
						{
							TheTP = (TeachPoint)myTeach.TP[i];
							PathDlg.listBox1.Items.Insert(i,TheTP.Name);
						}
					}
					if(Dlg.Command == "SetUserFrame")
					{
						for(i = 0; i < myTeach.UF.Count; i++)
						{
							TheFrame = (Frame)myTeach.UF[i];						
							PathDlg.listBox1.Items.Insert(i,TheFrame.Name);
						}
					}
					if(Dlg.Command == "SetToolFrame")
					{
						for(i = 0; i < myTeach.TF.Count; i++)
						{
							TheFrame = (Frame)myTeach.TF[i];
							PathDlg.listBox1.Items.Insert(i,TheFrame.Name);
						}
					}
				}
				//If no names - put in a dummy name instead
				if(PathDlg.listBox1.Items.Count == 0)
				{
					// The placeholder keeps the list non-empty for the selection below; pressing
					// OK on it makes the placeholder text the argument.
					PathDlg.listBox1.Items.Insert(0,"No Data Available!");
				}
				
				//****************
				PathDlg.listBox1.SelectedIndex = 0;
				if(PathDlg.ShowDialog() == DialogResult.OK)
				{
					// e.g. MoveLinearTo("P1") or SetToolFrame("Gripper").
					ChosenCommand = Dlg.Command + "(" + '"' +  PathDlg.listBox1.SelectedItem.ToString() + '"' + ")";
				}
				PathDlg.Dispose();
			}
			//*****************************************************
			//Move Circular via Path
			if(Dlg.Command == "MoveCircularTo")
			{
				// Asks twice from the same teach point list, first for the midpoint and then for
				// the endpoint, producing MoveCircularTo("mid", "end").
				int i2;
				//Create Dialog Box
				DlgRsMoveLinearTo PathDlg = new DlgRsMoveLinearTo();
				PathDlg.Text = "RobotScript MoveCircularTo: Select Midpoint of Move";
				PathDlg.listBox1.Items.Clear();
				//Find the Teach Control, the TeachPoint, Frame lists are there.
				for(i=0; i < ParentEngine.Tool.Length; i++)
				{
					if(ParentEngine.Tool[i] != null)
					{
						if(ParentEngine.Tool[i].Name == "TeachCtrl")
						{
							myTeach = (ToolTeachPoint)ParentEngine.Tool[i];
						}
					}
				}
				if(myTeach != null)
				{
					//****************
					//Match the variables to the names, and add them to the list box
					for(i=0; i < myTeach.TP.Count; i++)
					{
						TheTP = (TeachPoint)myTeach.TP[i];
						PathDlg.listBox1.Items.Insert(i,TheTP.Name);
					}
				}
				//If no names - put in a dummy name instead
				if(PathDlg.listBox1.Items.Count == 0)
				{
					PathDlg.listBox1.Items.Insert(0,"No Data Available!");
				}
				//****************
				PathDlg.listBox1.SelectedIndex = 0;
				if(PathDlg.ShowDialog() == DialogResult.OK)
				{
					//**************************
					ChosenCommand = "MoveCircularTo(" + '"' + PathDlg.listBox1.SelectedItem.ToString() + '"' + ", ";
					// The first dialog is disposed here and PathDlg is reused for the endpoint, so
					// the Dispose after this block closes whichever dialog was shown last.
					PathDlg.Dispose();
					//**************************
					//Create Dialog Box
					PathDlg = new DlgRsMoveLinearTo();
					PathDlg.Text = "RobotScript MoveCircularTo: Select Endpoint of Move";
					PathDlg.listBox1.Items.Clear();
					if(myTeach != null)
					{
						//****************
						//Match the variables to the names, and add them to the list box
						for(i2=0; i2 < myTeach.TP.Count; i2++)
						{
							TheTP = (TeachPoint)myTeach.TP[i2];
							PathDlg.listBox1.Items.Insert(i2,TheTP.Name);
						}
					}
					//If no names - put in a dummy name instead
					if(PathDlg.listBox1.Items.Count == 0)
					{
						PathDlg.listBox1.Items.Insert(0,"No Data Available!");
					}
					//****************
					PathDlg.listBox1.SelectedIndex = 0;
					if(PathDlg.ShowDialog() == DialogResult.OK)
					{
						//**************************
						ChosenCommand = ChosenCommand + '"' +  PathDlg.listBox1.SelectedItem.ToString() + '"' + ")";
					}
					else
					{
						// Cancelling the endpoint discards the half-built midpoint part, so
						// nothing is inserted.
						ChosenCommand = "Cancelled";
					}
				}
				PathDlg.Dispose();
			}

			//*****************************************************
            //Insert a part of the Welding Command Set
			if(Dlg.Command == "WeldFile" || Dlg.Command == "WeldStart" || Dlg.Command == "WeldUpdate" || Dlg.Command == "WeldStop")
			{
				// Weld commands go straight to the free-text dialog; WeldStart, WeldUpdate and
				// WeldStop start as empty calls with the cursor between the parentheses.
				DlgRsInsertText DlgIT = new DlgRsInsertText();
				if(Dlg.Command == "WeldFile")
				{
					DlgIT.Command = "WeldFile(" + '"' + @"C:\QUAVEFEN\Welding\.xls" + '"' + ")";
					// Subtracting 6 puts the cursor just before the trailing .xls, closing quote
					// and parenthesis, where the file name is typed.
					DlgIT.CursorPos = DlgIT.Command.Length - 6;
				}
				else
				{
					DlgIT.Command = Dlg.Command + "()";
					DlgIT.CursorPos = DlgIT.Command.Length - 1;
				}
				if(DlgIT.ShowDialog() == DialogResult.OK)
				{
					ChosenCommand = DlgIT.Command;
				}
				DlgIT.Dispose();
			}

			//*****************************************************
			//Add the command to the Editor
			if(ChosenCommand != "Cancelled")
			{
				// Only a completed command reaches the editor; every argument dialog is already
				// disposed here, and the picker is disposed last.
				AddLineToEditor(ChosenCommand);
			}
			Dlg.Dispose();
		}


		//****************************************************************
		private void bnInsertVB_Click(object sender, System.EventArgs e)
		{
			//***
			string ChosenCommand = "Cancelled";
			// End If, Next and EndWhile are inserted as picked. Any command with a non-negative
			// Dlg.Cursor opens for editing with the cursor at that position, and OK there
			// overrides an earlier choice.
			NeedToSave = 1;

			//Create Dialog Box, and show Dialog
			DlgRobotVBCommands Dlg = new DlgRobotVBCommands();
			Dlg.ShowDialog();
			//***
    		if(Dlg.Command == "End If")
			{
				ChosenCommand = "End If";
			}
			if(Dlg.Command == "Next")
			{
				ChosenCommand = "Next";
			}
			if(Dlg.Command == "EndWhile")
			{
				ChosenCommand = "EndWhile";
			}
			// A negative Cursor skips the editing dialog, so any command other than the three
			// fixed ones then stays "Cancelled".
			if(Dlg.Cursor >= 0)
			{
				DlgRsInsertText DlgIT = new DlgRsInsertText();
				DlgIT.Command = Dlg.Command;
				DlgIT.CursorPos = Dlg.Cursor;
				if(DlgIT.ShowDialog() == DialogResult.OK)
				{
					ChosenCommand = DlgIT.Command;
				}
				DlgIT.Dispose();
			}
			//*****************************************************
			//Add the command to the Editor
			if(ChosenCommand != "Cancelled")
			{
				AddLineToEditor(ChosenCommand);
			}
			Dlg.Dispose();
		}

		//****************************************************************
		public void AddLineToEditor(string Line)
		{
			// Uses MyEditor, so the tool must be active. The appended newline makes the text a
			// full line of its own once inserted at a line start, e.g. "Delay(1000)" becomes
			// "Delay(1000)\n".
			Line += "\n";

			//***************************************
			//If 'Replace Current Line' is selected, then delete those characters first
			if(MyEditor.rbReplace.Checked == true)
			{
				// Replace mode selects the cursor's line and deletes it plus the one character
				// after the selection before the insert.
				MyEditor.textBox1.SelectCurrentLine();
				MyEditor.textBox1.DeleteText(MyEditor.textBox1.CursorStart, MyEditor.textBox1.SelectionLength+1);
			}

			//***************************************
			//If 'Insert Below Current Line' is selected, then move to the next line
			if(MyEditor.rbBelow.Checked == true)
				MyEditor.textBox1.MoveCursorDown(false);
				
			//***************************************
			//Move to the beginning of the line, paste it, then make line current
			MyEditor.textBox1.MoveCursorToLineStart(false);
			// Inserting at the line start pushes the existing line down, so the new line lands
			// above the line the cursor is on. Selecting it afterwards highlights what was added.
			MyEditor.textBox1.InsertText(Line, MyEditor.textBox1.CursorStart);
			MyEditor.textBox1.SelectCurrentLine();

			//***************************************
			//Bring focus back to the text editor
			MyEditor.textBox1.Focus();
		}
		#endregion		
	}
}
