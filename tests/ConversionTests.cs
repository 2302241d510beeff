/*
 * Drives whole conversions through the form's controls and compares the written .ldr text and the
 * log with the expected results in Models. Each test writes its model and mapping into a fresh
 * folder, so no test sees another's output. ConvertFile opens the form with the model path as its
 * argument, points it at the mapping beside the model, and runs a caller-chosen trigger. The error
 * tests rely on a null result meaning that no .ldr file was written.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LDD2LDraw.Tests
{
	public class ConversionTests
	{
		/// <summary>Starts the form with the model as its argument, sets the mapping and runs convert.</summary>
		static string ConvertFile(string path, Action<LDD2LDrawForm> convert, out string log)
		{
			using (var form = Ui.Show(path))
			{
				// The mapping box is always set to the mapping.xml that Models.Write put beside
				// the model.
				Ui.Find<TextBox>(form, "textBoxMappingFile").Text = Path.Combine(Path.GetDirectoryName(path), "mapping.xml");
				convert(form);
				log = Ui.Log(form);
			}
			string ldr = Path.ChangeExtension(path, ".ldr");
			// The file is read only after the form is disposed, and a missing file gives null,
			// which the failing-input tests assert.
			return File.Exists(ldr) ? File.ReadAllText(ldr) : null;
		}

		[Fact]
		public void Version4ModelConvertsWithTheFirstOfDuplicateMappings()
		{
			string log;
			Assert.Equal(Models.Version4Ldr, ConvertFile(Models.Write("model.lxfml", Models.Version4), Ui.Convert, out log));
			// The log lines here match the three parts in Models: the unknown material 999 falls
			// back to colour 16, 3666 is dropped, and only the first of each duplicate mapping is
			// used.
			Assert.Contains("The Material 999 used by the Part 3003 is not known. Using Main Color 16!", log);
			Assert.Contains("There is no transformation defined for 3666.dat!", log);
			Assert.Contains("Multible definitions for the Material 21. The first [4] not the current [7] will be used!", log);
			Assert.Contains("Multible definitions for the Brick 3001. The first [3001.dat] will be used!", log);
			Assert.Contains("Multible definitions for the Transformation 3001.dat. The first will be used!", log);
			// The Cameras node of a version 4 file must be parsed rather than reported as
			// unparsed.
			Assert.DoesNotContain("Unparsed Node in Lxfml: Cameras", log);
			Assert.DoesNotContain("FATAL", log);
		}

		[Fact]
		public void Version5ModelConverts()
		{
			string log;
			Assert.Equal(Models.Version5Ldr, ConvertFile(Models.Write("model.lxfml", Models.Version5), Ui.Convert, out log));
			Assert.Contains("The Material 999 used by the Part 3003 is not known. Using Main Color 16!", log);
			Assert.Contains("There is no transformation defined for 3666.dat!", log);
			Assert.DoesNotContain("FATAL", log);
		}

		[Fact]
		public void TypedLxfmlConvertsWithoutDeletingAnything()
		{
			string path = Models.Write("model.lxfml", Models.Version4);
			string ldr = Path.ChangeExtension(path, ".ldr");
			// Without an argument the form starts with empty paths, so input and output are typed
			// into the boxes before converting.
			using (var form = Ui.Show())
			{
				Ui.Find<TextBox>(form, "textBoxInputFile").Text = path;
				Ui.Find<TextBox>(form, "textBoxOutputFile").Text = ldr;
				Ui.Find<TextBox>(form, "textBoxMappingFile").Text = Path.Combine(Path.GetDirectoryName(path), "mapping.xml");
				Ui.Convert(form);
				Assert.Equal(Models.Version4Ldr, File.ReadAllText(ldr));
				Assert.DoesNotContain("FATAL", Ui.Log(form));
			}
		}

		[Fact]
		public void F3ConvertsFromATextBox()
		{
			string log;
			// ProcessKeyMessage is protected on Control, so it is reached by reflection to feed a
			// key-down message straight to the input box.
			MethodInfo processKey = typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.NonPublic | BindingFlags.Instance);
			Action<LDD2LDrawForm> pressF3 = form =>
			{
				TextBox box = Ui.Find<TextBox>(form, "textBoxInputFile");
				// The key code goes in wParam, and lParam is left zero.
				Message m = Message.Create(box.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)Keys.F3, IntPtr.Zero);
				processKey.Invoke(box, new object[] { m });
			};
			Assert.Equal(Models.Version4Ldr, ConvertFile(Models.Write("model.lxfml", Models.Version4), pressF3, out log));
		}

		[Fact]
		public void LxfConvertsWithItsPreviewAndDeletesTheExtractedFileWhenChecked()
		{
			string path = Models.WriteLxf(Models.Png(3, 2), Models.Version5);
			// Appending "ml" to the .lxf path gives the .lxfml name of the model taken out of the
			// zip.
			string extracted = path + "ml";
			using (var form = Ui.Show(path))
			{
				// The 3-pixel-wide preview from the zip must already be shown when the form opens
				// with the path.
				Assert.Equal(3, Ui.Find<PictureBox>(form, "pictureBox1").Image.Width);
				Ui.Find<TextBox>(form, "textBoxMappingFile").Text = Path.Combine(Path.GetDirectoryName(path), "mapping.xml");
				Ui.Convert(form);
				Assert.Equal(Models.Version5Ldr, File.ReadAllText(Path.ChangeExtension(path, ".ldr")));
				// With checkBox1 checked, as it starts here, the extracted model is deleted after
				// converting.
				Assert.False(File.Exists(extracted));

				Ui.Find<CheckBox>(form, "checkBox1").Checked = false;
				Ui.Convert(form);
				// Once unchecked, the extracted file is kept and holds exactly the model text
				// stored in the zip.
				Assert.Equal(Models.Version5, File.ReadAllText(extracted));
				Assert.DoesNotContain("FATAL", Ui.Log(form));
			}
		}

		[Fact]
		public void OtherVersionsAreAnErrorAndWriteNothing()
		{
			string log;
			// Only the major version is changed, so any failure comes from the version check
			// alone.
			string model = Models.Version4.Replace("versionMajor=\"4\"", "versionMajor=\"3\"");
			Assert.Null(ConvertFile(Models.Write("model.lxfml", model), Ui.Convert, out log));
			Assert.Contains("ERROR An input file in version 3 is not supported yet! No mapping!", log);
		}

		[Fact]
		public void RepeatedPartRefIdInVersion4StopsTheConversion()
		{
			string log;
			// Renumbering part 1 to refID 0 gives two parts the same key, which ends the
			// conversion with a fatal log entry and no output file.
			string model = Models.Version4.Replace("refID=\"1\"", "refID=\"0\"");
			Assert.Null(ConvertFile(Models.Write("model.lxfml", model), Ui.Convert, out log));
			Assert.Contains("FATAL An FATAL Error occured: An item with the same key has already been added", log);
		}
	}
}
