using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace LDD2LDraw
{
	/// <summary>
	/// A tab of the external application box: an application, its arguments and a button that
	/// starts it with the form's output file filled into the arguments.
	/// </summary>
	public class L2LTabPage : TabPage
	{
		protected static readonly ILog log = LogManager.GetLogger(typeof(L2LTabPage));
		public LDD2LDrawForm L2L { get; set; }
		public TextBox TextBoxApplication { get; private set; }
		public TextBox TextBoxArguments { get; private set; }

		public L2LTabPage(string text) : base(text)
		{
			// The size the page gets in the form's tab control, so the anchors keep this layout.
			Size = new Size(748, 58);
			var labelApplication = new Label { Text = "Application:", Location = new Point(6, 9), AutoSize = true };
			var labelArguments = new Label { Text = "Arguments:", Location = new Point(6, 35), AutoSize = true };
			TextBoxApplication = new TextBox { Location = new Point(76, 6), Size = new Size(580, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			TextBoxArguments = new TextBox { Location = new Point(76, 32), Size = new Size(580, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			var buttonStart = new Button { Text = "Start", Location = new Point(662, 4), Size = new Size(80, 50), Anchor = AnchorStyles.Top | AnchorStyles.Right };
			buttonStart.Click += buttonStart_Click;
			Controls.AddRange(new Control[] { labelApplication, TextBoxApplication, labelArguments, TextBoxArguments, buttonStart });
		}

		private void buttonStart_Click(object sender, EventArgs e)
		{
			string arguments = TextBoxArguments.Text
				.Replace("%outputFile%", L2L.OutputFile)
				.Replace("%outputFileName%", L2L.OutputFileName)
				.Replace("%outputFileExtension%", L2L.OutputFileExtension)
				.Replace("%outputFileDirectory%", L2L.OutputFileDirectory);
			try
			{
				log.Info("Start " + TextBoxApplication.Text + " " + arguments);
				Process.Start(TextBoxApplication.Text, arguments);
			}
			catch (Exception ee)
			{
				log.Error("Can not start " + TextBoxApplication.Text + ": " + ee.Message);
			}
		}
	}
}
