/*
 * Dialog that lists the editor's windows (pages) and lets the user add one, delete the current one
 * with all its tools, or switch pages by selecting a row. Pages are numbered from 1.
 * SE.GetPageIndex maps a page number to the index of its window tool in SE.Tool, and every tool up
 * to the next window belongs to that page. Each change calls PageSwitch and then rebuilds the
 * list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolviRex
{
	/// <summary>
	/// Summary description for DlgWindow.
	/// </summary>
	public class DlgWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owning editor. Its SE holds the tools, ToolCount and current Page.
		/// </summary>
		private ServoEditor P=null;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		public DlgWindow(ServoEditor Prnt)
		{
			P=Prnt;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Fills the list as soon as the dialog is built, so Prnt must not be null.
			UpdateControls();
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
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(8, 24);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(320, 160);
			this.listBox1.TabIndex = 0;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(8, 192);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(136, 24);
			this.buttonAdd.TabIndex = 1;

			this.buttonAdd.Text = "Add New Window";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(192, 192);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(136, 24);
			this.buttonDelete.TabIndex = 2;

			this.buttonDelete.Text = "Delete Selected Window";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(128, 232);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 24);
			this.button1.TabIndex = 3;

			this.button1.Text = "OK";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(320, 24);
			this.label1.TabIndex = 4;
			this.label1.Text = "Windows Defined: X";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DlgWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(336, 261);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.listBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DlgWindow";
			this.Text = "Window Manager";
			this.ResumeLayout(false);

		}
		#endregion

		private void UpdateControls()
		{
			int i;
			string W;
			int N;

			N=P.SE.GetMaxPages();

			label1.Text=String.Format("Windows Defined: {0:D}", N);

			listBox1.Items.Clear();			// Clear old list
			
			// Build the list
			for(i=0; i<N; i++)
			{
				W=String.Format("#{0:D3}:  {1:S}",i+1, P.SE.Tool[P.SE.GetPageIndex(i+1)].Text);
				listBox1.Items.Insert(i,W );
			}
			// Selects the current page's row. Changing the selection raises SelectedIndexChanged,
			// which switches to that page.
			listBox1.SelectedIndex=P.SE.Page-1;
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			int i;
			int W,N;
			W=P.SE.ToolCount;
			N=P.SE.GetMaxPages()+1;

			// The new window is appended at index ToolCount, so it becomes the last page, N.
			// Limits are 1000 tools and 100 pages.
			if (W<1000 && N<=100)
			{
				P.SE.Tool[W]=new ToolWindow(W);
				P.SE.Tool[W].X1=500;
				P.SE.Tool[W].Y1=300;
				P.SE.Tool[W].Text=String.Format("Window #{0:D}",N);
				P.SE.Page=N;
				P.SE.ToolCount++;							
				for(i=0; i<1000; i++)
				{
					ServoEditor.Selected[i]=0;
				}
				P.PageSwitch(P.SE.Page);

				UpdateControls();
			}

		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			int i, j;
			int N;
			N=P.SE.GetMaxPages();
			if (N==1)
			{
				MessageBox.Show("There must be at least one window.",
					"Unable to Delete Window",MessageBoxButtons.OK);
				return;
			}
			N=P.SE.GetPageIndex(P.SE.Page);
			if( N<0 || N>=P.SE.ToolCount )
			{
				return;
			}

			if ( MessageBox.Show("Are you sure that you want to delete this window and ALL of its contents?", 
				"DELETE WINDOW: " + P.SE.Tool[N].Text , MessageBoxButtons.YesNo)
				==DialogResult.Yes )
			{
				// This is the ID of the window to be deleted	
				i=N;
			
				// Now go find the next Window ID
				j=i+1;
				// Scans ahead to the next tool whose Type is at most Window. Tools i to j-1 are
				// the window and its contents. For example, a window at 4, tools at 5 and 6 and
				// the next window at 7 give j = 7.
				while( j<P.SE.ToolCount )
				{
					if (P.SE.Tool[j].Type<=(int)TypeEnum.Window)break;
					j++;
				}
			
				// Decrement the page number
				P.SE.Page--;
				// Shows the previous page after the delete, or page 1 when the first page was
				// deleted.
				if (P.SE.Page<1) P.SE.Page=1;

				// Call tool remover
				for(int k=i; k<j; k++)
				{
					// Removes at index i once for each tool in the range, for example three times
					// when i = 4 and j = 7.
					P.ToolRemove( i );
				}

				// Make the new page show
				P.PageSwitch(P.SE.Page);

				UpdateControls();
			}
		}

		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i = listBox1.SelectedIndex;
			// Rows are zero-based and pages one-based, so row 0 shows page 1.
			P.PageSwitch(i+1);
		}
	}
}
