using System.ComponentModel;
using System.Windows.Forms;

namespace SolviRex
{
	/// <summary>
	/// Summary description for PanelFrame.
	/// </summary>
	public class PanelFrame : System.Windows.Forms.Panel
	{
		///<summary>
		///Required designer variable.
		///</summary>
		private System.ComponentModel.Container components=null;

		public PanelFrame()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
	
		//******************************************************************************
		// Clean up any resources being used.
		protected override void Dispose( bool disposing ) {
			// Releases the designer container only when disposing is true, then lets the base
			// Panel free its own resources.
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
