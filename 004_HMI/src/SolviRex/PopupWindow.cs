/*
 * A fixed-size dialog that stays on top and hosts a single ServoForm. Its ToolPageSwitch handler
 * closes the window, so a switch of tool page dismisses the popup.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ServoShared;

namespace SolviRex {
    public class PopupWindow : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;

        public ServoForm SF;

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                  components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SF = new ServoForm();
            this.SuspendLayout();
            // 
            // SF
            // 
            this.SF.BackColor = System.Drawing.Color.White;
            this.SF.Location = new System.Drawing.Point(12, 12);
            this.SF.Name = "SF";
            this.SF.Size = new System.Drawing.Size(354, 273);
            this.SF.TabIndex = 0;
            // 
            // PopupWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 296);
            this.Controls.Add(this.SF);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PopupWindow";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion

        public PopupWindow() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Takes the event-handler signature so it can be subscribed to a tool-page switch event;
        /// both arguments are ignored.
        /// </summary>
        public void ToolPageSwitch(object sender, ToolPageSwitchArgs e) {
            Close();
        }

	}
}
