/*
 * Converts an LDD model (.lxf archive or .lxfml XML) into an LDraw text file using an XML mapping
 * file, behind a Windows Forms window. The constructor sets defaults, routes log4net output into
 * the log box, then overrides them from Settings.xml beside the executable and finally from the
 * first command-line argument. Convert, or F3, validates the three path boxes and runs DoConvert,
 * which reads the mappings, opens or extracts the LXFML stream, writes the output through the
 * version-matched LXFML parser, then closes the stream and may delete the extracted file. On
 * closing, the form writes its paths, versions, options and external-tool tabs back to
 * Settings.xml in the same shape the constructor reads.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Common;
using log4net;
using log4net.Appender;
using log4net.Config;

namespace LDD2LDraw
{
	public partial class LDD2LDrawForm : Form
	{
		/// <summary>
		/// Shared by every instance; once the constructor attaches the TextBoxAppender, messages
		/// logged here show up in textBoxLog.
		/// </summary>
		protected static readonly ILog log = LogManager.GetLogger(typeof(LDD2LDrawForm));
        /// <summary>
        /// The designer's default picture, kept so it can be restored when the input is not an .lxf
        /// or the archive holds no PNG.
        /// </summary>
        private readonly Image image;
		/// <summary>
		/// Opened by ReadInputFile and closed by CloseInputFile; MapStream reads the LXFML from it
		/// in between.
		/// </summary>
		private FileStream inputStream;
		/// <summary>
		/// Path of the LXFML extracted from an .lxf; set only on the .lxf branch of ReadInputFile.
		/// </summary>
		private string extractName;
        /// <summary>
        /// For a box holding "C:\m\car.ldr" these give "car", ".ldr", "C:\m\" and the full text;
        /// the directory is "" when the box is empty.
        /// </summary>
        public string OutputFileName { get { return Path.GetFileNameWithoutExtension(textBoxOutputFile.Text); } }
		public string OutputFileExtension { get { return Path.GetExtension(textBoxOutputFile.Text); } }
		public string OutputFileDirectory { get { return textBoxOutputFile.Text == "" ? "" : Path.GetDirectoryName(textBoxOutputFile.Text) + "\\"; } }
        public string OutputFile { get { return textBoxOutputFile.Text; } }
		/// <summary>
		/// Appended to the chosen base name whenever the output box is rebuilt; the radio handlers
		/// switch it between ".ldr" and ".mpd".
		/// </summary>
		private string outputFileExtention = ".ldr";
		/// <summary>
		/// Paths in these fields always end with a backslash, so a file name is joined by plain
		/// concatenation.
		/// </summary>
		private string inputFile = "";
		private string inputPath = "";
		private string outputFile = "";
		private string outputPath = "";
		private string mappingFile = "ldraw.xml";
		private string mappingPath = "";
		/// <summary>
		/// Both stay "0" until Settings.xml supplies a version; ldrawVersion is what the online
		/// update compares against.
		/// </summary>
		private string l2lVersion = "0";
		private string ldrawVersion = "0";

		public LDD2LDrawForm(string[] args)
		{
			InitializeComponent();

            // Configures log4net from the application config; the loop then gives each appender
            // whose exact type is TextBoxAppender the log box to write into.
            XmlConfigurator.Configure();
            IAppender[] appenders = log.Logger.Repository.GetAppenders();
            foreach (IAppender appender in appenders)
            {
                if (appender.GetType() == typeof(TextBoxAppender))
                {
                    ((TextBoxAppender)appender).TextBox = textBoxLog;
                }
            }

			// Standardausgabe
			textBoxDigits.Text = "4";
			radioButtonLdr.Select();
			// The box shows the mapping file beside the exe until the settings are read and the box
			// is filled again.
			mappingPath = Path.GetDirectoryName(GetType().Assembly.CodeBase.Remove(0, 8)) + "\\";
			textBoxMappingFile.Text = mappingPath + mappingFile;
			inputPath = Path.GetDirectoryName(GetType().Assembly.CodeBase.Remove(0, 8)) + "\\";
			outputPath = Path.GetDirectoryName(GetType().Assembly.CodeBase.Remove(0, 8)) + "\\";
			image = pictureBox1.Image;

			// Settings
			try
			{
				// Any exception here, including a missing Settings.xml, is logged as warnings and
				// leaves the defaults set above; settings read before the failure stay applied.
				var d = new XmlDocument();
				d.Load(Path.GetDirectoryName(GetType().Assembly.CodeBase.Remove(0, 8)) + "\\Settings.xml");

				XmlElement doc = d.DocumentElement;
				if (doc != null)
				{
					// Only the first Settings element is read, and the type check skips comments
					// and whitespace nodes among its children.
					foreach (XmlNode node in doc.GetElementsByTagName("Settings")[0].ChildNodes)
					{
						if (node.GetType() == typeof(XmlElement))
						{
							var element = (XmlElement)node;
                                String attribute;
							switch (element.Name)
							{
								case "L2LVersion":
                                        attribute = element.GetAttribute("version");
									// Empty or missing attributes keep the current default instead
									// of overwriting it.
									if (attribute != "")
										l2lVersion = attribute;
									break;
								case "LDrawVersion":
                                        attribute = element.GetAttribute("version");
									if (attribute != "")
										ldrawVersion = attribute;
									break;
								case "InputPath":
                                        attribute = element.GetAttribute("name");
									if (attribute != "")
										inputPath = attribute;
									break;
								case "OutputPath":
                                        attribute = element.GetAttribute("name");
									if (attribute != "")
										outputPath = attribute;
									break;
								case "MappingPath":
                                        attribute = element.GetAttribute("name");
									if (attribute != "")
										mappingPath = attribute;
									break;
								case "MappingFile":
                                        attribute = element.GetAttribute("name");
									if (attribute != "")
										mappingFile = attribute;
									break;
								case "Digits":
                                        attribute = element.GetAttribute("value");
									if (attribute != "")
										textBoxDigits.Text = attribute;
									break;
								case "DeleteLXFML":
                                        attribute = element.GetAttribute("value");
									// This setting can only switch the checkbox off; any value but
									// "false" (in any case) keeps the designer's checked state.
									if (attribute.ToLower() == "false")
										deleteLxfmlCheckBox.Checked = false;
									break;
								default:
									log.Warn("Unknown Settings Tag: " + element.Name);
									break;
							}
						}
					}
				}
				// Each ExternalTool element becomes one tab, added in file order.
				foreach (XmlNode node in doc.GetElementsByTagName("ExternalTools")[0].ChildNodes)
				{
					if (node.GetType() == typeof(XmlElement))
					{
						var element = (XmlElement)node;
						switch (element.Name)
						{
							case "ExternalTool":
								String attribute = "<Please rename>";
								// The attribute collection is used rather than GetAttribute,
								// because GetAttribute returns "" for a missing name and could not
								// tell absent from empty.
								XmlAttribute xmlAttribute = element.Attributes["name"];
								if (xmlAttribute != null)
								{
									attribute = xmlAttribute.Value;
								}

								var tabpage = new L2LTabPage(attribute);
								tabpage.L2L = this;
								tabpage.TextBoxApplication.Text = element.GetAttribute("application");
								tabpage.TextBoxArguments.Text = element.GetAttribute("arguments");
								tabControl1.Controls.Add(tabpage);
								// The tab saved with selected="true" by the closing handler
								// becomes the selected tab again.
								if (element.GetAttribute("selected") == "true")
								{
									tabControl1.SelectedTab = tabpage;
								}
								break;
							default:
								log.Warn("Unknown Settings Tag: " + element.Name);
								break;
						}
					}
				}
				// The mapping box is rebuilt after both loops so it reflects MappingPath and
				// MappingFile read from the settings.
				textBoxMappingFile.Text = mappingPath + mappingFile;
			}
			catch (Exception e)
			{
				log.Warn(e.Message);
				log.Warn(e.StackTrace);
			}

			// Only the first argument is used; it sets input and output to the same folder and
			// base name, as picking a file in the dialog does.
			if (args.Length != 0)
			{
				inputFile = Path.GetFileName(args[0]);
				inputPath = Path.GetDirectoryName(args[0]) + "\\";
				outputFile = Path.GetFileNameWithoutExtension(args[0]);
				outputPath = Path.GetDirectoryName(args[0]) + "\\";
                textBoxInputFile.Text = inputPath + inputFile;
				textBoxOutputFile.Text = outputPath + outputFile + outputFileExtention;
				pictureBox1.Image = inputFile.EndsWith(".lxf") ? extractImage() : image;
				deleteLxfmlCheckBox.Enabled = inputFile.EndsWith(".lxf");
			}
		}

		/// <summary>
		/// Reads Version.xml from the update server, logs Info texts, and when an L2L or LDraw
		/// entry carries a version that the alphanumeric comparer ranks above ldrawVersion,
		/// downloads ldraw.xml into the working directory and stores the new version, which the
		/// closing handler then saves.
		/// </summary>
		private void XmlFileUpdate()
		{
            var comparer = new AlphanumComp();
            var client = new WebClient();
			try
			{
				var d = new XmlDocument();
				// A null resolver keeps the loader from fetching external DTDs or entities
				// referenced by the downloaded document.
				d.XmlResolver = null;
				const string UriString = "http://www.updates.example/download/";
				d.Load(client.OpenRead(UriString + "Version.xml"));

				XmlElement doc = d.DocumentElement;
				if (doc != null)
					foreach (XmlNode node in doc.ChildNodes)
					{
						if (node.GetType() == typeof(XmlElement))
						{
							var element = (XmlElement)node;
							switch (element.Name)
							{
								case "Info":
									log.Warn(element.InnerText);
									break;
								case "L2L":
								case "LDraw":
									// A positive Compare result means the server's version sorts
									// after the stored one; equal or older versions download
									// nothing.
									if (comparer.Compare(element.Attributes["version"].Value, ldrawVersion) > 0)
									{
										log.Warn("Downloading new ldraw.xml...");
										client.DownloadFile(UriString + "ldraw.xml", "ldraw.xml");
										ldrawVersion = element.Attributes["version"].Value;
										log.Warn("... done.");
									}
									break;
								default:
									log.Warn("Unknown Node (" + element.Name + ") in Version.xml!");
									break;
							}
						}
					}
			}
			catch (WebException e)
			{
				log.Warn("Update: " + e.Message);
			}
		}

		private void LDD2LDrawAddOn_Load(object sender, EventArgs e)
		{
		}

		private void buttonSelectInputFile_Click(object sender, EventArgs e)
		{
			// For "C:\m\car.lxf" this sets input "C:\m\car.lxf" and output "C:\m\car.ldr" with the
			// current extension; the preview and the delete option are enabled only for .lxf
			// inputs.
			openFileDialog1 = new OpenFileDialog();
			openFileDialog1.Filter = "Lego Digital Designer Zip (*.lxf)|*.lxf|Lego Digital Designer (*.lxfml)|*.lxfml";
			openFileDialog1.Multiselect = false;
			openFileDialog1.InitialDirectory = inputPath;
			if (DialogResult.OK == openFileDialog1.ShowDialog())
			{
				string fullName = openFileDialog1.FileName;
				inputFile = Path.GetFileName(fullName);
				inputPath = Path.GetDirectoryName(fullName) + "\\";
				outputFile = Path.GetFileNameWithoutExtension(fullName);
				outputPath = Path.GetDirectoryName(fullName) + "\\";
				textBoxInputFile.Text = inputPath + inputFile;
				textBoxOutputFile.Text = outputPath + outputFile + outputFileExtention;
				pictureBox1.Image = inputFile.EndsWith(".lxf") ? extractImage() : image;
				deleteLxfmlCheckBox.Enabled = inputFile.EndsWith(".lxf");
			}
		}

		/// <summary>
		/// Scans the .lxf archive entry by entry and returns the first PNG as the preview, copying
		/// it in 4096-byte chunks; with no PNG it returns the default image.
		/// </summary>
		private Image extractImage()
		{
			// Built from inputPath and inputFile, so it must run after both fields are set for the
			// newly chosen file.
			var zipFile = new ZipInputStream(new FileStream(inputPath + inputFile, FileMode.Open, FileAccess.Read));
			ZipEntry entry;
			while ((entry = zipFile.GetNextEntry()) != null)
			{
				if (!entry.IsFile)
				{
					continue;
				}

				if (entry.Name.ToLower().EndsWith(".png"))
				{
					var buffer = new byte[4096];
					MemoryStream ms = new MemoryStream();
					while (true)
					{
						int bytesRead = zipFile.Read(buffer, 0, buffer.Length);
						if (bytesRead > 0)
							ms.Write(buffer, 0, bytesRead);
						else break;
					}
					// The memory stream is rewound, so Image.FromStream reads it from the start.
					ms.Position = 0;
					// The archive is closed before returning; the image comes from the in-memory
					// copy.
					zipFile.Close();
					return Image.FromStream(ms);
				}
			}
			zipFile.Close();
			return image;
		}

		private void buttonSelectOutputFile_Click(object sender, EventArgs e)
		{
			saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.InitialDirectory = outputPath;
			// Whatever extension the user typed is replaced: "notes.txt" becomes "notes" plus the
			// current extension, e.g. "notes.ldr".
			if (DialogResult.OK == saveFileDialog1.ShowDialog())
			{
				string fullName = saveFileDialog1.FileName;
				outputFile = Path.GetFileNameWithoutExtension(fullName);
				outputPath = Path.GetDirectoryName(fullName) + "\\";
				textBoxOutputFile.Text = outputPath + outputFile + outputFileExtention;
			}
		}

		private void buttonSelectMappingFile_Click(object sender, EventArgs e)
		{
			openFileDialog1 = new OpenFileDialog();
			openFileDialog1.Filter = "Convert File (*.xml)|*.xml";
			openFileDialog1.Multiselect = false;
			openFileDialog1.InitialDirectory = mappingPath;
			// Only the dialog updates mappingFile and mappingPath; text typed into the box is used
			// for conversion but is not what Settings.xml stores.
			if (DialogResult.OK == openFileDialog1.ShowDialog())
			{
				string fullName = openFileDialog1.FileName;
				mappingFile = Path.GetFileName(fullName);
				mappingPath = Path.GetDirectoryName(fullName) + "\\";
				textBoxMappingFile.Text = mappingPath + mappingFile;
			}
		}

		private void buttonConvert_Click(object sender, EventArgs e)
		{
			try
			{
				// The log box is cleared first so it shows only this run's messages.
				textBoxLog.Text = "";

				// check input path
				if (textBoxInputFile.Text != "")
				{
					// check output path
					if (textBoxOutputFile.Text != "")
					{
						// check mapping path
						if (textBoxMappingFile.Text != "")
						{
							// continue
						}
						else
						{
							log.Error("No mapping file selected!");
							return;
						}
					}
					else
					{
						log.Error("No output file selected!");
						return;
					}
				}
				else
				{
					log.Error("No input file selected!");
					return;
				}

				// digits
				if (textBoxDigits.Text == "")
				{
					log.Warn("No precision defined - default is used (4).");
					textBoxDigits.Text = "4";
				}

				DoConvert();
			}
			catch (Exception ee)
			{
				log.Fatal("An FATAL Error occured: " + ee.Message);
				log.Fatal(ee.StackTrace);
			}
		}

		/// <summary>
		/// Mappings are read before the input is opened, so a bad mapping file fails before any
		/// stream exists; only once ReadInputFile succeeds does the finally guarantee
		/// CloseInputFile.
		/// </summary>
		private void DoConvert()
		{
			ReadMappings();
			ReadInputFile();
			try
			{
				MapStream();
			}
			finally
			{
				CloseInputFile();
			}
		}

		private void MapStream()
		{
			var d = new XmlDocument();
			d.XmlResolver = null;
			// The stream comes from ReadInputFile; a null resolver keeps the loader from resolving
			// external references.
			d.Load(inputStream);

			log.Info("Open " + textBoxOutputFile.Text + " for writing.");
			log.Info("Mapping parts...");

			XmlElement doc = d.DocumentElement;
			if (doc != null)
			{
				// A missing attribute gives "", which Convert.ToInt32 rejects with a
				// FormatException that buttonConvert_Click logs as fatal.
				int versionMajor = Convert.ToInt32(doc.GetAttribute("versionMajor"));
				int versionMinor = Convert.ToInt32(doc.GetAttribute("versionMinor"));
				log.Info("The input file is in version: " + versionMajor + "." + versionMinor);
				// The major version picks the parser: 4 uses LXFML4, 5 uses LXFML5, any other
				// value writes nothing and only logs an error.
				switch (versionMajor)
				{
					case 4:
						var l4 = new LXFML4.LxfmlNode(doc);
						// WriteAllText creates or overwrites the output file with the whole
						// generated text in one step.
						File.WriteAllText(textBoxOutputFile.Text, l4.GenerateLdr(mapping));
						break;
					case 5:
						var l5 = new LXFML5.LxfmlNode(doc);
						File.WriteAllText(textBoxOutputFile.Text, l5.GenerateLdr(mapping));
						break;
					default:
						log.ErrorFormat("An input file in version {0} is not supported yet! No mapping!",versionMajor);
						break;

				}
			}
		}

		private void CloseInputFile()
		{
			inputStream.Close();
			log.Info("Close " + extractName + ".");

			// delete the uncompressed lxfml if needed
			if (deleteLxfmlCheckBox.Enabled && deleteLxfmlCheckBox.Checked)
			{
				File.Delete(extractName);
				log.Info("Delete " + extractName + ".");
			}
		}

		/// <summary>
		/// For an .lxf, each .lxfml entry in the archive is written beside it by appending "ml"
		/// ("car.lxf" becomes "car.lxfml") and reopened for reading; any other extension throws.
		/// </summary>
		private void ReadInputFile()
		{
			// what is the input file?
			// this converter can read lxfml and lxf (only the bricks)
			if (textBoxInputFile.Text.ToLower().EndsWith(".lxf"))
			{
				// open lxf and search for lxfml
				log.Info("Open " + textBoxInputFile.Text + ".");

				var zipFile = new ZipInputStream(new FileStream(textBoxInputFile.Text, FileMode.Open, FileAccess.Read));
				ZipEntry entry;
				while ((entry = zipFile.GetNextEntry()) != null)
				{
					if (!entry.IsFile)
					{
						continue;
					}

					log.Debug("Found " + entry.Name);

					if (entry.Name.ToLower().EndsWith(".lxfml"))
					{
						// The extension test is case-insensitive but the name keeps the original
						// case, so "CAR.LXF" becomes "CAR.LXFml".
						extractName = textBoxInputFile.Text + "ml";
						log.Info("Extract " + entry.Name + " and rename it to " + extractName + ".");

						FileStream fileStream = new FileStream(extractName, FileMode.Create, FileAccess.Write);
						var buffer = new byte[4096];
						while (true)
						{
							int bytesRead = zipFile.Read(buffer, 0, buffer.Length);
							if (bytesRead > 0)
								fileStream.Write(buffer, 0, bytesRead);
							else break;
						}
						// The written copy is closed before being reopened read-only, so the
						// complete file is what MapStream reads.
						fileStream.Close();
						log.Info("Open " + extractName + ".");
						inputStream = new FileStream(extractName, FileMode.Open, FileAccess.Read);
					}
				}
				zipFile.Close();
			}
			else if (textBoxInputFile.Text.ToLower().EndsWith(".lxfml"))
			{
				log.Info("Open " + textBoxInputFile.Text + ".");
				inputStream = new FileStream(textBoxInputFile.Text, FileMode.Open, FileAccess.Read);
			}
			else
			{
				throw new IOException("Input file has wrong file extention: " + textBoxInputFile.Text);
			}
		}

		/// <summary>
		/// Rebuilt from scratch by each ReadMappings call and passed to GenerateLdr by MapStream.
		/// </summary>
		private LDrawXML mapping;
		/// <summary>
		/// Loads the mapping XML and fills the four tables from its top-level elements; elements of
		/// other names are logged at debug level and skipped.
		/// </summary>
		private void ReadMappings()
		{
			log.Info("Open " + textBoxMappingFile.Text + ".");
			var mappingDoc = new XmlDocument();
			mappingDoc.XmlResolver = null;
			// The reader is closed in the finally even when the XML fails to parse.
			var mappingReader = new FileStream(textBoxMappingFile.Text, FileMode.Open, FileAccess.Read);
			try
			{
				mappingDoc.Load(mappingReader);
			}
			finally
			{
				mappingReader.Close();
			}

			log.Info("Read mappings...");
			XmlElement mappings = mappingDoc.DocumentElement;
			mapping = new LDrawXML();

			if (mappings != null)
				foreach (XmlNode node in mappings.ChildNodes)
				{
					if (node.GetType() == typeof(XmlElement))
					{
						var element = (XmlElement)node;
						switch (element.Name)
						{
							case "Material":
								// When Add rejects a repeated lego key with ArgumentException, the
								// earlier entry stays and only a warning is logged; the other
								// three cases handle repeats the same way.
								try
								{
									mapping.materials.Add(element.GetAttribute("lego"), element.GetAttribute("ldraw"));
								}
								catch (ArgumentException)
								{
									log.Warn("Multible definitions for the Material "
										+ element.GetAttribute("lego")
										+ ". The first [" + mapping.materials[element.GetAttribute("lego")]
										+ "] not the current [" + element.GetAttribute("ldraw")
										+ "] will be used!");
								}
								break;
							case "Brick":
								try
								{
									mapping.bricks.Add(element.GetAttribute("lego"), element.GetAttribute("ldraw"));
								}
								catch (ArgumentException)
								{
									log.Warn("Multible definitions for the Brick "
										+ element.GetAttribute("lego")
										+ ". The first [" + mapping.bricks[element.GetAttribute("lego")]
										+ "] will be used!");
								}
								break;
							case "Transformation":
								// Translations are scaled by 25 and tx, ay and az have their signs
								// flipped; tx="0.4", ty="0.2" give -10 and 5, and ax="0", ay="1"
								// give 0 and -1.
								var transformation = new Transformation(
									-LDrawXML.ToDouble(element.GetAttribute("tx")) * 25,
									LDrawXML.ToDouble(element.GetAttribute("ty")) * 25,
									LDrawXML.ToDouble(element.GetAttribute("tz")) * 25,
									LDrawXML.ToDouble(element.GetAttribute("ax")),
									-LDrawXML.ToDouble(element.GetAttribute("ay")),
									-LDrawXML.ToDouble(element.GetAttribute("az")),
									LDrawXML.ToDouble(element.GetAttribute("angle")));
								try
								{
									// Transformations are keyed by the ldraw name, unlike
									// materials and bricks, which are keyed by the lego id.
									mapping.transformations.Add(element.GetAttribute("ldraw"), transformation);
								}
								catch (ArgumentException)
								{
									log.Warn("Multible definitions for the Transformation "
										+ element.GetAttribute("ldraw")
										+ ". The first will be used!");
								}
								break;
							case "Decoration":
								try
								{
									// Decorations are keyed by part and decoration id joined with
									// a dot, so lego "3001" with decorationID "12" gives
									// "3001.12".
									mapping.decorations.Add(element.GetAttribute("lego") + "."
										+ element.GetAttribute("decorationID"), element.GetAttribute("ldraw"));
								}
								catch (ArgumentException)
								{
									log.Warn("Multible definitions for the Decoration "
										+ element.GetAttribute("decorationID")
										+ " for the part " + element.GetAttribute("lego")
										+ ". The first will be used!");
								}
								break;
							default:
								log.Debug("Unparsed Node " + element.Name + " in " + mappingFile + ".");
								break;
						}
					}
				}
			log.Info("Close " + mappingFile + ".");
		}

		private void radioButtonLdr_CheckedChanged(object sender, EventArgs e)
		{
			outputFileExtention = ".ldr";
			// Until an output base name exists the box is left alone; otherwise it is rebuilt with
			// the new extension.
			if (outputFile != "")
			{
				textBoxOutputFile.Text = outputPath + outputFile + outputFileExtention;
			}
			checkBox2.Enabled = false;
		}

		private void radioButtonMpd_CheckedChanged(object sender, EventArgs e)
		{
			outputFileExtention = ".mpd";
			if (outputFile != "")
			{
				textBoxOutputFile.Text = outputPath + outputFile + outputFileExtention;
			}
			checkBox2.Enabled = true;
		}

		private void infoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var about = new About();
			about.ShowDialog();
		}

		/// <summary>
		/// Writes the same element and attribute names the constructor reads, overwriting
		/// Settings.xml beside the executable.
		/// </summary>
		private void LDD2LDrawAddOn_FormClosing(object sender, FormClosingEventArgs e)
		{
			var d = new XmlDocument();
			XmlNode root = d.CreateElement("LDD2LDrawAddOnConfigFile");
			d.AppendChild(root);

			// Settings
			XmlNode settingsNode = d.CreateElement("Settings");
			root.AppendChild(settingsNode);

			// L2LVersion
			XmlNode l2lVersionNode = d.CreateElement("L2LVersion");
			XmlAttribute l2lVersionAttribute = d.CreateAttribute("version");
			// Append returns the attribute, so setting its InnerText stores the value on the
			// attribute rather than on the element.
			l2lVersionNode.Attributes.Append(l2lVersionAttribute).InnerText = l2lVersion;
			settingsNode.AppendChild(l2lVersionNode);

			// LDrawVersion
			XmlNode ldrawVersionNode = d.CreateElement("LDrawVersion");
			XmlAttribute ldrawVersionAttribute = d.CreateAttribute("version");
			ldrawVersionNode.Attributes.Append(ldrawVersionAttribute).InnerText = ldrawVersion;
			settingsNode.AppendChild(ldrawVersionNode);

			// InputPath
			XmlNode inputPathNode = d.CreateElement("InputPath");
			XmlAttribute inputPathAttribute = d.CreateAttribute("name");
			inputPathNode.Attributes.Append(inputPathAttribute).InnerText = inputPath;
			settingsNode.AppendChild(inputPathNode);

			// OutputPath
			XmlNode outputPathNode = d.CreateElement("OutputPath");
			XmlAttribute outputPathAttribute = d.CreateAttribute("name");
			outputPathNode.Attributes.Append(outputPathAttribute).InnerText = outputPath;
			settingsNode.AppendChild(outputPathNode);

			// MappingPath
			XmlNode mappingPathNode = d.CreateElement("MappingPath");
			XmlAttribute mappingPathAttribute = d.CreateAttribute("name");
			mappingPathNode.Attributes.Append(mappingPathAttribute).InnerText = mappingPath;
			settingsNode.AppendChild(mappingPathNode);

			// MappingFile
			XmlNode mappingFileNode = d.CreateElement("MappingFile");
			XmlAttribute mappingFileAttribute = d.CreateAttribute("name");
			mappingFileNode.Attributes.Append(mappingFileAttribute).InnerText = mappingFile;
			settingsNode.AppendChild(mappingFileNode);

			// DeleteLXFML
			XmlNode deleteLxfmlNode = d.CreateElement("DeleteLXFML");
			XmlAttribute deleteLxfmlAttribute = d.CreateAttribute("value");
			// Written as lowercase "true" or "false" so the constructor's "false" test matches.
			deleteLxfmlNode.Attributes.Append(deleteLxfmlAttribute).InnerText = deleteLxfmlCheckBox.Checked.ToString().ToLower();
			settingsNode.AppendChild(deleteLxfmlNode);

			// Digits
			XmlNode digitsNode = d.CreateElement("Digits");
			XmlAttribute digitsAttribute = d.CreateAttribute("value");
			// The box text is stored as typed, with no check that it is a number.
			digitsNode.Attributes.Append(digitsAttribute).InnerText = textBoxDigits.Text;
			settingsNode.AppendChild(digitsNode);

			// External Tools
			XmlNode externalToolsNode = d.CreateElement("ExternalTools");
			root.AppendChild(externalToolsNode);

			#region External Tools
			// Every tab is cast to L2LTabPage, matching the tabs the constructor and the add
			// handler create.
			foreach (L2LTabPage tabpage in tabControl1.TabPages)
			{
				XmlNode externalToolNode = d.CreateElement("ExternalTool");
				XmlAttribute nameAttribute = d.CreateAttribute("name");
				XmlAttribute applicationAttribute = d.CreateAttribute("application");
				XmlAttribute argumentsAttribute = d.CreateAttribute("arguments");
				nameAttribute.InnerText = tabpage.Text;
				applicationAttribute.InnerText = tabpage.TextBoxApplication.Text;
				argumentsAttribute.InnerText = tabpage.TextBoxArguments.Text;
				externalToolNode.Attributes.Append(nameAttribute);
				externalToolNode.Attributes.Append(applicationAttribute);
				externalToolNode.Attributes.Append(argumentsAttribute);
				// Only the selected tab gets a selected attribute; the others have none.
				if (tabpage == tabControl1.SelectedTab)
				{
					XmlAttribute selectedAttribute = d.CreateAttribute("selected");
					selectedAttribute.InnerText = "true";
					externalToolNode.Attributes.Append(selectedAttribute);
				}

				externalToolsNode.AppendChild(externalToolNode);
			}
			#endregion

			d.Save(Path.GetDirectoryName(GetType().Assembly.CodeBase.Remove(0, 8)) + "\\Settings.xml");
		}

		private void LDD2LDrawAddOn_KeyDown(object sender, KeyEventArgs e)
		{
			log.Error(e.KeyCode);
			switch (e.KeyCode)
			{
				// The form sees keys before its controls because KeyPreview is set in the
				// designer, so F3 runs a conversion from any field.
				case Keys.F3:
					buttonConvert_Click(sender, null);
					break;
				default:
					break;
			}
		}

		private void toolStripMenuItem1_Click(object sender, EventArgs e)
		{
			var inputDialog = new InputDialog();
			if (DialogResult.OK == inputDialog.ShowDialog())
			{
				var tabpage = new L2LTabPage(inputDialog.Value);
				// New tabs start with the quoted "%outputFile%" text as their arguments.
				tabpage.TextBoxArguments.Text = "\"%outputFile%\"";
				// The page keeps a reference to this form, whose public output-file properties it
				// can read.
				tabpage.L2L = this;
				tabControl1.Controls.Add(tabpage);
				tabControl1.SelectedTab = tabpage;
			}
			inputDialog.Dispose();
		}

		private void toolStripMenuItem2_Click(object sender, EventArgs e)
		{
			tabControl1.Controls.Remove(tabControl1.SelectedTab);
		}

		private void toolStripMenuItem3_Click(object sender, EventArgs e)
		{
			// The dialog starts with the current tab name and changes it only on OK.
			var inputDialog = new InputDialog(tabControl1.SelectedTab.Text);
			if (DialogResult.OK == inputDialog.ShowDialog())
			{
				tabControl1.SelectedTab.Text = inputDialog.Value;
			}
			inputDialog.Dispose();
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void updateonlineToolStripMenuItem_Click(object sender, EventArgs e)
		{
			XmlFileUpdate();
		}
	}
}
