/*
 * Exercises the main window through its menus, buttons and modal dialogs: choosing files,
 * reporting empty fields, managing tool tabs that launch programs on the output, and keeping
 * settings across a restart. Dialogs are answered through Ui.Answer, which runs the answer while
 * the dialog blocks the click that opened it. Controls and menu entries are reached by name or by
 * position, so renaming a control or reordering menu items breaks these tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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

		/// <summary>Answers a file dialog with the path typed into its file name box.</summary>
		static Action<Form> Choose(string path)
		{
			return dialog =>
			{
				// The dialog's file name box is taken to be its only editable drop-down ComboBox
				// of exactly that type, which excludes subclasses and read-only lists.
				dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				((Button)dialog.AcceptButton).PerformClick();
			};
		}

		[Fact]
		public void FilesAreChosenWithTheDialogButtons()
		{
			string path = Models.WriteLxf(Models.Png(3, 2), Models.Version5);
			string dir = Path.GetDirectoryName(path);
			using (var form = Ui.Show())
			{
				// Choosing an .lxf input also fills the output box with the same name ending in
				// .ldr, loads the preview from the zip and enables checkBox1.
				Ui.Answer(Ui.Find<Button>(form, "buttonSelectInputFile").PerformClick, Choose(path));
				Assert.Equal(dir + "\\model.lxf", Ui.Find<TextBox>(form, "textBoxInputFile").Text);
				Assert.Equal(dir + "\\model.ldr", Ui.Find<TextBox>(form, "textBoxOutputFile").Text);
				Assert.Equal(3, Ui.Find<PictureBox>(form, "pictureBox1").Image.Width);
				Assert.True(Ui.Find<CheckBox>(form, "checkBox1").Enabled);

				Ui.Answer(Ui.Find<Button>(form, "buttonSelectOutputFile").PerformClick, Choose(Path.Combine(dir, "other.ldr")));
				Assert.Equal(dir + "\\other.ldr", Ui.Find<TextBox>(form, "textBoxOutputFile").Text);

				Ui.Answer(Ui.Find<Button>(form, "buttonSelectMappingFile").PerformClick, Choose(Path.Combine(dir, "mapping.xml")));
				Assert.Equal(dir + "\\mapping.xml", Ui.Find<TextBox>(form, "textBoxMappingFile").Text);
			}
		}

		[Fact]
		public void EmptyBoxesAreReportedInTheLog()
		{
			string dir = Ui.TempDir();
			string output = Path.Combine(dir, "model.ldr");
			using (var form = Ui.Show())
			{
				TextBox input = Ui.Find<TextBox>(form, "textBoxInputFile");
				TextBox outputBox = Ui.Find<TextBox>(form, "textBoxOutputFile");
				TextBox mapping = Ui.Find<TextBox>(form, "textBoxMappingFile");
				TextBox digits = Ui.Find<TextBox>(form, "textBoxDigits");

				// Each click reports only the first empty field in the order input, output,
				// mapping, so the boxes are filled one at a time.
				Ui.Convert(form);
				Assert.Contains("ERROR No input file selected!", Ui.Log(form));

				input.Text = Path.Combine(dir, "model.lxfml");
				Ui.Convert(form);
				Assert.Contains("ERROR No output file selected!", Ui.Log(form));

				outputBox.Text = output;
				// The mapping box is cleared explicitly so that the mapping check is reached with
				// no value in it.
				mapping.Text = "";
				Ui.Convert(form);
				Assert.Contains("ERROR No mapping file selected!", Ui.Log(form));

				mapping.Text = Path.Combine(dir, "mapping.xml");
				digits.Text = "";
				Ui.Convert(form);
				// An empty precision is only a warning: the box is refilled with 4 and the
				// conversion goes on.
				Assert.Contains("WARN  No precision defined - default is used (4).", Ui.Log(form));
				Assert.Equal("4", digits.Text);
			}
			// None of the four clicks wrote an output file.
			Assert.False(File.Exists(output));
		}

		[Fact]
		public void TabsAreAddedRenamedStartedAndRemovedFromTheMenus()
		{
			string dir = Ui.TempDir();
			string output = Path.Combine(dir, "model.ldr");
			// The output file only has to exist with some content, since the launched program
			// copies it.
			File.WriteAllText(output, "1 4 0 0 0 1 0 0 0 1 0 0 0 1 3001.dat\n");
			using (var form = Ui.Show())
			{
				Ui.Find<TextBox>(form, "textBoxOutputFile").Text = output;
				TabControl tabs = Ui.Find<TabControl>(form, "tabControl1");
				MenuStrip menu = Ui.Find<MenuStrip>(form, "menuStrip1");
				// The second top-level menu holds the tab commands: add at index 0, remove at 1
				// and rename at 2.
				ToolStripItem[] items = ((ToolStripMenuItem)menu.Items[1]).DropDownItems.Cast<ToolStripItem>().ToArray();

				Ui.Answer<InputDialog>(items[0].PerformClick, dialog =>
				{
					dialog.Controls.OfType<TextBox>().Single().Text = "Copy";
					((Button)dialog.AcceptButton).PerformClick();
				});
				var tab = (L2LTabPage)tabs.SelectedTab;
				Assert.Equal("Copy", tab.Text);
				// A new tab starts with its arguments set to the quoted %outputFile% placeholder.
				Assert.Equal("\"%outputFile%\"", tab.TextBoxArguments.Text);

				Ui.Answer<InputDialog>(items[2].PerformClick, dialog =>
				{
					// The rename dialog opens prefilled with the current tab title.
					Assert.Equal("Copy", dialog.Value);
					dialog.Controls.OfType<TextBox>().Single().Text = "Copy it";
					((Button)dialog.AcceptButton).PerformClick();
				});
				Assert.Equal("Copy it", tab.Text);

				tab.TextBoxApplication.Text = "/bin/cp";
				tab.TextBoxArguments.Text += " \"%outputFile%.copy\"";
				// The tab's only button starts the application with its arguments, with
				// %outputFile% taken from the output box.
				tab.Controls.OfType<Button>().Single().PerformClick();
				var watch = Stopwatch.StartNew();
				// The program runs on its own, so the test polls for up to 10 seconds until the
				// copy is at least as long as the source.
				while ((!File.Exists(output + ".copy") || new FileInfo(output + ".copy").Length < new FileInfo(output).Length) && watch.ElapsedMilliseconds < 10000)
					System.Threading.Thread.Sleep(50);
				Assert.Equal(File.ReadAllText(output), File.ReadAllText(output + ".copy"));

				tab.TextBoxApplication.Text = Path.Combine(dir, "missing");
				tab.Controls.OfType<Button>().Single().PerformClick();
				// A program that cannot be started is logged as an error rather than thrown.
				Assert.Contains("ERROR Can not start " + Path.Combine(dir, "missing"), Ui.Log(form));

				items[1].PerformClick();
				// Removing the only tab leaves the control with no tabs.
				Assert.Equal(0, tabs.TabCount);
			}
		}

		[Fact]
		public void SettingsAreSavedOnCloseAndRestored()
		{
			string previous = Directory.GetCurrentDirectory();
			// Settings.xml sits beside the application assembly, and its shipped text is kept so
			// that the finally block can put it back.
			string settings = Path.Combine(Path.GetDirectoryName(new Uri(typeof(LDD2LDrawForm).Assembly.CodeBase).LocalPath), "Settings.xml");
			string shipped = File.ReadAllText(settings);
			// With the working directory moved to the root, the test passes only if Settings.xml
			// is read and written regardless of the current directory.
			Directory.SetCurrentDirectory("/");
			try
			{
				using (var form = Ui.Show())
				{
					TabControl tabs = Ui.Find<TabControl>(form, "tabControl1");
					foreach (string name in new[] { "First", "Second" })
					{
						var tab = new L2LTabPage(name) { L2L = form };
						tab.TextBoxApplication.Text = "/bin/" + name;
						tab.TextBoxArguments.Text = "-x %outputFile%";
						tabs.Controls.Add(tab);
					}
					tabs.SelectedIndex = 0;
					Ui.Find<TextBox>(form, "textBoxDigits").Text = "3";
					Ui.Find<CheckBox>(form, "checkBox1").Checked = false;
					// Closing the form saves the tabs, the selected tab, the precision and the
					// checkbox; the second form must restore them all without a warning.
					form.Close();
				}
				using (var form = Ui.Show())
				{
					TabControl tabs = Ui.Find<TabControl>(form, "tabControl1");
					Assert.Equal(2, tabs.TabCount);
					var tab = (L2LTabPage)tabs.SelectedTab;
					Assert.Equal("First", tab.Text);
					Assert.Equal("/bin/First", tab.TextBoxApplication.Text);
					Assert.Equal("-x %outputFile%", tab.TextBoxArguments.Text);
					Assert.Equal("3", Ui.Find<TextBox>(form, "textBoxDigits").Text);
					Assert.False(Ui.Find<CheckBox>(form, "checkBox1").Checked);
					Assert.DoesNotContain("WARN", Ui.Log(form));
				}
			}
			finally
			{
				File.WriteAllText(settings, shipped);
				Directory.SetCurrentDirectory(previous);
			}
		}

		[Fact]
		public void AboutOpensFromTheHelpMenuAndCloses()
		{
			using (var form = Ui.Show())
			{
				MenuStrip menu = Ui.Find<MenuStrip>(form, "menuStrip1");
				About about = null;
				// The third top-level menu's second entry opens the About dialog.
				Ui.Answer<About>(((ToolStripMenuItem)menu.Items[2]).DropDownItems[1].PerformClick, dialog =>
				{
					about = dialog;
					((Button)dialog.AcceptButton).PerformClick();
				});
				// The dialog's only label shows the program name followed by the assembly version.
				Assert.Contains("LDD2LDraw " + typeof(LDD2LDrawForm).Assembly.GetName().Version, about.Controls.OfType<Label>().Single().Text);
				Assert.False(about.Visible);
			}
		}
	}
}
