/*
 * Builds the input files the conversion tests run on: a mapping, the same three-part model in
 * LXFML versions 4 and 5 with the .ldr text each must produce, a blank PNG preview, and an .lxf
 * zip. Every file goes into its own temporary folder, with mapping.xml beside the model, which is
 * where the tests point the form's mapping box.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace LDD2LDraw.Tests
{
	/// <summary>A small model of three parts in each format, and the mapping it is converted with.</summary>
	static class Models
	{
		/// <summary>
		/// Each rule appears twice with different targets, so a conversion shows whether the first
		/// definition is used, and 3666 deliberately has no transformation.
		/// </summary>
		public const string Mapping = @"<LDrawMapping>
  <Material lego=""21"" ldraw=""4"" />
  <Material lego=""21"" ldraw=""7"" />
  <Brick lego=""3001"" ldraw=""3001.dat"" />
  <Brick lego=""3001"" ldraw=""9999.dat"" />
  <Transformation ldraw=""3001.dat"" tx=""0.4"" ty=""0"" tz=""0"" ax=""1"" ay=""0"" az=""0"" angle=""0"" />
  <Transformation ldraw=""3001.dat"" tx=""9"" ty=""9"" tz=""9"" ax=""1"" ay=""0"" az=""0"" angle=""0"" />
  <Transformation ldraw=""3003.dat"" tx=""0"" ty=""0"" tz=""0"" ax=""1"" ay=""0"" az=""0"" angle=""0"" />
</LDrawMapping>";

		// Part 3001 in red, 3003 in an unknown material turned 90 degrees about y, 3666 without a transformation.
		public const string Version4 = @"<LXFML versionMajor=""4"" versionMinor=""0"">
  <Cameras><Camera refID=""0"" /></Cameras>
  <Scene cameraRefID=""0"">
    <Model>
      <Group refID=""0"" angle=""0"" ax=""0"" ay=""1"" az=""0"" tx=""0.8"" ty=""0"" tz=""0"">
        <Part refID=""0"" designID=""3001"" materialID=""21"" angle=""0"" ax=""0"" ay=""1"" az=""0"" tx=""0"" ty=""0.96"" tz=""0"" />
        <Part refID=""1"" designID=""3003"" materialID=""999"" angle=""90"" ax=""0"" ay=""1"" az=""0"" tx=""1.6"" ty=""0.32"" tz=""0.8"" />
        <Part refID=""2"" designID=""3666"" materialID=""21"" angle=""0"" ax=""0"" ay=""1"" az=""0"" tx=""0"" ty=""0"" tz=""0"" />
      </Group>
    </Model>
  </Scene>
</LXFML>";

		/// <summary>
		/// Only two lines are expected: 3666 is skipped for want of a transformation, and 3003's
		/// unknown material becomes colour 16.
		/// </summary>
		public const string Version4Ldr =
			"1 4 10 -24 0 1 0 0 0 1 0 0 0 1 3001.dat\n" +
			"1 16 60 -8 -20 0 0 -1 0 1 0 1 0 0 3003.dat\n";

		/// <summary>
		/// The first part lists two materials, and its colour 4 in the expected output comes from
		/// the mapping of 21.
		/// </summary>
		public const string Version5 = @"<LXFML versionMajor=""5"" versionMinor=""0"">
  <Bricks>
    <Brick refID=""0"" designID=""3001"">
      <Part refID=""0"" designID=""3001"" materials=""21,0"">
        <Bone refID=""0"" transformation=""0,0,-1,0,1,0,1,0,0,0.8,0.96,0"" />
      </Part>
    </Brick>
    <Brick refID=""1"" designID=""3003"">
      <Part refID=""1"" designID=""3003"" materials=""999"">
        <Bone refID=""1"" transformation=""1,0,0,0,1,0,0,0,1,1.6,0.32,0.8"" />
      </Part>
    </Brick>
    <Brick refID=""2"" designID=""3666"">
      <Part refID=""2"" designID=""3666"" materials=""21"">
        <Bone refID=""2"" transformation=""1,0,0,0,1,0,0,0,1,0,0,0"" />
      </Part>
    </Brick>
  </Bricks>
</LXFML>";

		/// <summary>
		/// Here 3001 carries the rotation while 3003 keeps the identity matrix, the reverse of the
		/// version 4 model.
		/// </summary>
		public const string Version5Ldr =
			"1 4 20 -24 -10 0 0 -1 0 1 0 1 0 0 3001.dat\n" +
			"1 16 40 -8 -20 1 0 0 0 1 0 0 0 1 3003.dat\n";

		/// <summary>Writes the mapping and the model into a new folder and returns the model's path.</summary>
		public static string Write(string name, string model)
		{
			// A fresh folder per call keeps repeated models from overwriting one another.
			string dir = Ui.TempDir();
			File.WriteAllText(Path.Combine(dir, "mapping.xml"), Mapping);
			string path = Path.Combine(dir, name);
			File.WriteAllText(path, model);
			return path;
		}

		public static byte[] Png(int width, int height)
		{
			// The bitmap is left blank, and only its size matters, since tests identify the
			// preview by its width.
			using (var bitmap = new System.Drawing.Bitmap(width, height))
			using (var stream = new MemoryStream())
			{
				bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
				return stream.ToArray();
			}
		}

		/// <summary>Writes an .lxf: a zip holding the preview png and the model.</summary>
		public static string WriteLxf(byte[] png, string model)
		{
			// Write is called with empty text only to create the folder and the mapping; the empty
			// model file is then replaced by the zip.
			string path = Write("model.lxf", "");
			using (var zip = new ZipOutputStream(File.Create(path)))
			{
				// Both entries share the base name IMAGE100, one as the preview and one as the
				// model.
				zip.PutNextEntry(new ZipEntry("IMAGE100.PNG"));
				zip.Write(png, 0, png.Length);
				zip.PutNextEntry(new ZipEntry("IMAGE100.LXFML"));
				byte[] bytes = System.Text.Encoding.UTF8.GetBytes(model);
				zip.Write(bytes, 0, bytes.Length);
			}
			return path;
		}
	}
}
