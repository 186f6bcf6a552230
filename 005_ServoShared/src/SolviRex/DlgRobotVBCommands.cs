/*
 * Shows a fixed dialog of keyword buttons for inserting a Visual Basic line into a script. Every
 * button except Cancel runs one shared click handler, which stores a template string in Command
 * and a caret offset in Cursor and then closes the form. The caller reads both fields after the
 * dialog closes. If the user cancels, Command keeps its constructor value "Cancel" and Cursor
 * keeps -1.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;

namespace SolviRex
{
	/// <summary>
	/// Summary description for DlgRobotVBCommands.
	/// </summary>
	public class DlgRobotVBCommands : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button16;
		private System.Windows.Forms.Button bnBlankLine;
		private System.Windows.Forms.Button bnRem;
		private System.Windows.Forms.Button bnEndWhile;
		private System.Windows.Forms.Button bnWhile;
		private System.Windows.Forms.Button bnIfThen;
		private System.Windows.Forms.Button bnElseIfThen;
		private System.Windows.Forms.Button bnElse;
		private System.Windows.Forms.Button bnDim;
		private System.Windows.Forms.Button bnReadOnly;
		private System.Windows.Forms.Button bnEndIf;
		private System.Windows.Forms.Button bnConst;
		private System.Windows.Forms.Button bnNext;
		private System.Windows.Forms.Button bnFor;
		private System.Windows.Forms.Button bnGoto;
		private System.Windows.Forms.Button bnLabel;
	/// <summary>
	/// Holds the text to insert, which is "" for Blank Line, so callers must test it against
	/// "Cancel" rather than for emptiness.
	/// </summary>
	public string Command;
	/// <summary>
	/// Caret offset into Command. The End If, Next and End While buttons never set it, so for those
	/// it stays -1.
	/// </summary>
	public int Cursor = -1;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	public DlgRobotVBCommands()
	{
		Command = "Cancel";
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing && components != null )
		{
			components.Dispose();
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
			this.bnBlankLine = new System.Windows.Forms.Button();
			this.bnRem = new System.Windows.Forms.Button();
			this.bnEndWhile = new System.Windows.Forms.Button();
			this.bnWhile = new System.Windows.Forms.Button();
			this.bnIfThen = new System.Windows.Forms.Button();
			this.bnElseIfThen = new System.Windows.Forms.Button();
			this.bnElse = new System.Windows.Forms.Button();
			this.bnDim = new System.Windows.Forms.Button();
			this.bnReadOnly = new System.Windows.Forms.Button();
			this.bnEndIf = new System.Windows.Forms.Button();
			this.bnConst = new System.Windows.Forms.Button();
			this.bnNext = new System.Windows.Forms.Button();
			this.bnFor = new System.Windows.Forms.Button();
			this.button16 = new System.Windows.Forms.Button();
			this.bnGoto = new System.Windows.Forms.Button();
			this.bnLabel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// bnBlankLine
			// 
			this.bnBlankLine.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnBlankLine.Location = new System.Drawing.Point(8, 8);
			this.bnBlankLine.Name = "bnBlankLine";
			this.bnBlankLine.Size = new System.Drawing.Size(216, 40);
			this.bnBlankLine.TabIndex = 2;
			this.bnBlankLine.Text = "Blank Line";
			this.bnBlankLine.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// bnRem
			// 
			this.bnRem.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnRem.Location = new System.Drawing.Point(8, 56);
			this.bnRem.Name = "bnRem";
			this.bnRem.Size = new System.Drawing.Size(216, 40);
			this.bnRem.TabIndex = 3;
			this.bnRem.Text = "Rem";
			this.bnRem.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// bnEndWhile
			// 
			this.bnEndWhile.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnEndWhile.Location = new System.Drawing.Point(472, 152);
			this.bnEndWhile.Name = "bnEndWhile";
			this.bnEndWhile.Size = new System.Drawing.Size(216, 40);
			this.bnEndWhile.TabIndex = 5;
			this.bnEndWhile.Text = "End While";
			this.bnEndWhile.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// bnWhile
			// 
			this.bnWhile.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnWhile.Location = new System.Drawing.Point(472, 104);
			this.bnWhile.Name = "bnWhile";
			this.bnWhile.Size = new System.Drawing.Size(216, 40);
			this.bnWhile.TabIndex = 4;
			this.bnWhile.Text = "While";
			this.bnWhile.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// bnIfThen
			// 
			this.bnIfThen.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnIfThen.Location = new System.Drawing.Point(240, 8);
			this.bnIfThen.Name = "bnIfThen";
			this.bnIfThen.Size = new System.Drawing.Size(216, 40);
			this.bnIfThen.TabIndex = 6;
			this.bnIfThen.Text = "If Then";
			this.bnIfThen.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// bnElseIfThen
			// 
			this.bnElseIfThen.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnElseIfThen.Location = new System.Drawing.Point(240, 56);
			this.bnElseIfThen.Name = "bnElseIfThen";
			this.bnElseIfThen.Size = new System.Drawing.Size(216, 40);
			this.bnElseIfThen.TabIndex = 7;
			this.bnElseIfThen.Text = "ElseIf Then";
			this.bnElseIfThen.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// bnElse
			// 
			this.bnElse.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnElse.Location = new System.Drawing.Point(240, 104);
			this.bnElse.Name = "bnElse";
			this.bnElse.Size = new System.Drawing.Size(216, 40);
			this.bnElse.TabIndex = 8;
			this.bnElse.Text = "Else";
			this.bnElse.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// bnDim
			// 
			this.bnDim.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnDim.Location = new System.Drawing.Point(8, 104);
			this.bnDim.Name = "bnDim";
			this.bnDim.Size = new System.Drawing.Size(216, 40);
			this.bnDim.TabIndex = 11;
			this.bnDim.Text = "Dim";
			this.bnDim.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// bnReadOnly
			// 
			this.bnReadOnly.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnReadOnly.Location = new System.Drawing.Point(8, 200);
			this.bnReadOnly.Name = "bnReadOnly";
			this.bnReadOnly.Size = new System.Drawing.Size(216, 40);
			this.bnReadOnly.TabIndex = 10;
			this.bnReadOnly.Text = "ReadOnly";
			this.bnReadOnly.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// bnEndIf
			// 
			this.bnEndIf.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnEndIf.Location = new System.Drawing.Point(240, 152);
			this.bnEndIf.Name = "bnEndIf";
			this.bnEndIf.Size = new System.Drawing.Size(216, 40);
			this.bnEndIf.TabIndex = 9;
			this.bnEndIf.Text = "End If";
			this.bnEndIf.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// bnConst
			// 
			this.bnConst.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnConst.Location = new System.Drawing.Point(8, 152);
			this.bnConst.Name = "bnConst";
			this.bnConst.Size = new System.Drawing.Size(216, 40);
			this.bnConst.TabIndex = 16;
			this.bnConst.Text = "Const";
			this.bnConst.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// bnNext
			// 
			this.bnNext.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnNext.Location = new System.Drawing.Point(472, 56);
			this.bnNext.Name = "bnNext";
			this.bnNext.Size = new System.Drawing.Size(216, 40);
			this.bnNext.TabIndex = 14;
			this.bnNext.Text = "Next";
			this.bnNext.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// bnFor
			// 
			this.bnFor.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnFor.Location = new System.Drawing.Point(472, 8);
			this.bnFor.Name = "bnFor";
			this.bnFor.Size = new System.Drawing.Size(216, 40);
			this.bnFor.TabIndex = 18;
			this.bnFor.Text = "For";
			this.bnFor.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// button16
			// 
			this.button16.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button16.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button16.Location = new System.Drawing.Point(240, 248);
			this.button16.Name = "button16";
			this.button16.Size = new System.Drawing.Size(216, 40);
			this.button16.TabIndex = 17;
			this.button16.Text = "Cancel";
			// 
			// bnGoto
			// 
			this.bnGoto.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnGoto.Location = new System.Drawing.Point(240, 200);
			this.bnGoto.Name = "bnGoto";
			this.bnGoto.Size = new System.Drawing.Size(216, 40);
			this.bnGoto.TabIndex = 19;
			this.bnGoto.Text = "Goto";
			this.bnGoto.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// bnLabel
			// 
			this.bnLabel.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnLabel.Location = new System.Drawing.Point(472, 198);
			this.bnLabel.Name = "bnLabel";
			this.bnLabel.Size = new System.Drawing.Size(216, 40);
			this.bnLabel.TabIndex = 20;
			this.bnLabel.Text = "Label";
			this.bnLabel.Click += new System.EventHandler(this.bnCommand_Click);
			// 
			// DlgRobotVBCommands
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 293);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                      this.bnLabel,
                                                                      this.bnGoto,
                                                                      this.button16,
                                                                      this.bnConst,
                                                                      this.bnNext,
                                                                      this.bnFor,
                                                                      this.bnDim,
                                                                      this.bnReadOnly,
                                                                      this.bnEndIf,
                                                                      this.bnElse,
                                                                      this.bnElseIfThen,
                                                                      this.bnIfThen,
                                                                      this.bnEndWhile,
                                                                      this.bnWhile,
                                                                      this.bnRem,
                                                                      this.bnBlankLine});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgRobotVBCommands";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert Visual Basic Command";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The branches are independent checks against sender, and only the one for the clicked
		/// button matches.
		/// </summary>
		private void bnCommand_Click(object sender, System.EventArgs e)
		{
			if (sender == bnBlankLine)
			{
				Command = "";
				Cursor = 0;
			}
			if (sender == bnRem)
			{
				Command = "Rem ";
				Cursor = 4;
			}
			if (sender == bnDim)
			{
				Command = "Dim ";
				Cursor = 4;
			}
			if (sender == bnConst)
			{
				Command = "Const ";
				Cursor = 6;
			}
			if (sender == bnReadOnly)
			{
				Command = "ReadOnly ";
				Cursor = 9;
			}
			if (sender == bnIfThen)
			{
				// The two spaces leave a gap for the condition, and Cursor 3 puts the caret after
				// "If " between them.
				Command = "If  Then";
				Cursor = 3;
			}
			if (sender == bnElseIfThen)
			{
				// "ElseIf " is 7 characters, so the caret again lands between the two spaces.
				Command = "ElseIf  Then";
				Cursor = 7;
			}
			if (sender == bnElse)
			{
				Command = "Else";
				Cursor = 4;
			}
			if (sender == bnEndIf)
				Command = "End If";
			if (sender == bnFor)
			{
				Cursor = 4;
				Command = "For ";
			}
			if (sender == bnNext)
				Command = "Next";
			if (sender == bnWhile)
			{
				Command = "While ";
				Cursor = 6;
			}
			if (sender == bnEndWhile)
				Command = "EndWhile";
			if (sender == bnGoto)
			{
				Command = "Goto ";
				Cursor = 5;
			}
			if (sender == bnLabel)
			{
				// Cursor 0 places the caret before the colon so the label name is typed in front
				// of it.
				Command = ":";
				Cursor = 0;
			}

			// Closes the dialog whatever was chosen, so all results travel through Command and
			// Cursor.
			Close();
		}

	}
}
