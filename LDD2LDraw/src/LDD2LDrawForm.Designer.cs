namespace LDD2LDraw
{
	partial class LDD2LDrawForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LDD2LDrawForm));
            this.textBoxInputFile = new System.Windows.Forms.TextBox();
            this.buttonSelectInputFile = new System.Windows.Forms.Button();
            this.buttonSelectOutputFile = new System.Windows.Forms.Button();
            this.textBoxOutputFile = new System.Windows.Forms.TextBox();
            this.radioButtonLdr = new System.Windows.Forms.RadioButton();
            this.radioButtonMpd = new System.Windows.Forms.RadioButton();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.labelInputFile = new System.Windows.Forms.Label();
            this.labelOutputFile = new System.Windows.Forms.Label();
            this.labelMappingFile = new System.Windows.Forms.Label();
            this.textBoxMappingFile = new System.Windows.Forms.TextBox();
            this.buttonSelectMappingFile = new System.Windows.Forms.Button();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.textBoxDigits = new System.Windows.Forms.TextBox();
            this.labelDigits = new System.Windows.Forms.Label();
            this.checkBoxAxis = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.extrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deutschToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateonlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.externalApplicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addExternalApplicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxExternalApplication = new System.Windows.Forms.GroupBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.deleteLxfmlCheckBox = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.menuStrip1.SuspendLayout();
            this.groupBoxExternalApplication.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxInputFile
            // 
            this.textBoxInputFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInputFile.Location = new System.Drawing.Point(88, 30);
            this.textBoxInputFile.Name = "textBoxInputFile";
            this.textBoxInputFile.Size = new System.Drawing.Size(526, 20);
            this.textBoxInputFile.TabIndex = 0;
            // 
            // buttonSelectInputFile
            // 
            this.buttonSelectInputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectInputFile.Location = new System.Drawing.Point(620, 28);
            this.buttonSelectInputFile.Name = "buttonSelectInputFile";
            this.buttonSelectInputFile.Size = new System.Drawing.Size(26, 23);
            this.buttonSelectInputFile.TabIndex = 1;
            this.buttonSelectInputFile.Text = "...";
            this.buttonSelectInputFile.UseVisualStyleBackColor = true;
            this.buttonSelectInputFile.Click += new System.EventHandler(this.buttonSelectInputFile_Click);
            // 
            // buttonSelectOutputFile
            // 
            this.buttonSelectOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectOutputFile.Location = new System.Drawing.Point(620, 54);
            this.buttonSelectOutputFile.Name = "buttonSelectOutputFile";
            this.buttonSelectOutputFile.Size = new System.Drawing.Size(26, 23);
            this.buttonSelectOutputFile.TabIndex = 3;
            this.buttonSelectOutputFile.Text = "...";
            this.buttonSelectOutputFile.UseVisualStyleBackColor = true;
            this.buttonSelectOutputFile.Click += new System.EventHandler(this.buttonSelectOutputFile_Click);
            // 
            // textBoxOutputFile
            // 
            this.textBoxOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOutputFile.Location = new System.Drawing.Point(88, 56);
            this.textBoxOutputFile.Name = "textBoxOutputFile";
            this.textBoxOutputFile.Size = new System.Drawing.Size(526, 20);
            this.textBoxOutputFile.TabIndex = 2;
            // 
            // radioButtonLdr
            // 
            this.radioButtonLdr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonLdr.AutoSize = true;
            this.radioButtonLdr.Location = new System.Drawing.Point(88, 141);
            this.radioButtonLdr.Name = "radioButtonLdr";
            this.radioButtonLdr.Size = new System.Drawing.Size(36, 17);
            this.radioButtonLdr.TabIndex = 4;
            this.radioButtonLdr.TabStop = true;
            this.radioButtonLdr.Text = "ldr";
            this.radioButtonLdr.UseVisualStyleBackColor = true;
            this.radioButtonLdr.Visible = false;
            this.radioButtonLdr.CheckedChanged += new System.EventHandler(this.radioButtonLdr_CheckedChanged);
            // 
            // radioButtonMpd
            // 
            this.radioButtonMpd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonMpd.AutoSize = true;
            this.radioButtonMpd.Location = new System.Drawing.Point(130, 141);
            this.radioButtonMpd.Name = "radioButtonMpd";
            this.radioButtonMpd.Size = new System.Drawing.Size(45, 17);
            this.radioButtonMpd.TabIndex = 5;
            this.radioButtonMpd.TabStop = true;
            this.radioButtonMpd.Text = "mpd";
            this.radioButtonMpd.UseVisualStyleBackColor = true;
            this.radioButtonMpd.Visible = false;
            this.radioButtonMpd.CheckedChanged += new System.EventHandler(this.radioButtonMpd_CheckedChanged);
            // 
            // buttonConvert
            // 
            this.buttonConvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConvert.Location = new System.Drawing.Point(518, 135);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new System.Drawing.Size(128, 23);
            this.buttonConvert.TabIndex = 6;
            this.buttonConvert.Text = "Convert";
            this.buttonConvert.UseVisualStyleBackColor = true;
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // labelInputFile
            // 
            this.labelInputFile.AutoSize = true;
            this.labelInputFile.Location = new System.Drawing.Point(29, 33);
            this.labelInputFile.Name = "labelInputFile";
            this.labelInputFile.Size = new System.Drawing.Size(53, 13);
            this.labelInputFile.TabIndex = 7;
            this.labelInputFile.Text = "Input File:";
            this.labelInputFile.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelOutputFile
            // 
            this.labelOutputFile.AutoSize = true;
            this.labelOutputFile.Location = new System.Drawing.Point(21, 59);
            this.labelOutputFile.Name = "labelOutputFile";
            this.labelOutputFile.Size = new System.Drawing.Size(61, 13);
            this.labelOutputFile.TabIndex = 8;
            this.labelOutputFile.Text = "Output File:";
            this.labelOutputFile.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelMappingFile
            // 
            this.labelMappingFile.AutoSize = true;
            this.labelMappingFile.Location = new System.Drawing.Point(12, 85);
            this.labelMappingFile.Name = "labelMappingFile";
            this.labelMappingFile.Size = new System.Drawing.Size(70, 13);
            this.labelMappingFile.TabIndex = 9;
            this.labelMappingFile.Text = "Mapping File:";
            // 
            // textBoxMappingFile
            // 
            this.textBoxMappingFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMappingFile.Location = new System.Drawing.Point(88, 82);
            this.textBoxMappingFile.Name = "textBoxMappingFile";
            this.textBoxMappingFile.Size = new System.Drawing.Size(526, 20);
            this.textBoxMappingFile.TabIndex = 10;
            // 
            // buttonSelectMappingFile
            // 
            this.buttonSelectMappingFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectMappingFile.Location = new System.Drawing.Point(620, 80);
            this.buttonSelectMappingFile.Name = "buttonSelectMappingFile";
            this.buttonSelectMappingFile.Size = new System.Drawing.Size(26, 23);
            this.buttonSelectMappingFile.TabIndex = 11;
            this.buttonSelectMappingFile.Text = "...";
            this.buttonSelectMappingFile.UseVisualStyleBackColor = true;
            this.buttonSelectMappingFile.Click += new System.EventHandler(this.buttonSelectMappingFile_Click);
            // 
            // textBoxLog
            // 
            this.textBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLog.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.textBoxLog.Location = new System.Drawing.Point(15, 164);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLog.Size = new System.Drawing.Size(765, 269);
            this.textBoxLog.TabIndex = 12;
            this.textBoxLog.WordWrap = false;
            // 
            // textBoxDigits
            // 
            this.textBoxDigits.Location = new System.Drawing.Point(88, 108);
            this.textBoxDigits.Name = "textBoxDigits";
            this.textBoxDigits.Size = new System.Drawing.Size(57, 20);
            this.textBoxDigits.TabIndex = 13;
            // 
            // labelDigits
            // 
            this.labelDigits.AutoSize = true;
            this.labelDigits.Location = new System.Drawing.Point(46, 111);
            this.labelDigits.Name = "labelDigits";
            this.labelDigits.Size = new System.Drawing.Size(36, 13);
            this.labelDigits.TabIndex = 14;
            this.labelDigits.Text = "Digits:";
            // 
            // checkBoxAxis
            // 
            this.checkBoxAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxAxis.AutoSize = true;
            this.checkBoxAxis.Location = new System.Drawing.Point(241, 142);
            this.checkBoxAxis.Name = "checkBoxAxis";
            this.checkBoxAxis.Size = new System.Drawing.Size(79, 17);
            this.checkBoxAxis.TabIndex = 16;
            this.checkBoxAxis.Text = "LDraw Axis";
            this.checkBoxAxis.UseVisualStyleBackColor = true;
            this.checkBoxAxis.Visible = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.extrasToolStripMenuItem,
            this.externalApplicationToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(792, 24);
            this.menuStrip1.TabIndex = 17;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // extrasToolStripMenuItem
            // 
            this.extrasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageToolStripMenuItem,
            this.updateonlineToolStripMenuItem});
            this.extrasToolStripMenuItem.Name = "extrasToolStripMenuItem";
            this.extrasToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.extrasToolStripMenuItem.Text = "Extras";
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deutschToolStripMenuItem,
            this.englishToolStripMenuItem});
            this.languageToolStripMenuItem.Enabled = false;
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.languageToolStripMenuItem.Text = "Language";
            // 
            // deutschToolStripMenuItem
            // 
            this.deutschToolStripMenuItem.Enabled = false;
            this.deutschToolStripMenuItem.Name = "deutschToolStripMenuItem";
            this.deutschToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.deutschToolStripMenuItem.Text = "Deutsch";
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Enabled = false;
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.englishToolStripMenuItem.Text = "English";
            // 
            // updateonlineToolStripMenuItem
            // 
            this.updateonlineToolStripMenuItem.Enabled = false;
            this.updateonlineToolStripMenuItem.Name = "updateonlineToolStripMenuItem";
            this.updateonlineToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.updateonlineToolStripMenuItem.Text = "Update (online)";
            this.updateonlineToolStripMenuItem.Click += new System.EventHandler(this.updateonlineToolStripMenuItem_Click);
            // 
            // externalApplicationToolStripMenuItem
            // 
            this.externalApplicationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addExternalApplicationToolStripMenuItem,
            this.removeTabToolStripMenuItem,
            this.renameTabToolStripMenuItem});
            this.externalApplicationToolStripMenuItem.Name = "externalApplicationToolStripMenuItem";
            this.externalApplicationToolStripMenuItem.Size = new System.Drawing.Size(114, 20);
            this.externalApplicationToolStripMenuItem.Text = "External Application";
            // 
            // addExternalApplicationToolStripMenuItem
            // 
            this.addExternalApplicationToolStripMenuItem.Name = "addExternalApplicationToolStripMenuItem";
            this.addExternalApplicationToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.addExternalApplicationToolStripMenuItem.Text = "Add Tab";
            this.addExternalApplicationToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // removeTabToolStripMenuItem
            // 
            this.removeTabToolStripMenuItem.Name = "removeTabToolStripMenuItem";
            this.removeTabToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.removeTabToolStripMenuItem.Text = "Remove Tab";
            this.removeTabToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // renameTabToolStripMenuItem
            // 
            this.renameTabToolStripMenuItem.Name = "renameTabToolStripMenuItem";
            this.renameTabToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.renameTabToolStripMenuItem.Text = "Rename Tab";
            this.renameTabToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.infoToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Enabled = false;
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(114, 22);
            this.helpToolStripMenuItem1.Text = "Help";
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.infoToolStripMenuItem.Text = "About";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // groupBoxExternalApplication
            // 
            this.groupBoxExternalApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxExternalApplication.ContextMenuStrip = this.contextMenuStrip1;
            this.groupBoxExternalApplication.Controls.Add(this.tabControl1);
            this.groupBoxExternalApplication.Location = new System.Drawing.Point(12, 439);
            this.groupBoxExternalApplication.Name = "groupBoxExternalApplication";
            this.groupBoxExternalApplication.Size = new System.Drawing.Size(768, 109);
            this.groupBoxExternalApplication.TabIndex = 22;
            this.groupBoxExternalApplication.TabStop = false;
            this.groupBoxExternalApplication.Text = "External Application";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(146, 70);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem1.Text = "New Tab";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem2.Text = "Remove Tab";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem3.Text = "Rename Tab";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.tabControl1.Location = new System.Drawing.Point(6, 19);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(756, 84);
            this.tabControl1.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 551);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(792, 22);
            this.statusStrip1.TabIndex = 23;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // deleteLxfmlCheckBox
            // 
            this.deleteLxfmlCheckBox.AutoSize = true;
            this.deleteLxfmlCheckBox.Checked = true;
            this.deleteLxfmlCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.deleteLxfmlCheckBox.Enabled = false;
            this.deleteLxfmlCheckBox.Location = new System.Drawing.Point(151, 110);
            this.deleteLxfmlCheckBox.Name = "checkBox1";
            this.deleteLxfmlCheckBox.Size = new System.Drawing.Size(94, 17);
            this.deleteLxfmlCheckBox.TabIndex = 24;
            this.deleteLxfmlCheckBox.Text = "Delete LXFML";
            this.deleteLxfmlCheckBox.UseVisualStyleBackColor = true;
            this.deleteLxfmlCheckBox.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(652, 30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 128);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(181, 141);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(54, 17);
            this.checkBox2.TabIndex = 26;
            this.checkBox2.Text = "LD4D";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Visible = false;
            // 
            // LDD2LDrawForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.labelDigits);
            this.Controls.Add(this.deleteLxfmlCheckBox);
            this.Controls.Add(this.textBoxDigits);
            this.Controls.Add(this.checkBoxAxis);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.textBoxMappingFile);
            this.Controls.Add(this.labelMappingFile);
            this.Controls.Add(this.labelOutputFile);
            this.Controls.Add(this.buttonSelectMappingFile);
            this.Controls.Add(this.labelInputFile);
            this.Controls.Add(this.textBoxOutputFile);
            this.Controls.Add(this.radioButtonLdr);
            this.Controls.Add(this.textBoxInputFile);
            this.Controls.Add(this.buttonSelectOutputFile);
            this.Controls.Add(this.radioButtonMpd);
            this.Controls.Add(this.groupBoxExternalApplication);
            this.Controls.Add(this.buttonSelectInputFile);
            this.Controls.Add(this.buttonConvert);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "LDD2LDrawForm";
            this.Text = "LDD2LDraw";
            this.Load += new System.EventHandler(this.LDD2LDrawAddOn_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LDD2LDrawAddOn_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LDD2LDrawAddOn_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBoxExternalApplication.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox textBoxInputFile;
		private System.Windows.Forms.Button buttonSelectInputFile;
		private System.Windows.Forms.Button buttonSelectOutputFile;
		private System.Windows.Forms.TextBox textBoxOutputFile;
		private System.Windows.Forms.RadioButton radioButtonLdr;
		private System.Windows.Forms.RadioButton radioButtonMpd;
		private System.Windows.Forms.Button buttonConvert;
		private System.Windows.Forms.Label labelInputFile;
		private System.Windows.Forms.Label labelOutputFile;
		private System.Windows.Forms.Label labelMappingFile;
		private System.Windows.Forms.TextBox textBoxMappingFile;
		private System.Windows.Forms.Button buttonSelectMappingFile;
		private System.Windows.Forms.TextBox textBoxLog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.TextBox textBoxDigits;
		private System.Windows.Forms.Label labelDigits;
		private System.Windows.Forms.CheckBox checkBoxAxis;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem extrasToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deutschToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
		private System.Windows.Forms.GroupBox groupBoxExternalApplication;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem externalApplicationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addExternalApplicationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem removeTabToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem renameTabToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.CheckBox deleteLxfmlCheckBox;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.ToolStripMenuItem updateonlineToolStripMenuItem;
	}
}
