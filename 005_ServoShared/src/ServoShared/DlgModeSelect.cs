/*
 * A modal chooser that hands a mode code back to its caller. The caller sets KeyState before the
 * form is shown, and on load KeyState decides whether the four jog buttons can be pressed. Reset
 * Faults and Enable Motors stay available in every case. Pressing an action button stores its code
 * in NewMode and closes the form.
 */
namespace ServoShared
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class DlgModeSelect : Form
    {
        /// <summary>
        /// Set by the caller before the form loads. Only the value 3 enables the jog buttons; any
        /// other value leaves them disabled.
        /// </summary>
        public int KeyState;
        private Button bn123;
        private Button bn456;
        private Button bnRPY;
        private Button bnXYZ;
        private Button bnCancel;
        private Button bnEnable;
        private Button bnReset;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components;

        /// <summary>
        /// Read by the caller after the dialog closes. Cancel has no click handler, so NewMode
        /// stays -1 when it is pressed.
        /// </summary>
        public int NewMode = -1;

        public DlgModeSelect()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            bn123 = new Button();
            bn456 = new Button();
            bnRPY = new Button();
            bnXYZ = new Button();
            bnCancel = new Button();
            bnEnable = new Button();
            bnReset = new Button();
            SuspendLayout();
            bn123.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            bn123.Location = new Point(64, 120);
            bn123.Name = "bn123";
            bn123.Size = new Size(176, 40);
            bn123.TabIndex = 3;
            bn123.Text = "Jog 1, 2, 3";
            bn123.Click += bnJog_Click;
            bn456.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            bn456.Location = new Point(64, 176);
            bn456.Name = "bn456";
            bn456.Size = new Size(176, 40);
            bn456.TabIndex = 4;
            bn456.Text = "Jog 4, 5, 6";
            bn456.Click += bnJog_Click;
            bnRPY.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            bnRPY.Location = new Point(64, 288);
            bnRPY.Name = "bnRPY";
            bnRPY.Size = new Size(176, 40);
            bnRPY.TabIndex = 6;
            bnRPY.Text = "Jog R, P, Y";
            bnRPY.Click += bnJog_Click;
            bnXYZ.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            bnXYZ.Location = new Point(64, 232);
            bnXYZ.Name = "bnXYZ";
            bnXYZ.Size = new Size(176, 40);
            bnXYZ.TabIndex = 5;
            bnXYZ.Text = "Jog X, Y, Z";
            bnXYZ.Click += bnJog_Click;
            bnCancel.DialogResult = DialogResult.Cancel;
            bnCancel.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            bnCancel.Location = new Point(88, 344);
            bnCancel.Name = "bnCancel";
            bnCancel.Size = new Size(126, 32);
            bnCancel.TabIndex = 7;
            bnCancel.Text = "Cancel";
            bnEnable.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            bnEnable.Location = new Point(64, 64);
            bnEnable.Name = "bnEnable";
            bnEnable.Size = new Size(176, 40);
            bnEnable.TabIndex = 2;
            bnEnable.Text = "Enable Motors";
            bnEnable.Click += bnJog_Click;
            bnReset.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            bnReset.Location = new Point(64, 8);
            bnReset.Name = "bnReset";
            bnReset.Size = new Size(176, 40);
            bnReset.TabIndex = 1;
            bnReset.Text = "Reset Faults";
            bnReset.Click += bnJog_Click;
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(292, 383);
            ControlBox = false;
            Controls.Add(bnEnable);
            Controls.Add(bnReset);
            Controls.Add(bnCancel);
            Controls.Add(bnRPY);
            Controls.Add(bnXYZ);
            Controls.Add(bn456);
            Controls.Add(bn123);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "DlgModeSelect";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Select Mode";
            Load += DlgModeSelect_Load;
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Shared by all six action buttons. The codes are Reset 1, Enable 2, jog 1-3 6, jog 4-6 7,
        /// X-Y-Z 9 and R-P-Y 10.
        /// </summary>
        private void bnJog_Click(object sender, EventArgs e)
        {
            if (sender == bnReset)
                NewMode = 1;
            if (sender == bnEnable)
                NewMode = 2;
            if (sender == bn123)
                NewMode = 6;
            if (sender == bn456)
                NewMode = 7;
            if (sender == bnXYZ)
                NewMode = 9;
            if (sender == bnRPY)
                NewMode = 10;

            Close();
        }

        private void DlgModeSelect_Load(object sender, EventArgs e)
        {
            // KeyState can only be assigned after the constructor returns, so checking it on Load
            // picks up the caller's value.
            if (KeyState == 3)
            {
                bn123.Enabled = true;
                bn456.Enabled = true;
                bnXYZ.Enabled = true;
                bnRPY.Enabled = true;
            }
            else
            {
                bn123.Enabled = false;
                bn456.Enabled = false;
                bnXYZ.Enabled = false;
                bnRPY.Enabled = false;
            }
        }
    }
}
