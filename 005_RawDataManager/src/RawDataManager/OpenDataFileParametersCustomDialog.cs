/*
 * Shows a dialog that collects parameters for opening a data file: whether to use a header row,
 * the list separator and the culture, all written back into a DataImporter.ImportSettings. Callers
 * first pass the settings and file name through SetDataFile; OnLoad then fills the controls from
 * those settings and from a stored per-class settings entry. Choosing a culture picks the matching
 * separator radio button. Confirming writes the choices into the settings, saves the header-row
 * choice and hides the dialog, while the settings link hides it with showPrompt left true, which
 * callers read through GetShowPrompt.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.Application.Settings;

namespace RawDataManager
{
	public sealed class OpenDataFileParametersCustomDialog : Bramelor.CustomDialog
	{
		private Bramelor.UI.CButton buttonOk;
		private Bramelor.UI.CCheckBox checkBoxUseHeaderRow;
		private Bramelor.UI.CLabel labelDescription;
		private Bramelor.UI.CLinkLabel linkLabelSettings;
		private Bramelor.UI.CGroupBox groupBoxListSeparator;
		private Bramelor.UI.Editors.ComboEdit textBoxListSeparator;
		private Bramelor.UI.Editors.ComboEdit comboBoxCulture;
		private Bramelor.UI.CRadioButton radioButtonOther;
		private Bramelor.UI.CSeparator separator1;
		private Bramelor.UI.CRadioButton radioButtonSemicolon;
		private Bramelor.UI.CRadioButton radioButtonComma;
		private Bramelor.UI.CLabel labelCulture;
		private Bramelor.UI.CLabel labelFile;
		private Bramelor.UI.CRadioButton radioButtonCustom;
		private Bramelor.UI.CRadioButton radioButtonDot;

		private string filePath;
		/// <summary>
		/// Shared with the caller, which reads the chosen values from it after the dialog closes.
		/// </summary>
		private DataImporter.ImportSettings importSettings;
		private bool fileNotSpecified;
		/// <summary>
		/// Starts true and is cleared only by a successful confirm, so closing through the settings
		/// link leaves it true.
		/// </summary>
		private bool showPrompt = true;

		public OpenDataFileParametersCustomDialog()
		{
			InitializeComponent();
		}

		#region Designer

		// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonOk = new Bramelor.UI.CButton();
			this.labelDescription = new Bramelor.UI.CLabel();
			this.checkBoxUseHeaderRow = new Bramelor.UI.CCheckBox();
			this.groupBoxListSeparator = new Bramelor.UI.CGroupBox();
			this.textBoxListSeparator = new Bramelor.UI.Editors.ComboEdit();
			this.radioButtonCustom = new Bramelor.UI.CRadioButton();
			this.radioButtonDot = new Bramelor.UI.CRadioButton();
			this.radioButtonSemicolon = new Bramelor.UI.CRadioButton();
			this.radioButtonComma = new Bramelor.UI.CRadioButton();
			this.radioButtonOther = new Bramelor.UI.CRadioButton();
			this.comboBoxCulture = new Bramelor.UI.Editors.ComboEdit();
			this.linkLabelSettings = new Bramelor.UI.CLinkLabel();
			this.labelFile = new Bramelor.UI.CLabel();
			this.separator1 = new Bramelor.UI.CSeparator();
			this.labelCulture = new Bramelor.UI.CLabel();
			this.panelGeneral.SuspendLayout();
			this.groupBoxListSeparator.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelGeneral
			// 
			this.panelGeneral.Controls.Add(this.separator1);
			this.panelGeneral.Controls.Add(this.comboBoxCulture);
			this.panelGeneral.Controls.Add(this.linkLabelSettings);
			this.panelGeneral.Controls.Add(this.groupBoxListSeparator);
			this.panelGeneral.Controls.Add(this.checkBoxUseHeaderRow);
			this.panelGeneral.Controls.Add(this.labelCulture);
			this.panelGeneral.Controls.Add(this.labelFile);
			this.panelGeneral.Controls.Add(this.labelDescription);
			this.panelGeneral.Controls.Add(this.buttonOk);
			this.panelGeneral.Size = new System.Drawing.Size(331, 289);
			//
			// buttonOk
			//
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.buttonOk.Location = new System.Drawing.Point(253, 261);
			this.buttonOk.Name = "bmbtn";
			this.buttonOk.Size = new System.Drawing.Size(75, 25);
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Text = "Confirm";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			//
			// labelDescription
			//
			this.labelDescription.AutoSize = true;
			this.labelDescription.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.labelDescription.Location = new System.Drawing.Point(3, 3);
			this.labelDescription.Name = "bmcdescription";
			this.labelDescription.Size = new System.Drawing.Size(116, 15);
			this.labelDescription.TabIndex = 5;
			this.labelDescription.Text = "bmd20bmd20000";
			//
			// checkBoxUseHeaderRow
			//
			this.checkBoxUseHeaderRow.AutoSize = true;
			this.checkBoxUseHeaderRow.Checked = true;
			this.checkBoxUseHeaderRow.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUseHeaderRow.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.checkBoxUseHeaderRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.checkBoxUseHeaderRow.Location = new System.Drawing.Point(12, 63);
			this.checkBoxUseHeaderRow.Name = "bmcbshow";
			this.checkBoxUseHeaderRow.Size = new System.Drawing.Size(198, 19);
			this.checkBoxUseHeaderRow.TabIndex = 6;
			this.checkBoxUseHeaderRow.Text = "bmb208b209b20b200b20b208";
			this.checkBoxUseHeaderRow.UseVisualStyleBackColor = true;
			//
			// groupBoxListSeparator
			//
			this.groupBoxListSeparator.Controls.Add(this.textBoxListSeparator);
			this.groupBoxListSeparator.Controls.Add(this.radioButtonCustom);
			this.groupBoxListSeparator.Controls.Add(this.radioButtonDot);
			this.groupBoxListSeparator.Controls.Add(this.radioButtonSemicolon);
			this.groupBoxListSeparator.Controls.Add(this.radioButtonComma);
			this.groupBoxListSeparator.Controls.Add(this.radioButtonOther);
			this.groupBoxListSeparator.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.groupBoxListSeparator.Location = new System.Drawing.Point(3, 137);
			this.groupBoxListSeparator.Name = "bmcl";
			this.groupBoxListSeparator.Padding = new System.Windows.Forms.Padding(8);
			this.groupBoxListSeparator.Size = new System.Drawing.Size(326, 89);
			this.groupBoxListSeparator.TabIndex = 7;
			this.groupBoxListSeparator.TabStop = false;
			this.groupBoxListSeparator.Text = "adwqdawd";
			//
			// textBoxListSeparator
			//
			this.textBoxListSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxListSeparator.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxListSeparator.Location = new System.Drawing.Point(70, 59);
			this.textBoxListSeparator.Name = "bmel";
			this.textBoxListSeparator.Size = new System.Drawing.Size(58, 19);
			this.textBoxListSeparator.TabIndex = 3;
			//
			// radioButtonCustom
			//
			this.radioButtonCustom.AutoSize = true;
			this.radioButtonCustom.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.radioButtonCustom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.radioButtonCustom.Location = new System.Drawing.Point(249, 25);
			this.radioButtonCustom.Name = "bmdcus";
			this.radioButtonCustom.Size = new System.Drawing.Size(60, 19);
			this.radioButtonCustom.TabIndex = 1;
			this.radioButtonCustom.Text = "bm208b209";
			this.radioButtonCustom.UseVisualStyleBackColor = true;
			//
			// radioButtonDot
			//
			this.radioButtonDot.AutoSize = true;
			this.radioButtonDot.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.radioButtonDot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.radioButtonDot.Location = new System.Drawing.Point(162, 25);
			this.radioButtonDot.Name = "bmcdot";
			this.radioButtonDot.Size = new System.Drawing.Size(81, 19);
			this.radioButtonDot.TabIndex = 1;
			this.radioButtonDot.Text = "bm20bmc20bmd";
			this.radioButtonDot.UseVisualStyleBackColor = true;
			//
			// radioButtonSemicolon
			//
			this.radioButtonSemicolon.AutoSize = true;
			this.radioButtonSemicolon.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.radioButtonSemicolon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.radioButtonSemicolon.Location = new System.Drawing.Point(61, 25);
			this.radioButtonSemicolon.Name = "bmaa";
			this.radioButtonSemicolon.Size = new System.Drawing.Size(95, 19);
			this.radioButtonSemicolon.TabIndex = 1;
			this.radioButtonSemicolon.Text = "bm2budb203";
			this.radioButtonSemicolon.UseVisualStyleBackColor = true;
			//
			// radioButtonComma
			//
			this.radioButtonComma.AutoSize = true;
			this.radioButtonComma.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.radioButtonComma.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.radioButtonComma.Location = new System.Drawing.Point(9, 25);
			this.radioButtonComma.Name = "bmmc";
			this.radioButtonComma.Size = new System.Drawing.Size(46, 19);
			this.radioButtonComma.TabIndex = 1;
			this.radioButtonComma.Text = "bmd202";
			this.radioButtonComma.UseVisualStyleBackColor = true;
			//
			// radioButtonOther
			//
			this.radioButtonOther.AutoSize = true;
			this.radioButtonOther.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.radioButtonOther.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.radioButtonOther.Location = new System.Drawing.Point(9, 59);
			this.radioButtonOther.Name = "bmsd20bmc20d";
			this.radioButtonOther.Size = new System.Drawing.Size(55, 19);
			this.radioButtonOther.TabIndex = 1;
			this.radioButtonOther.Text = "bmb203d";
			this.radioButtonOther.UseVisualStyleBackColor = true;
			//
			// comboBoxCulture
			//
			this.comboBoxCulture.BackColor = System.Drawing.SystemColors.Window;
			this.comboBoxCulture.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.Lookup;
			this.comboBoxCulture.Location = new System.Drawing.Point(122, 97);
			this.comboBoxCulture.Name = "bmfc";
			this.comboBoxCulture.Size = new System.Drawing.Size(206, 19);
			this.comboBoxCulture.TabIndex = 2;
			//
			// linkLabelSettings
			//
			this.linkLabelSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.linkLabelSettings.AutoSize = true;
			this.linkLabelSettings.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.linkLabelSettings.Location = new System.Drawing.Point(189, 267);
			this.linkLabelSettings.Name = "bmgbsettings";
			this.linkLabelSettings.Size = new System.Drawing.Size(58, 17);
			this.linkLabelSettings.TabIndex = 8;
			this.linkLabelSettings.TabStop = true;
			this.linkLabelSettings.Text = "Settings";
			this.linkLabelSettings.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelSettings_LinkClicked);
			//
			// labelFile
			//
			this.labelFile.AutoSize = true;
			this.labelFile.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.labelFile.Location = new System.Drawing.Point(3, 32);
			this.labelFile.Name = "bmwdfileA";
			this.labelFile.Size = new System.Drawing.Size(50, 15);
			this.labelFile.TabIndex = 5;
			this.labelFile.Text = "bm2dfile";
			//
			// separator1
			//
			this.separator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.separator1.Location = new System.Drawing.Point(0, 54);
			this.separator1.Name = "cSeparator1";
			this.separator1.Size = new System.Drawing.Size(331, 3);
			this.separator1.TabIndex = 9;
			this.separator1.Text = "cSeparator1";
			//
			// labelCulture
			//
			this.labelCulture.AutoSize = true;
			this.labelCulture.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelCulture.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.labelCulture.Location = new System.Drawing.Point(12, 101);
			this.labelCulture.Name = "bm2adfe";
			this.labelCulture.Size = new System.Drawing.Size(104, 15);
			this.labelCulture.TabIndex = 5;
			this.labelCulture.Text = "bmdm25bme26bmd8fd8";
			//
			// OpenDataFileParametersCustomDialog
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "bmdee";
			this.Size = new System.Drawing.Size(355, 334);
			this.panelGeneral.ResumeLayout(false);
			this.panelGeneral.PerformLayout();
			this.groupBoxListSeparator.ResumeLayout(false);
			this.groupBoxListSeparator.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion


		/// <summary>
		/// Must be called before the dialog loads, because OnLoad reads fileNotSpecified and
		/// filePath and SetupDefaults dereferences importSettings. A null or empty file name means
		/// no file was given.
		/// </summary>
		public void SetDataFile(DataImporter.ImportSettings settings, string fileName)
		{
			Text = "Open file";
			importSettings = settings;
			fileNotSpecified = string.IsNullOrEmpty(fileName);
			filePath = fileName;
			if (!fileNotSpecified)
				buttonOk.Text = "bmd214d126d1";
			else
				buttonOk.Text = "Confirm";
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (fileNotSpecified)
			{
				labelDescription.Text = "Select file to load";
				ApplicationWindow.Infrastructure.Name = "Select file to load";
				SetupDefaults();
			}
			else
			{
				// FileInfo.Name drops the directory, so a path such as C:\data\a.csv shows as
				// a.csv.
				labelDescription.Text = string.Format("bmb2bmw2098bmggb2098bmg", new FileInfo(filePath).Name);
				ApplicationWindow.Infrastructure.Name = new FileInfo(filePath).Name;
				SetupDefaults();
			}
		}

		private void SetupDefaults()
		{
			// This value is overwritten further down by the stored settings entry, which takes
			// precedence.
			checkBoxUseHeaderRow.Checked = importSettings.GetUseHeaderRow();
			textBoxListSeparator.Text = importSettings.GetListSeparator();

			var behavior = new SearchSelectBehavior()
			{
				TextBoxImage = ImageResources.wd(),
				SourceList = CultureInfo.GetCultures(CultureTypes.SpecificCultures).Cast<object>().ToArray(),
				DisplayMember = "bmeh",
			};
			comboBoxCulture.Behavior = behavior;
			// The handler is attached before Value is assigned, so setting the current culture
			// also selects the radio button for that culture's list separator.
			comboBoxCulture.ValueChanged += comboBoxCulture_ValueChanged;
			comboBoxCulture.Value = CultureInfo.CurrentCulture;

			textBoxListSeparator.DataBindings.Add("bmeg", radioButtonOther, "bmf208bme");

			ISettingsEntries set = ApplicationWindow.Infrastructure.Tree.ServiceProvider.GetService<ISettingsEntries>();
			var entry = set[GetType().FullName];
			// The subsetting is initialised before it is read so that the indexer lookup below has
			// an entry to return.
			entry.InitSubsettings("bmg2116b2194", SettingsScope.Cookie, true);
			checkBoxUseHeaderRow.Checked = entry["bmg2116b2194"].GetValue<bool>();
		}

		public string GetFilePath()
		{
			return filePath;
		}

		public bool GetShowPrompt()
		{
			return showPrompt;
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			if (ApplySettings())
			{
				showPrompt = false;
				var set = ApplicationWindow.Infrastructure.Tree.ServiceProvider.GetService<ISettingsEntries>();
				// Saved under the same key that SetupDefaults reads, so the next opening restores
				// this choice.
				set[GetType().FullName]["bmg2116b2194"].Value = checkBoxUseHeaderRow.Checked;
				HideDialog();
			}
		}

		/// <summary>
		/// Always returns true, so a confirm always closes the dialog.
		/// </summary>
		private bool ApplySettings()
		{
			// A missing or non-culture selection falls back to the current culture.
			CultureInfo c = comboBoxCulture.Value as CultureInfo;
			if (c == null)
				c = CultureInfo.CurrentCulture;
			importSettings.SetCulture(c);

			if (radioButtonComma.Checked)
				importSettings.SetListSeparator(",");
			else if (radioButtonSemicolon.Checked)
				importSettings.SetListSeparator(";");
			else if (radioButtonDot.Checked)
				importSettings.SetListSeparator(".");
			else if (radioButtonCustom.Checked)
				importSettings.SetListSeparator(":");
			else
				importSettings.SetListSeparator(textBoxListSeparator.Value as string);
			importSettings.SetUseHeaderRow(checkBoxUseHeaderRow.Checked);
			return true;
		}

		private void linkLabelSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			showPrompt = true;
			HideDialog();
		}

		private void comboBoxCulture_ValueChanged(object sender, EventArgs e)
		{
			CultureInfo c = comboBoxCulture.Value as CultureInfo;
			if (c == null)
				c = CultureInfo.CurrentCulture;
			// For example, a culture whose separator is ";" checks the semicolon button, and any
			// separator not listed checks Other and puts that separator in its caption.
			switch (c.TextInfo.ListSeparator)
			{
				case ";":
					radioButtonSemicolon.Checked = true;
					break;
				case ",":
					radioButtonComma.Checked = true;
					break;
				case ".":
					radioButtonDot.Checked = true;
					break;
				case ":":
					radioButtonCustom.Checked = true;
					break;
				default:
					radioButtonOther.Checked = true;
					radioButtonOther.Text = c.TextInfo.ListSeparator;
					break;
			}
		}
	}
}
