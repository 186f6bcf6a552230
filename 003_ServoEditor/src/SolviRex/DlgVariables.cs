/*
 * Modal dialog that shows the first VarCount entries of ParentEngine.V, one formatted row per
 * entry, and lets the user add, edit or delete them. Row position equals array index, and the add,
 * edit and delete handlers all rely on that. Adding fills the next free slot with defaults.
 * Editing runs DlgVariableEdit and writes its VE back only on OK. Deleting shifts later entries
 * down and renumbers IndexVar and tool VarRef numbers so that they keep pointing at the same
 * variables. ParentEngine must be set before the form loads, because Load builds the list from it.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SolviRex
{
	/// <summary>
	/// Summary description for DlgVariables.
	/// </summary>
	public class DlgVariables : System.Windows.Forms.Form
	{
		/// <summary>
		/// Engine whose V, VarCount, Tool and ToolCount arrays this dialog reads and changes in
		/// place.
		/// </summary>
		public ServoEngine ParentEngine;

		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DlgVariables()
		{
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
			if( disposing )
			{
				if (components != null) 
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
			this.button4 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button4
			// 
			this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button4.Location = new System.Drawing.Point(232, 344);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(96, 24);
			this.button4.TabIndex = 2;
			this.button4.Text = "Delete Variable";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button3
			// 
			this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button3.Location = new System.Drawing.Point(8, 344);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(96, 24);
			this.button3.TabIndex = 1;
			this.button3.Text = "Add Variable";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// listBox1
			// 
			this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.listBox1.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listBox1.ItemHeight = 15;
			this.listBox1.Location = new System.Drawing.Point(8, 32);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(728, 304);
			this.listBox1.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Location = new System.Drawing.Point(32, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(664, 24);
			this.label2.TabIndex = 39;
			this.label2.Text = "Variable List";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(320, 384);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(96, 24);
			this.button1.TabIndex = 4;
			this.button1.Text = "OK";
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button2.Location = new System.Drawing.Point(120, 344);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(96, 24);
			this.button2.TabIndex = 40;
			this.button2.Text = "Modify Variable";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// DlgVariables
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(746, 415);
			this.ControlBox = false;
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.listBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DlgVariables";
			this.Text = "Variables";
			this.Load += new System.EventHandler(this.DlgVariables_Load);
			this.ResumeLayout(false);

		}
		#endregion


		// Write list of values to listbox
		private void WriteList()
		{
			int i;
			int OldIndex;

			// SelectedIndex is -1 when nothing is selected. The saved index is restored only if it
			// still fits the rebuilt list. For example, old index 5 is not restored when only 5
			// rows remain after a delete.
			OldIndex=listBox1.SelectedIndex;  // Save last Index

			listBox1.Items.Clear();			// Clear old list

			for(i=0; i<ParentEngine.VarCount; i++)
			{
				// Inserting at i keeps list row i matched to variable i.
				listBox1.Items.Insert(i, VarToString(i) );
			}

			if (OldIndex>=0 && OldIndex<=999)
			{
				if(listBox1.Items.Count>OldIndex)
				{
					listBox1.SelectedIndex=OldIndex;
				}
			}

		}

		/// <summary>
		/// Builds a row of fixed-width columns: a three-digit index, the name padded to 25, the
		/// kind, the value right-aligned in 10, then a device column and the source. For example,
		/// variable 7 named Speed with Value 1.5 on device 0 gives "007. Speed" plus padding, then
		/// "Number      1.500 PC" plus padding.
		/// </summary>
		private String VarToString(int i)
		{
			StringBuilder Builder=new StringBuilder();

			if (ParentEngine.V[i].ValueType==0)
			{
				Builder.Append(String.Format("{0:D3}. {1,-25:S} Number {2,10:F3} ", i, ParentEngine.V[i].Name, ParentEngine.V[i].Value ));
			}
			else
			{
				// Longer strings are cut to 7 characters plus "..." so the value column stays 10
				// wide. For example, "HelloWorld!" shows as "HelloWo...".
				if (ParentEngine.V[i].StringValue.Length<=10)
				{
					Builder.Append(String.Format("{0:D3}. {1,-25:S} String {2,10:S} ", i, ParentEngine.V[i].Name, ParentEngine.V[i].StringValue ));
				}
				else
				{
					Builder.Append(String.Format("{0:D3}. {1,-25:S} String {2,7:S}... ", i, ParentEngine.V[i].Name, ParentEngine.V[i].StringValue.Substring(0,7) ));
				}
			}

			// Device 0 shows only a label. Devices 1 and 4 show the address, or a default label
			// when DeviceAddress is -1, followed by the register text. Devices 2 and 3 show text
			// only for Type 0.
			if (ParentEngine.V[i].DeviceType==0)
			{
				Builder.Append("PC            ");
			}
			if (ParentEngine.V[i].DeviceType==1)
			{
				if (ParentEngine.V[i].DeviceAddress==-1)
				{
					Builder.Append("PMAC(Default) ");
				}
				else
				{
					Builder.Append("PMAC" + ParentEngine.V[i].DeviceAddress.ToString() + "         ");
				}

				// Type 0 shows the query text. Types 1–4 print Number in decimal, and types 5–10
				// print it as six hex digits. For example, type 5 with Number 255 gives
				// "X:$[0000FF".
				switch(ParentEngine.V[i].Type)
				{
					case 0:	//Query
						Builder.Append("Query: " + ParentEngine.V[i].Query);
						break;
					case 1:	//P
						Builder.Append("P[" + ParentEngine.V[i].Number.ToString());
						break;
					case 2:	//Q
						Builder.Append("Q[" + ParentEngine.V[i].Number.ToString());
						break;
					case 3:	//M
						Builder.Append("M[" + ParentEngine.V[i].Number.ToString());
						break;
					case 4:	//I
						Builder.Append("I[" + ParentEngine.V[i].Number.ToString());
						break;
					case 5:	//X:$
						Builder.Append("X:$[" + ParentEngine.V[i].Number.ToString("X6"));
						break;
					case 6:	//Y:$
						Builder.Append("Y:$[" + ParentEngine.V[i].Number.ToString("X6"));
						break;
					case 7:	//X:$
						Builder.Append("X:$[" + ParentEngine.V[i].Number.ToString("X6"));
						break;
					case 8:	//Y:$
						Builder.Append("Y:$[" + ParentEngine.V[i].Number.ToString("X6"));
						break;
					case 9:	//D:$
						Builder.Append("D:$[" + ParentEngine.V[i].Number.ToString("X6"));
						break;
					case 10:	//L:$
						Builder.Append("L:$[" + ParentEngine.V[i].Number.ToString("X6"));
						break;
				}
				// An IndexVar from 0 to 999 adds the indexing variable's name and multiplier
				// inside the bracket. For example, type 1, Number 100, indexing variable Axis and
				// IndexAmount 2 give "P[100 + (Axis * 2)".
				if (ParentEngine.V[i].IndexVar>=0 && ParentEngine.V[i].IndexVar<1000)
				{
					if (ParentEngine.V[i].Type>=1 && ParentEngine.V[i].Type<=4)
					{
						Builder.Append( " + (" + ParentEngine.V[ParentEngine.V[i].IndexVar].Name +" * "
							+ ParentEngine.V[i].IndexAmount.ToString() + ")");
					}
					if (ParentEngine.V[i].Type>=5 && ParentEngine.V[i].Type<=10)
					{
						Builder.Append( " + (" + ParentEngine.V[ParentEngine.V[i].IndexVar].Name +" * "
							+ ParentEngine.V[i].IndexAmount.ToString() + ")");
					}
				}
				// The bracket is closed only for register types. Types 5 and 6 then get ",U", and
				// types 7 and 8 get ",S".
				if (ParentEngine.V[i].Type!=0)
				{
					Builder.Append("]");
				}
				if (ParentEngine.V[i].Type==5 || ParentEngine.V[i].Type==6)	 // X:$ and Y:$
				{
					Builder.Append(",U");
				}
				if (ParentEngine.V[i].Type==7 || ParentEngine.V[i].Type==8)	 // X:$ and Y:$
				{
					Builder.Append(",S");
				}

			}

			// For device types 2 and 3, any Type other than 0 leaves just the device label.
			if (ParentEngine.V[i].DeviceType==2)
			{
				Builder.Append("Galil         ");
				switch(ParentEngine.V[i].Type)
				{
					case 0:	//Query
						Builder.Append("Query: " + ParentEngine.V[i].Query);
						break;
				}			
			}
			if (ParentEngine.V[i].DeviceType==3)
			{
				Builder.Append("Baldor NextMov");
				switch(ParentEngine.V[i].Type)
				{
					case 0:	//Variable
						Builder.Append("Variable: " + ParentEngine.V[i].Query);
						break;
				}			
			}
			// Device type 4 rows are built the same way as device type 1 rows; only the label
			// differs.
			if (ParentEngine.V[i].DeviceType==4)
			{
				if (ParentEngine.V[i].DeviceAddress==-1)
				{
					Builder.Append("SMAC(Default) ");
				}
				else
				{
					Builder.Append("SMAC" + ParentEngine.V[i].DeviceAddress.ToString() + "         ");
				}

				switch(ParentEngine.V[i].Type)
				{
					case 0:	//Query
						Builder.Append("Query: " + ParentEngine.V[i].Query);
						break;
					case 1:	//P
						Builder.Append("P[" + ParentEngine.V[i].Number.ToString());
						break;
					case 2:	//Q
						Builder.Append("Q[" + ParentEngine.V[i].Number.ToString());
						break;
					case 3:	//M
						Builder.Append("M[" + ParentEngine.V[i].Number.ToString());
						break;
					case 4:	//I
						Builder.Append("I[" + ParentEngine.V[i].Number.ToString());
						break;
					case 5:	//X:$
						Builder.Append("X:$[" + ParentEngine.V[i].Number.ToString("X6"));
						break;
					case 6:	//Y:$
						Builder.Append("Y:$[" + ParentEngine.V[i].Number.ToString("X6"));
						break;
					case 7:	//X:$
						Builder.Append("X:$[" + ParentEngine.V[i].Number.ToString("X6"));
						break;
					case 8:	//Y:$
						Builder.Append("Y:$[" + ParentEngine.V[i].Number.ToString("X6"));
						break;
					case 9:	//D:$
						Builder.Append("D:$[" + ParentEngine.V[i].Number.ToString("X6"));
						break;
					case 10:	//L:$
						Builder.Append("L:$[" + ParentEngine.V[i].Number.ToString("X6"));
						break;
				}
				if (ParentEngine.V[i].IndexVar>=0 && ParentEngine.V[i].IndexVar<1000)
				{
					if (ParentEngine.V[i].Type>=1 && ParentEngine.V[i].Type<=4)
					{
						Builder.Append( " + (" + ParentEngine.V[ParentEngine.V[i].IndexVar].Name +" * "
							+ ParentEngine.V[i].IndexAmount.ToString() + ")");
					}
					if (ParentEngine.V[i].Type>=5 && ParentEngine.V[i].Type<=10)
					{
						Builder.Append( " + (" + ParentEngine.V[ParentEngine.V[i].IndexVar].Name +" * "
							+ ParentEngine.V[i].IndexAmount.ToString() + ")");
					}
				}
				if (ParentEngine.V[i].Type!=0)
				{
					Builder.Append("]");
				}
				if (ParentEngine.V[i].Type==5 || ParentEngine.V[i].Type==6)	 // X:$ and Y:$
				{
					Builder.Append(",U");
				}
				if (ParentEngine.V[i].Type==7 || ParentEngine.V[i].Type==8)	 // X:$ and Y:$
				{
					Builder.Append(",S");
				}
			}

			return Builder.ToString();
		}

		/// <summary>
		/// Edits the selected variable. The stored entry is replaced only when the edit dialog
		/// returns OK, so Cancel leaves it unchanged.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			int i;
			i=listBox1.SelectedIndex;

			if (i>=0 && i<ParentEngine.VarCount)
			{
				DlgVariableEdit DialogInstance=new DlgVariableEdit(ParentEngine.V[i]);
				DialogInstance.ParentEngine=ParentEngine;
				if (DialogInstance.ShowDialog()==DialogResult.OK)
				{
					ParentEngine.V[i]=DialogInstance.VE;
				}

			}
			// Runs even with no selection. UpdateSingleLine ignores i = -1, so nothing happens
			// then.
			UpdateSingleLine( i );
		}

		/// <summary>
		/// Fills slot VarCount with defaults before incrementing the count: device 0, default
		/// address -1, Type 0, no index variable and empty query. At 1000 variables nothing is
		/// added, but the list is still rebuilt.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{

			if (ParentEngine.VarCount<1000)
			{
				ParentEngine.V[ParentEngine.VarCount].Name="New Variable";
				ParentEngine.V[ParentEngine.VarCount].DeviceType=0;
				ParentEngine.V[ParentEngine.VarCount].StringValue="";
				ParentEngine.V[ParentEngine.VarCount].DeviceAddress=-1;
				ParentEngine.V[ParentEngine.VarCount].Type=0;
				ParentEngine.V[ParentEngine.VarCount].Number=0;
				ParentEngine.V[ParentEngine.VarCount].IndexVar=-1;
				ParentEngine.V[ParentEngine.VarCount].IndexAmount=0;
				ParentEngine.V[ParentEngine.VarCount].Query="";
				ParentEngine.V[ParentEngine.VarCount].AlwaysQuery=0;
				ParentEngine.VarCount++;
			}

			WriteList();

			// Selects the last row, which is the new variable whenever one was added.
			listBox1.SelectedIndex=ParentEngine.VarCount-1;

		}

		/// <summary>
		/// Deletes the selected variable and renumbers every reference to variables above it.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			int i, j;
			int k;

			k=listBox1.SelectedIndex;

			if( k>=0 && k<ParentEngine.VarCount )
			{
				// References to the deleted variable become -1 (no index), and higher ones drop by
				// one to follow the shift. For example, deleting 3 turns IndexVar 3 into -1 and 5
				// into 4, and leaves 2 unchanged.
				for(i=0; i<ParentEngine.VarCount; i++)
				{
					if (ParentEngine.V[i].IndexVar==k) ParentEngine.V[i].IndexVar=-1;
					if (ParentEngine.V[i].IndexVar>k) ParentEngine.V[i].IndexVar--;
				}

				// Tool references to the deleted variable are set to 0 rather than -1, so they
				// then name variable 0. Higher references drop by one.
				for(i=0; i<ParentEngine.ToolCount; i++)
				{
					if(ParentEngine.Tool[i].VarRef!=null)
					{
						for(j=0; j<ParentEngine.Tool[i].VarRef.Length; j++)
						{
							if (ParentEngine.Tool[i].VarRef[j].VarNumber==k) ParentEngine.Tool[i].VarRef[j].VarNumber=0;
							else if (ParentEngine.Tool[i].VarRef[j].VarNumber>k) ParentEngine.Tool[i].VarRef[j].VarNumber--;
						}
					}
				}

				// Moves each later entry down one slot. The old last slot is left as it was but
				// falls outside the range once VarCount is decremented.
				for(j=k; j<ParentEngine.VarCount-1; j++)
				{
					ParentEngine.V[j]=ParentEngine.V[j+1];
				}

				ParentEngine.VarCount--;
			

				// The rebuild keeps the old selected index when it still fits, so the row that
				// moved into the deleted place becomes selected.
				WriteList();
			}


		}

		/// <summary>
		/// Replaces one row in place, so the other rows are not rebuilt. The index is checked
		/// against the list's row count.
		/// </summary>
		private void UpdateSingleLine(int i)
		{
			int Count;

			Count=listBox1.Items.Count;
			if (i>=0 && i<Count)
			{
				listBox1.Items.RemoveAt(i);
				listBox1.Items.Insert(i, VarToString(i) );
				listBox1.SelectedIndex=i;
			}

		}
		/// <summary>
		/// Builds the first list from ParentEngine when the dialog opens.
		/// </summary>
		private void DlgVariables_Load(object sender, System.EventArgs e)
		{
			WriteList();
		}
	}
}
