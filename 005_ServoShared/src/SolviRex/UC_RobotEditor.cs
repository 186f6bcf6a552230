/*
 * A script editor control that pairs an owner-drawn text box with line-navigation and editing
 * buttons. Prev and Next move the cursor one line and select the new current line. Delete removes
 * the current line together with its line break. Clear empties the editor after the user confirms.
 * The insert buttons and the Above, Replace and Below radio buttons are public and get no handlers
 * here. Insert Below starts checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;



namespace SolviRex
{
	public class UC_RobotEditor : System.Windows.Forms.UserControl
	{
		public OwnerDrawTB textBox1;
		public System.Windows.Forms.Button bnInsert;
		public System.Windows.Forms.Button bnPrev;
		public System.Windows.Forms.Button bnNext;
		public System.Windows.Forms.Button bnDelete;
		public System.Windows.Forms.Button bnInsertVB;
		public System.Windows.Forms.Button bnClear;
		public System.Windows.Forms.RadioButton rbAbove;
		public System.Windows.Forms.RadioButton rbReplace;
		public System.Windows.Forms.RadioButton rbBelow;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_RobotEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			textBox1 = new OwnerDrawTB();
			bnInsert = new System.Windows.Forms.Button();
			bnPrev = new System.Windows.Forms.Button();
			bnNext = new System.Windows.Forms.Button();
			bnDelete = new System.Windows.Forms.Button();
			bnInsertVB = new System.Windows.Forms.Button();
			bnClear = new System.Windows.Forms.Button();
			rbAbove = new System.Windows.Forms.RadioButton();
			rbReplace = new System.Windows.Forms.RadioButton();
			rbBelow = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox1.Location = new System.Drawing.Point(144, 8);
			this.textBox1.Margin = new System.Windows.Forms.Padding(4);
			this.textBox1.Name = "textBox1";
			this.textBox1.SelectionStart = 0;
			this.textBox1.Size = new System.Drawing.Size(424, 479);
			this.textBox1.TabIndex = 0;
			// 
			// bnInsert
			// 
			this.bnInsert.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnInsert.Location = new System.Drawing.Point(8, 208);
			this.bnInsert.Name = "bnInsert";
			this.bnInsert.Size = new System.Drawing.Size(128, 72);
			this.bnInsert.TabIndex = 1;
			this.bnInsert.Text = "Insert RobotScript Command";
			// 
			// bnPrev
			// 
			this.bnPrev.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnPrev.Location = new System.Drawing.Point(8, 8);
			this.bnPrev.Name = "bnPrev";
			this.bnPrev.Size = new System.Drawing.Size(128, 40);
			this.bnPrev.TabIndex = 2;
			this.bnPrev.Text = "Prev. Line";
			this.bnPrev.Click += new System.EventHandler(this.bnPrev_Click);
			// 
			// bnNext
			// 
			this.bnNext.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnNext.Location = new System.Drawing.Point(8, 64);
			this.bnNext.Name = "bnNext";
			this.bnNext.Size = new System.Drawing.Size(128, 40);
			this.bnNext.TabIndex = 3;
			this.bnNext.Text = "Next Line";
			this.bnNext.Click += new System.EventHandler(this.bnNext_Click);
			// 
			// bnDelete
			// 
			this.bnDelete.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnDelete.Location = new System.Drawing.Point(8, 384);
			this.bnDelete.Name = "bnDelete";
			this.bnDelete.Size = new System.Drawing.Size(128, 40);
			this.bnDelete.TabIndex = 4;
			this.bnDelete.Text = "Delete Line";
			this.bnDelete.Click += new System.EventHandler(this.bnDelete_Click);
			// 
			// bnInsertVB
			// 
			this.bnInsertVB.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnInsertVB.Location = new System.Drawing.Point(8, 296);
			this.bnInsertVB.Name = "bnInsertVB";
			this.bnInsertVB.Size = new System.Drawing.Size(128, 72);
			this.bnInsertVB.TabIndex = 5;
			this.bnInsertVB.Text = "Insert VB Command";
			// 
			// bnClear
			// 
			this.bnClear.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnClear.Location = new System.Drawing.Point(8, 440);
			this.bnClear.Name = "bnClear";
			this.bnClear.Size = new System.Drawing.Size(128, 40);
			this.bnClear.TabIndex = 6;
			this.bnClear.Text = "Clear All";
			this.bnClear.Click += new System.EventHandler(this.bnClear_Click);
			// 
			// rbAbove
			// 
			this.rbAbove.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbAbove.Location = new System.Drawing.Point(8, 112);
			this.rbAbove.Name = "rbAbove";
			this.rbAbove.Size = new System.Drawing.Size(136, 24);
			this.rbAbove.TabIndex = 7;
			this.rbAbove.Text = "Insert Above";
			// 
			// rbReplace
			// 
			this.rbReplace.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbReplace.Location = new System.Drawing.Point(8, 144);
			this.rbReplace.Name = "rbReplace";
			this.rbReplace.Size = new System.Drawing.Size(136, 24);
			this.rbReplace.TabIndex = 8;
			this.rbReplace.Text = "Replace";
			// 
			// rbBelow
			// 
			this.rbBelow.Checked = true;
			this.rbBelow.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbBelow.Location = new System.Drawing.Point(8, 176);
			this.rbBelow.Name = "rbBelow";
			this.rbBelow.Size = new System.Drawing.Size(136, 24);
			this.rbBelow.TabIndex = 9;
			this.rbBelow.TabStop = true;
			this.rbBelow.Text = "Insert Below";
			// 
			// UC_RobotEditor
			// 
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.rbBelow);
			this.Controls.Add(this.rbReplace);
			this.Controls.Add(this.rbAbove);
			this.Controls.Add(this.bnClear);
			this.Controls.Add(this.bnInsertVB);
			this.Controls.Add(this.bnDelete);
			this.Controls.Add(this.bnNext);
			this.Controls.Add(this.bnPrev);
			this.Controls.Add(this.bnInsert);
			this.Name = "UC_RobotEditor";
			this.Size = new System.Drawing.Size(572, 491);
			this.ResumeLayout(false);

		}
		#endregion

		private void bnPrev_Click(object sender, System.EventArgs e)
		{
			textBox1.MoveCursorUp(false);
			textBox1.SelectCurrentLine();
			textBox1.Focus();
		}

		private void bnNext_Click(object sender, System.EventArgs e)
		{
			textBox1.MoveCursorDown(false);
			textBox1.SelectCurrentLine();
			textBox1.Focus();
		}

		public void bnDelete_Click(object sender, System.EventArgs e)
		{
			textBox1.SelectCurrentLine();
			// The extra character removes the line break after the selected line.
			textBox1.DeleteText(textBox1.CursorStart, textBox1.SelectionLength+1);  //delete the selected text and the return at the end of the line
			// Reselects so the line that moved up into place becomes the current selection.
			textBox1.SelectCurrentLine();
			textBox1.Focus();
		}

		private void bnClear_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Are you sure that you want to clear the contents of the editor?", "WARNING: All changes will be lost!", MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				// The selection is reset to the start so the cursor stays inside the now-empty
				// text.
				textBox1.Text = "";
				textBox1.SelectionStart = 0;
				textBox1.SelectionLength = 0;
				textBox1.Focus();
			}
		}
	}
}
