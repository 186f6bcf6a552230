/*
 * A code view control: a list box above Run, Pause and Abort buttons and a thread-state label, all
 * laid out in InitializeComponent, with SetListBoxCode refilling the list from a block of text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolviRex
{
    public class UC_Code : UserControl
    {
        public Label lbThreadState;
        public ListBox listBox1;
        public Button bnRun;
        public Button bnPause;
        public Button bnAbort;
        private Container components = null;

        public UC_Code()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbThreadState = new Label();
            this.listBox1 = new ListBox();
            this.bnRun = new Button();
            this.bnPause = new Button();
            this.bnAbort = new Button();
            this.SuspendLayout();
            // 
            // lbThreadState
            // 
            this.lbThreadState.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lbThreadState.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbThreadState.Location = new Point(326, 240);
            this.lbThreadState.Name = "lbThreadState";
            this.lbThreadState.Size = new Size(193, 31);
            this.lbThreadState.TabIndex = 7;
            this.lbThreadState.Text = "Not Running";
            this.lbThreadState.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new Point(7, 9);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(512, 225);
            this.listBox1.TabIndex = 8;
            // 
            // bnRun
            // 
            this.bnRun.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.bnRun.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bnRun.Location = new Point(8, 240);
            this.bnRun.Name = "bnRun";
            this.bnRun.Size = new Size(101, 30);
            this.bnRun.TabIndex = 9;
            this.bnRun.Text = "Run";
            this.bnRun.UseVisualStyleBackColor = true;
            // 
            // bnPause
            // 
            this.bnPause.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.bnPause.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bnPause.Location = new Point(115, 240);
            this.bnPause.Name = "bnPause";
            this.bnPause.Size = new Size(101, 30);
            this.bnPause.TabIndex = 10;
            this.bnPause.Text = "Pause";
            this.bnPause.UseVisualStyleBackColor = true;
            // 
            // bnAbort
            // 
            this.bnAbort.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.bnAbort.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bnAbort.Location = new Point(222, 241);
            this.bnAbort.Name = "bnAbort";
            this.bnAbort.Size = new Size(101, 30);
            this.bnAbort.TabIndex = 11;
            this.bnAbort.Text = "Abort";
            this.bnAbort.UseVisualStyleBackColor = true;
            // 
            // UC_Code
            // 
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.bnAbort);
            this.Controls.Add(this.bnPause);
            this.Controls.Add(this.bnRun);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.lbThreadState);
            this.Name = "UC_Code";
            this.Size = new Size(525, 277);
            this.ResumeLayout(false);
        }

        public void SetListBoxCode(string Text)
        {
            int c;
            string[] StringArray;

            listBox1.Items.Clear();

            // Splits only on CRLF and keeps empty pieces: "a\r\nb\r\n" gives "a", "b" and an empty
            // last item, while a lone "\n" stays inside its line.
            StringArray = Text.Split(new String[]{"\r\n"}, System.StringSplitOptions.None);
            for (c = 0; c < StringArray.Length; c++)
                listBox1.Items.Insert(c, StringArray[c]);
        }
    }
}
