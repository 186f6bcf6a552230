/*
 * Catches certain key-down messages before the form handles them. For Return, Tab, Home, End, page
 * keys, arrows, Shift+arrows and Ctrl+C/V/X, the button raises its own KeyDown event and reports
 * the key as processed. Keys the form would use for focus movement or default-button handling
 * therefore reach the button's KeyDown listeners instead. The button never draws a focus
 * rectangle.
 */
using System.Windows.Forms;

namespace SolviRex
{
	//*****************************************************************************
	// Button that handles navigation and clipboard keys itself
	//*****************************************************************************
	internal class OwnerDrawTBPB : Button
	{
		/// <summary>
		/// Win32 key-down message codes (0x100 and 0x104); key-up and all other messages go
		/// straight to the base class.
		/// </summary>
		private const int WM_KEYDOWN = 256;
		private const int WM_SYSKEYDOWN = 260;

		//*****************************************************************
		public OwnerDrawTBPB()
		{
		}

		//*****************************************************************
		protected override bool ProcessCmdKey(ref Message m, Keys keyData)
		{
			bool Handled;
			KeyEventArgs e = new KeyEventArgs(keyData);
			Handled = false;

			if(m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
			{
				//Navigation keys
				if(keyData == Keys.Return || keyData == Keys.Tab || keyData == Keys.Home || keyData == Keys.End || keyData == Keys.PageUp || keyData == Keys.PageDown)
				{
					this.OnKeyDown(e);
					Handled = true;
				}
				//Arrow keys
				if(keyData == Keys.Right || keyData == Keys.Left || keyData == Keys.Up || keyData == Keys.Down)
				{
					this.OnKeyDown(e);
					Handled = true;
				}
				//Shifted arrow keys
				if(keyData == (Keys.Right | Keys.Shift) || keyData == (Keys.Left | Keys.Shift) || keyData == (Keys.Up | Keys.Shift) || keyData == (Keys.Down | Keys.Shift))
				{
					this.OnKeyDown(e);
					Handled = true;
				}
				//Copy, Paste, Cut
				if(keyData == (Keys.C | Keys.Control) || keyData == (Keys.V | Keys.Control) || keyData == (Keys.X | Keys.Control))
				{
					this.OnKeyDown(e);
					Handled = true;
				}
			}

			if(Handled)
			{
				return true;
			}
			return base.ProcessCmdKey(ref m, keyData);
		}

		//*****************************************************************
		protected override bool ShowFocusCues
		{
			get
			{
				return false;
			}
		}
	}
}
