using System.Windows.Forms;
using Xunit;

namespace LDD2LDraw.Tests
{
	public class FormTests
	{
		[Fact]
		public void MainWindowStartsWithItsPictureAndIcon()
		{
			using (var form = new LDD2LDrawForm(new string[0]))
			{
				Assert.NotNull(form.Icon);
				Assert.NotNull(Ui.Find<PictureBox>(form, "pictureBox1").Image);
			}
		}
	}
}
