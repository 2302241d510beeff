/*
 * Builds in code a fixed-size dialog with one text box, pre-filled from the constructor, and OK
 * and Cancel buttons whose DialogResult values close it when it is shown modally.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LDD2LDraw
{
	/// <summary>
	/// Asks for a name, e.g. the title of an external application tab.
	/// </summary>
	public class InputDialog : Form
	{
		private readonly TextBox textBoxValue;

		/// <summary>
		/// Reads the box's text live, so it keeps the user's edits even after Cancel; check
		/// DialogResult first.
		/// </summary>
		public string Value
		{
			get { return textBoxValue.Text; }
		}

		public InputDialog() : this("")
		{
		}

		public InputDialog(string value)
		{
			textBoxValue = new TextBox { Text = value, Location = new Point(12, 12), Size = new Size(260, 20) };
			var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(116, 40) };
			var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(197, 40) };
			Controls.AddRange(new Control[] { textBoxValue, buttonOk, buttonCancel });
			// Enter acts as OK and Escape as Cancel.
			AcceptButton = buttonOk;
			CancelButton = buttonCancel;
			ClientSize = new Size(284, 75);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Name";
		}
	}
}
