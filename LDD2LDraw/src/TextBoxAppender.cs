using System.Windows.Forms;
using log4net.Appender;
using log4net.Core;

namespace LDD2LDraw
{
	/// <summary>
	/// log4net appender that writes each rendered event into a TextBox, once one is set.
	/// </summary>
	public class TextBoxAppender : AppenderSkeleton
	{
		public TextBox TextBox { get; set; }

		protected override bool RequiresLayout
		{
			get { return true; }
		}

		protected override void Append(LoggingEvent loggingEvent)
		{
			if (TextBox != null)
				TextBox.AppendText(RenderLoggingEvent(loggingEvent));
		}
	}
}
