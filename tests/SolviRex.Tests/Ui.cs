using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolviRex.Tests
{
	/// <summary>Reaches a form's own handlers and answers the dialogs they open, as a user would.</summary>
	static class Ui
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public static object Call(object o, string Method, params object[] Args)
		{
			// Finds one method by name in any scope. An overloaded name makes GetMethod throw.
			return o.GetType().GetMethod(Method, All).Invoke(o, Args);
		}

		public static T Get<T>(object o, string Field)
		{
			return (T)o.GetType().GetField(Field, All).GetValue(o);
		}

		/// <summary>The next time a form matching Match is shown, Act is done on it (from the dialog's own message loop).</summary>
		public static void WhenShown(Func<Form, bool> Match, Action<Form> Act)
		{
			// A Windows Forms timer ticks on the UI thread, and so it also ticks inside a modal
			// dialog's own loop.
			Timer T = new Timer();
			T.Interval = 50;
			T.Tick += (s, e) =>
			{
				foreach (Form F in Application.OpenForms)
					if (F.Visible && Match(F)) { T.Stop(); T.Dispose(); Act(F); return; }
			};
			T.Start();
		}

		public static void WhenShown<TForm>(Action<TForm> Act) where TForm : Form
		{
			WhenShown(F => F is TForm, F => Act((TForm)F));
		}

		/// <summary>Answers the next message box, giving back its text through the returned holder.</summary>
		public static string[] Answer(DialogResult R)
		{
			string[] Seen = new string[1];
			// Setting DialogResult closes the modal box, and Seen[0] is filled only then.
			WhenShown(F => F.GetType().Name == "MessageBoxForm", F => { Seen[0] = F.Text; F.DialogResult = R; });
			return Seen;
		}

		/// <summary>
		/// Setting DialogResult closes a modal form.
		/// </summary>
		public static void Ok(Form F) { F.DialogResult = DialogResult.OK; }

		public static string Temp(string Name) { return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "solvirex-" + Guid.NewGuid().ToString("N") + Name); }

		/// <summary>Saves the project as ServoEditor writes it (File > Save), giving the file's name.</summary>
		public static string Save(ServoEngine SE)
		{
			string F = Temp(".ss");
			using (ServoEditor Ed = new ServoEditor())
			{
				Ed.SE = SE;
				Call(Ed, "FileSaveXML", F, 0);
			}
			return F;
		}

		/// <summary>Types Path into the next file dialog titled Title and presses its Open/Save button, again on each
		/// tick until the dialog has gone (it may not take the first press while it is still filling its view).</summary>
		public static void ChooseFile(string Title, string Path)
		{
			System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));   // Mono's save dialog starts there
			Form Target = null;   // the one dialog this call answers
			Timer T = new Timer();
			T.Interval = 100;
			T.Tick += (s, e) =>
			{
				// The dialog is latched on first sight, so a later form with the same title is not
				// answered by this call.
				if (Target == null) Target = Application.OpenForms.Cast<Form>().FirstOrDefault(X => X.Visible && X.Text == Title);
				if (Target == null) return;
				// A press that took closes the dialog, and this stops the timer.
				if (Target.IsDisposed || !Target.Visible) { T.Stop(); T.Dispose(); return; }
				foreach (Control C in Target.Controls)
					if (C is ComboBox && ((ComboBox)C).DropDownStyle == ComboBoxStyle.DropDown) C.Text = Path;
				foreach (Control C in Target.Controls)
					if (C is Button && (C.Text == "Open" || C.Text == "Save")) ((Button)C).PerformClick();
			};
			T.Start();
		}
	}
}
