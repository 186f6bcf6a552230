/*
 * Shows a fixed-size, centred dialog with a grid of buttons, one for each RobotScript command.
 * Every command button is wired to one shared click handler. That handler stores the button's
 * command name in the public Command field and closes the form. Command starts as "Cancel" and
 * stays so if the Cancel button or the window's close box ends the dialog, so a caller reads
 * Command after the dialog returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolviRex
{
	/// <summary>
	/// Dialog for choosing a RobotScript command to insert.
	/// </summary>
	public class DlgRobotCommands : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button bnMoveCircularTo;
		/// <summary>
		/// button16 is the Cancel button: it has no click handler and closes the dialog through its
		/// DialogResult of Cancel, leaving Command unchanged.
		/// </summary>
		private System.Windows.Forms.Button button16;
		private System.Windows.Forms.Button bnMoveLinearTo;
		private System.Windows.Forms.Button bnMoveJointTo;
		private System.Windows.Forms.Button bnSetLinearSpeed;
		private System.Windows.Forms.Button bnDelay;
		private System.Windows.Forms.Button bnWaitForMoves;
		private System.Windows.Forms.Button bnSetJointSpeed;
		private System.Windows.Forms.Button bnSetDigitalOutput;
		private System.Windows.Forms.Button bnSetDigitalSynchOutput;
		private System.Windows.Forms.Button bnGetDigitalOutput;
		private System.Windows.Forms.Button bnWaitForDigitalInput;
		private System.Windows.Forms.Button bnGetDigitalInput;
		private System.Windows.Forms.Button bnSetToolFrame;
		private System.Windows.Forms.Button bnSetUserFrame;
		private System.Windows.Forms.Button bnSendOutputMsg;
		private System.Windows.Forms.Button bnWeldFile;
		private System.Windows.Forms.Button bnWeldStart;
		private System.Windows.Forms.Button bnWeldUpdate;
		private System.Windows.Forms.Button bnWeldStop;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only the constructor and bnCommand_Click write this, so it always holds either "Cancel"
		/// or one of the command names below.
		/// </summary>
		public string Command;  //value returned to caller

		public DlgRobotCommands()
		{
			//
			// Required for Windows Form Designer support
			//
			Command = "Cancel";

			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bnSetLinearSpeed = new System.Windows.Forms.Button();
			this.bnMoveLinearTo = new System.Windows.Forms.Button();
			this.bnSetDigitalSynchOutput = new System.Windows.Forms.Button();
			this.bnSetDigitalOutput = new System.Windows.Forms.Button();
			this.bnSetToolFrame = new System.Windows.Forms.Button();
			this.bnSetUserFrame = new System.Windows.Forms.Button();
			this.bnDelay = new System.Windows.Forms.Button();
			this.bnMoveCircularTo = new System.Windows.Forms.Button();
			this.bnMoveJointTo = new System.Windows.Forms.Button();
			this.bnWaitForMoves = new System.Windows.Forms.Button();
			this.bnSetJointSpeed = new System.Windows.Forms.Button();
			this.bnSendOutputMsg = new System.Windows.Forms.Button();
			this.bnWaitForDigitalInput = new System.Windows.Forms.Button();
			this.bnGetDigitalInput = new System.Windows.Forms.Button();
			this.bnGetDigitalOutput = new System.Windows.Forms.Button();
			this.button16 = new System.Windows.Forms.Button();
			this.bnWeldFile = new System.Windows.Forms.Button();
			this.bnWeldStart = new System.Windows.Forms.Button();
			this.bnWeldUpdate = new System.Windows.Forms.Button();
			this.bnWeldStop = new System.Windows.Forms.Button();
			this.SuspendLayout();
			
			// 
			// bnSetLinearSpeed
			// 
			this.bnSetLinearSpeed.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnSetLinearSpeed.Location = new System.Drawing.Point(8, 8);
			this.bnSetLinearSpeed.Name = "bnSetLinearSpeed";
			this.bnSetLinearSpeed.Size = new System.Drawing.Size(216, 40);
			this.bnSetLinearSpeed.TabIndex = 2;
			this.bnSetLinearSpeed.Text = "SetLinearSpeed";
			this.bnSetLinearSpeed.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnMoveLinearTo
			// 
			this.bnMoveLinearTo.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnMoveLinearTo.Location = new System.Drawing.Point(8, 56);
			this.bnMoveLinearTo.Name = "bnMoveLinearTo";
			this.bnMoveLinearTo.Size = new System.Drawing.Size(216, 40);
			this.bnMoveLinearTo.TabIndex = 3;
			this.bnMoveLinearTo.Text = "MoveLinearTo";
			this.bnMoveLinearTo.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnSetDigitalSynchOutput
			// 
			this.bnSetDigitalSynchOutput.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnSetDigitalSynchOutput.Location = new System.Drawing.Point(472, 152);
			this.bnSetDigitalSynchOutput.Name = "bnSetDigitalSynchOutput";
			this.bnSetDigitalSynchOutput.Size = new System.Drawing.Size(216, 40);
			this.bnSetDigitalSynchOutput.TabIndex = 5;
			this.bnSetDigitalSynchOutput.Text = "SetDigitalSynchOutput";
			this.bnSetDigitalSynchOutput.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnSetDigitalOutput
			// 
			this.bnSetDigitalOutput.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnSetDigitalOutput.Location = new System.Drawing.Point(472, 104);
			this.bnSetDigitalOutput.Name = "bnSetDigitalOutput";
			this.bnSetDigitalOutput.Size = new System.Drawing.Size(216, 40);
			this.bnSetDigitalOutput.TabIndex = 4;
			this.bnSetDigitalOutput.Text = "SetDigitalOutput";
			this.bnSetDigitalOutput.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnSetToolFrame
			// 
			this.bnSetToolFrame.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnSetToolFrame.Location = new System.Drawing.Point(240, 8);
			this.bnSetToolFrame.Name = "bnSetToolFrame";
			this.bnSetToolFrame.Size = new System.Drawing.Size(216, 40);
			this.bnSetToolFrame.TabIndex = 6;
			this.bnSetToolFrame.Text = "SetToolFrame";
			this.bnSetToolFrame.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnSetUserFrame
			// 
			this.bnSetUserFrame.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnSetUserFrame.Location = new System.Drawing.Point(240, 56);
			this.bnSetUserFrame.Name = "bnSetUserFrame";
			this.bnSetUserFrame.Size = new System.Drawing.Size(216, 40);
			this.bnSetUserFrame.TabIndex = 7;
			this.bnSetUserFrame.Text = "SetUserFrame";
			this.bnSetUserFrame.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnDelay
			// 
			this.bnDelay.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnDelay.Location = new System.Drawing.Point(8, 249);
			this.bnDelay.Name = "bnDelay";
			this.bnDelay.Size = new System.Drawing.Size(216, 40);
			this.bnDelay.TabIndex = 8;
			this.bnDelay.Text = "Delay";
			this.bnDelay.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnMoveCircularTo
			// 
			this.bnMoveCircularTo.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnMoveCircularTo.Location = new System.Drawing.Point(8, 104);
			this.bnMoveCircularTo.Name = "bnMoveCircularTo";
			this.bnMoveCircularTo.Size = new System.Drawing.Size(216, 40);
			this.bnMoveCircularTo.TabIndex = 11;
			this.bnMoveCircularTo.Text = "MoveCircularTo";
			this.bnMoveCircularTo.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnMoveJointTo
			// 
			this.bnMoveJointTo.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnMoveJointTo.Location = new System.Drawing.Point(8, 200);
			this.bnMoveJointTo.Name = "bnMoveJointTo";
			this.bnMoveJointTo.Size = new System.Drawing.Size(216, 40);
			this.bnMoveJointTo.TabIndex = 10;
			this.bnMoveJointTo.Text = "MoveJointTo";
			this.bnMoveJointTo.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnWaitForMoves
			// 
			this.bnWaitForMoves.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnWaitForMoves.Location = new System.Drawing.Point(8, 298);
			this.bnWaitForMoves.Name = "bnWaitForMoves";
			this.bnWaitForMoves.Size = new System.Drawing.Size(216, 40);
			this.bnWaitForMoves.TabIndex = 9;
			this.bnWaitForMoves.Text = "WaitForMoves";
			this.bnWaitForMoves.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnSetJointSpeed
			// 
			this.bnSetJointSpeed.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnSetJointSpeed.Location = new System.Drawing.Point(8, 152);
			this.bnSetJointSpeed.Name = "bnSetJointSpeed";
			this.bnSetJointSpeed.Size = new System.Drawing.Size(216, 40);
			this.bnSetJointSpeed.TabIndex = 16;
			this.bnSetJointSpeed.Text = "SetJointSpeed";
			this.bnSetJointSpeed.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnSendOutputMsg
			// 
			this.bnSendOutputMsg.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnSendOutputMsg.Location = new System.Drawing.Point(240, 104);
			this.bnSendOutputMsg.Name = "bnSendOutputMsg";
			this.bnSendOutputMsg.Size = new System.Drawing.Size(216, 40);
			this.bnSendOutputMsg.TabIndex = 15;
			this.bnSendOutputMsg.Text = "SendOutputMsg";
			this.bnSendOutputMsg.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnWaitForDigitalInput
			// 
			this.bnWaitForDigitalInput.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnWaitForDigitalInput.Location = new System.Drawing.Point(472, 56);
			this.bnWaitForDigitalInput.Name = "bnWaitForDigitalInput";
			this.bnWaitForDigitalInput.Size = new System.Drawing.Size(216, 40);
			this.bnWaitForDigitalInput.TabIndex = 14;
			this.bnWaitForDigitalInput.Text = "WaitForDigitalInput";
			this.bnWaitForDigitalInput.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnGetDigitalInput
			// 
			this.bnGetDigitalInput.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnGetDigitalInput.Location = new System.Drawing.Point(472, 8);
			this.bnGetDigitalInput.Name = "bnGetDigitalInput";
			this.bnGetDigitalInput.Size = new System.Drawing.Size(216, 40);
			this.bnGetDigitalInput.TabIndex = 13;
			this.bnGetDigitalInput.Text = "GetDigitalInput";
			this.bnGetDigitalInput.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnGetDigitalOutput
			// 
			this.bnGetDigitalOutput.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnGetDigitalOutput.Location = new System.Drawing.Point(472, 200);
			this.bnGetDigitalOutput.Name = "bnGetDigitalOutput";
			this.bnGetDigitalOutput.Size = new System.Drawing.Size(216, 40);
			this.bnGetDigitalOutput.TabIndex = 12;
			this.bnGetDigitalOutput.Text = "GetDigitalOutput";
			this.bnGetDigitalOutput.Click += new System.EventHandler(bnCommand_Click);
			// 
			// button16
			// 
			this.button16.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button16.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button16.Location = new System.Drawing.Point(240, 356);
			this.button16.Name = "button16";
			this.button16.Size = new System.Drawing.Size(216, 40);
			this.button16.TabIndex = 17;
			this.button16.Text = "Cancel";
			// 
			// bnWeldFile
			// 
			this.bnWeldFile.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnWeldFile.Location = new System.Drawing.Point(240, 152);
			this.bnWeldFile.Name = "bnWeldFile";
			this.bnWeldFile.Size = new System.Drawing.Size(216, 40);
			this.bnWeldFile.TabIndex = 18;
			this.bnWeldFile.Text = "WeldFile";
			this.bnWeldFile.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnWeldStart
			// 
			this.bnWeldStart.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnWeldStart.Location = new System.Drawing.Point(240, 200);
			this.bnWeldStart.Name = "bnWeldStart";
			this.bnWeldStart.Size = new System.Drawing.Size(216, 40);
			this.bnWeldStart.TabIndex = 19;
			this.bnWeldStart.Text = "WeldStart";
			this.bnWeldStart.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnWeldUpdate
			// 
			this.bnWeldUpdate.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnWeldUpdate.Location = new System.Drawing.Point(240, 249);
			this.bnWeldUpdate.Name = "bnWeldUpdate";
			this.bnWeldUpdate.Size = new System.Drawing.Size(216, 40);
			this.bnWeldUpdate.TabIndex = 20;
			this.bnWeldUpdate.Text = "WeldUpdate";
			this.bnWeldUpdate.Click += new System.EventHandler(bnCommand_Click);
			// 
			// bnWeldStop
			// 
			this.bnWeldStop.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnWeldStop.Location = new System.Drawing.Point(240, 298);
			this.bnWeldStop.Name = "bnWeldStop";
			this.bnWeldStop.Size = new System.Drawing.Size(216, 40);
			this.bnWeldStop.TabIndex = 21;
			this.bnWeldStop.Text = "WeldStop";
			this.bnWeldStop.Click += new System.EventHandler(bnCommand_Click);
			// 
			// DlgRobotCommands
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 408);
			this.Controls.Add(this.bnWeldStop);
			this.Controls.Add(this.bnWeldUpdate);
			this.Controls.Add(this.bnWeldStart);
			this.Controls.Add(this.bnWeldFile);
			this.Controls.Add(this.button16);
			this.Controls.Add(this.bnSetJointSpeed);
			this.Controls.Add(this.bnSendOutputMsg);
			this.Controls.Add(this.bnWaitForDigitalInput);
			this.Controls.Add(this.bnGetDigitalInput);
			this.Controls.Add(this.bnGetDigitalOutput);
			this.Controls.Add(this.bnMoveCircularTo);
			this.Controls.Add(this.bnMoveJointTo);
			this.Controls.Add(this.bnWaitForMoves);
			this.Controls.Add(this.bnDelay);
			this.Controls.Add(this.bnSetUserFrame);
			this.Controls.Add(this.bnSetToolFrame);
			this.Controls.Add(this.bnSetDigitalSynchOutput);
			this.Controls.Add(this.bnSetDigitalOutput);
			this.Controls.Add(this.bnMoveLinearTo);
			this.Controls.Add(this.bnSetLinearSpeed);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgRobotCommands";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert RobotScript Command";
			this.ResumeLayout(false);
			
		}
		#endregion

		//event handlers
		private void bnCommand_Click(object sender, System.EventArgs e)
		{
			// Each test compares sender by reference, and every sender is one distinct button, so
			// exactly one branch matches. The string it stores is the same as that button's Text,
			// e.g. clicking bnMoveLinearTo yields "MoveLinearTo".
			if (sender == bnMoveLinearTo)
				Command = "MoveLinearTo";
			if (sender == bnMoveJointTo)
				Command = "MoveJointTo";
			if (sender == bnMoveCircularTo)
				Command = "MoveCircularTo";

			if (sender == bnSetLinearSpeed)
				Command = "SetLinearSpeed";
			if (sender == bnSetJointSpeed)
				Command = "SetJointSpeed";

			if (sender == bnDelay)
				Command = "Delay";
			if (sender == bnWaitForMoves)
				Command = "WaitForMoves";

			if (sender == bnSetDigitalOutput)
				Command = "SetDigitalOutput";
			if (sender == bnSetDigitalSynchOutput)
				Command = "SetDigitalSynchOutput";
			if (sender == bnGetDigitalOutput)
				Command = "GetDigitalOutput";
			if (sender == bnGetDigitalInput)
				Command = "GetDigitalInput";
			if (sender == bnWaitForDigitalInput)
				Command = "WaitForDigitalInput";

			if (sender == bnSetToolFrame)
				Command = "SetToolFrame";
			if (sender == bnSetUserFrame)
				Command = "SetUserFrame";

			if (sender == bnSendOutputMsg)
				Command = "SendOutputMsg";

			if (sender == bnWeldFile)
				Command = "WeldFile";
			if (sender == bnWeldStart)
				Command = "WeldStart";
			if (sender == bnWeldUpdate)
				Command = "WeldUpdate";
			if (sender == bnWeldStop)
				Command = "WeldStop";

			// Closing here makes a single click both pick the command and dismiss the dialog.
			Close();
		}
	}
}
