/*
 * Lays out a teach-point panel: radio buttons choose between teach points, user frames and tool
 * frames, with a list box for the entries. Buttons cover creating, editing, copying and deleting
 * entries and moving to points, including a Stop button. Every control is a public field set up by
 * the designer code. No event handlers are attached here, so all behaviour must be wired from
 * outside. TeachPoints starts checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;



namespace SolviRex
{
	public class UC_TeachPoint : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.ListBox lbPoints;
		public System.Windows.Forms.Button bnNew;
		public System.Windows.Forms.Button bnDelete;
		public System.Windows.Forms.Button bnEdit;
		public System.Windows.Forms.RadioButton rbTeachPoints;
		public System.Windows.Forms.RadioButton rbUserFrames;
		public System.Windows.Forms.Button bnNewRel;
		public System.Windows.Forms.RadioButton rbToolFrames;
		public System.Windows.Forms.Button bnMoveTo;
		public System.Windows.Forms.Button bnMoveNext;
		public System.Windows.Forms.Button bnMovePrev;
		public System.Windows.Forms.Button bnNewExt;
		public System.Windows.Forms.Button bnCopy;
		public System.Windows.Forms.Button bnStop;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_TeachPoint()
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
			lbPoints = new System.Windows.Forms.ListBox();
			bnNew = new System.Windows.Forms.Button();
			bnDelete = new System.Windows.Forms.Button();
			bnEdit = new System.Windows.Forms.Button();
			rbTeachPoints = new System.Windows.Forms.RadioButton();
			rbUserFrames = new System.Windows.Forms.RadioButton();
			bnNewRel = new System.Windows.Forms.Button();
			rbToolFrames = new System.Windows.Forms.RadioButton();
			bnMoveTo = new System.Windows.Forms.Button();
			bnMoveNext = new System.Windows.Forms.Button();
			bnMovePrev = new System.Windows.Forms.Button();
			bnNewExt = new System.Windows.Forms.Button();
			bnCopy = new System.Windows.Forms.Button();
			bnStop = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbPoints
			// 
			this.lbPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbPoints.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbPoints.ItemHeight = 16;
			this.lbPoints.Location = new System.Drawing.Point(165, 145);
			this.lbPoints.Name = "lbPoints";
			this.lbPoints.Size = new System.Drawing.Size(617, 132);
			this.lbPoints.TabIndex = 0;
			// 
			// bnNew
			// 
			this.bnNew.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnNew.Location = new System.Drawing.Point(165, 107);
			this.bnNew.Name = "bnNew";
			this.bnNew.Size = new System.Drawing.Size(100, 32);
			this.bnNew.TabIndex = 13;
			this.bnNew.Text = "New ABS";
			// 
			// bnDelete
			// 
			this.bnDelete.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnDelete.Location = new System.Drawing.Point(585, 107);
			this.bnDelete.Name = "bnDelete";
			this.bnDelete.Size = new System.Drawing.Size(100, 32);
			this.bnDelete.TabIndex = 15;
			this.bnDelete.Text = "Delete";
			// 
			// bnEdit
			// 
			this.bnEdit.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnEdit.Location = new System.Drawing.Point(480, 107);
			this.bnEdit.Name = "bnEdit";
			this.bnEdit.Size = new System.Drawing.Size(100, 32);
			this.bnEdit.TabIndex = 19;
			this.bnEdit.Text = "Edit";
			// 
			// rbTeachPoints
			// 
			this.rbTeachPoints.Checked = true;
			this.rbTeachPoints.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbTeachPoints.Location = new System.Drawing.Point(21, 0);
			this.rbTeachPoints.Name = "rbTeachPoints";
			this.rbTeachPoints.Size = new System.Drawing.Size(136, 32);
			this.rbTeachPoints.TabIndex = 20;
			this.rbTeachPoints.TabStop = true;
			this.rbTeachPoints.Text = "TeachPoints";
			// 
			// rbUserFrames
			// 
			this.rbUserFrames.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbUserFrames.Location = new System.Drawing.Point(21, 38);
			this.rbUserFrames.Name = "rbUserFrames";
			this.rbUserFrames.Size = new System.Drawing.Size(144, 32);
			this.rbUserFrames.TabIndex = 21;
			this.rbUserFrames.Text = "User Frames";
			// 
			// bnNewRel
			// 
			this.bnNewRel.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnNewRel.Location = new System.Drawing.Point(270, 107);
			this.bnNewRel.Name = "bnNewRel";
			this.bnNewRel.Size = new System.Drawing.Size(100, 32);
			this.bnNewRel.TabIndex = 22;
			this.bnNewRel.Text = "New REL";
			// 
			// rbToolFrames
			// 
			this.rbToolFrames.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbToolFrames.Location = new System.Drawing.Point(21, 76);
			this.rbToolFrames.Name = "rbToolFrames";
			this.rbToolFrames.Size = new System.Drawing.Size(136, 32);
			this.rbToolFrames.TabIndex = 23;
			this.rbToolFrames.Text = "Tool Frames";
			// 
			// bnMoveTo
			// 
			this.bnMoveTo.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnMoveTo.Location = new System.Drawing.Point(6, 190);
			this.bnMoveTo.Name = "bnMoveTo";
			this.bnMoveTo.Size = new System.Drawing.Size(74, 40);
			this.bnMoveTo.TabIndex = 24;
			this.bnMoveTo.Text = "Move";
			// 
			// bnMoveNext
			// 
			this.bnMoveNext.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnMoveNext.Location = new System.Drawing.Point(6, 242);
			this.bnMoveNext.Name = "bnMoveNext";
			this.bnMoveNext.Size = new System.Drawing.Size(153, 32);
			this.bnMoveNext.TabIndex = 25;
			this.bnMoveNext.Text = "Move Next";
			// 
			// bnMovePrev
			// 
			this.bnMovePrev.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnMovePrev.Location = new System.Drawing.Point(6, 143);
			this.bnMovePrev.Name = "bnMovePrev";
			this.bnMovePrev.Size = new System.Drawing.Size(153, 32);
			this.bnMovePrev.TabIndex = 26;
			this.bnMovePrev.Text = "Move Prev.";
			// 
			// bnNewExt
			// 
			this.bnNewExt.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnNewExt.Location = new System.Drawing.Point(375, 107);
			this.bnNewExt.Name = "bnNewExt";
			this.bnNewExt.Size = new System.Drawing.Size(100, 32);
			this.bnNewExt.TabIndex = 27;
			this.bnNewExt.Text = "New EXT";
			// 
			// bnCopy
			// 
			this.bnCopy.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnCopy.Location = new System.Drawing.Point(690, 107);
			this.bnCopy.Name = "bnCopy";
			this.bnCopy.Size = new System.Drawing.Size(100, 32);
			this.bnCopy.TabIndex = 28;
			this.bnCopy.Text = "Copy";
			// 
			// bnStop
			// 
			this.bnStop.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnStop.Location = new System.Drawing.Point(85, 190);
			this.bnStop.Name = "bnStop";
			this.bnStop.Size = new System.Drawing.Size(74, 40);
			this.bnStop.TabIndex = 29;
			this.bnStop.Text = "STOP";
			// 
			// UC_TeachPoint
			// 
			this.Controls.Add(this.bnStop);
			this.Controls.Add(this.bnCopy);
			this.Controls.Add(this.bnNewExt);
			this.Controls.Add(this.bnMovePrev);
			this.Controls.Add(this.bnMoveNext);
			this.Controls.Add(this.bnMoveTo);
			this.Controls.Add(this.rbToolFrames);
			this.Controls.Add(this.bnNewRel);
			this.Controls.Add(this.rbUserFrames);
			this.Controls.Add(this.rbTeachPoints);
			this.Controls.Add(this.bnEdit);
			this.Controls.Add(this.bnDelete);
			this.Controls.Add(this.bnNew);
			this.Controls.Add(this.lbPoints);
			this.Name = "UC_TeachPoint";
			this.Size = new System.Drawing.Size(785, 289);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
