/*
 * Builds, in code alone, a fixed-size dialog whose caption and label come from the running
 * assembly's name and version, with one button that closes it.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LDD2LDraw
{
	/// <summary>
	/// Shows the program's name and version.
	/// </summary>
	public class About : Form
	{
		public About()
		{
			AssemblyName name = Assembly.GetExecutingAssembly().GetName();
			var labelName = new Label { Text = name.Name + " " + name.Version, Location = new Point(12, 12), AutoSize = true };
			var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(197, 40) };
			Controls.AddRange(new Control[] { labelName, buttonOk });
			AcceptButton = buttonOk;
			// The OK button is also the cancel button, so Enter and Escape both close the dialog
			// with an OK result.
			CancelButton = buttonOk;
			ClientSize = new Size(284, 75);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "About " + name.Name;
		}
	}
}
