/*
 * Gives the tests one place to open the form, find its controls by name, read its log, press
 * Convert, answer modal dialogs and make temporary folders.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace LDD2LDraw.Tests
{
	static class Ui
	{
		public static LDD2LDrawForm Show(params string[] args)
		{
			var form = new LDD2LDrawForm(args);
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			// The search covers nested controls, and an unknown name fails on the empty result.
			return (T)parent.Controls.Find(name, true)[0];
		}

		public static string Log(Form form)
		{
			return Find<TextBox>(form, "textBoxLog").Text;
		}

		public static void Convert(Form form)
		{
			Find<Button>(form, "buttonConvert").PerformClick();
		}

		/// <summary>Runs open, and answers the modal dialog of type T it shows with answer.</summary>
		public static void Answer<T>(Action open, Action<T> answer) where T : Form
		{
			EventHandler idle = null;
			// Application.Idle also fires inside the dialog's modal loop, so the handler
			// unsubscribes itself and answers the first visible modal form of type T.
			idle = (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
					if (f is T && f.Visible && f.Modal)
					{
						Application.Idle -= idle;
						answer((T)f);
						return;
					}
			};
			Application.Idle += idle;
			open();
			// This second removal covers the case where no dialog opened.
			Application.Idle -= idle;
		}

		public static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "l2l-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}
	}
}
