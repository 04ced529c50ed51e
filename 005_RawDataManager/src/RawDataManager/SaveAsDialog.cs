/*
 * Shows CSV save options: the source path split into directory, name and extension, a culture
 * picker, a list-separator choice and a checkbox kept in user-machine settings. SetFilePath must
 * run first; it resets the cancel flag and creates the ImportSettings object that OnLoad and Save
 * read and fill. Save writes the culture and separator into that object, clears the flag and
 * stores the checkbox, while the abort link only sets the flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Bramelor.Application.Settings;
using Bramelor.UI;
using Bramelor.UI.Editors;

namespace RawDataManager
{
	public sealed class SaveAsDialog : Bramelor.CustomDialog
	{
		#region Controls
		private CLinkLabel visitHomePageLink;
		private CLabel sourceFilePathLabel;
		private CButton okButton;
		private CLabel originalPathLabel;
		private CLabel originalFileLabel;
		private CLabel pathValueLabel;
		private CLabel fileValueLabel;
		private CLabel extensionValueLabel;
		private CSeparator separator2;
		private ComboEdit cultureInfo;
		private CGroupBox listSeparatorGroupBox;
		private ComboEdit customListSeparator;
		private CRadioButton systemListSeparatorButton;
		private CRadioButton commaListSeparatorButton;
		private CRadioButton semicolonListSeparatorButton;
		private CRadioButton spaceListSeparatorButton;
		private CRadioButton customListSeparatorButton;
		private CCheckBox alwatsOperateSaveCheckBox;
		private CLabel cultureInfoLabel;
		private CLabel listSeparatorLabel;
		#endregion

		#region Private Fields
		private IContainer components = null;
		/// <summary>
		/// Created anew by each SetFilePath call and dereferenced by LoadDialogSettings and
		/// SaveFileCultureInfo, so SetFilePath has to run before the dialog loads.
		/// </summary>
		private DataImporter.ImportSettings csvSave;
		/// <summary>
		/// True from SetFilePath until Save is clicked, so any close other than Save makes
		/// IsDefaultRequested return true.
		/// </summary>
		private bool cancel;
		#endregion

		#region Construtors
		public SaveAsDialog()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) { components.Dispose(); }
			base.Dispose(disposing);
		}
		#endregion

		#region Dialog Component Initialization
		/// <summary>
		/// The Save handler persists the checkbox under the key LoadDialogSettings initialises,
		/// after SaveFileCultureInfo returns true, which it always does.
		/// </summary>
		private void InitializeComponent()
		{
			this.visitHomePageLink = new Bramelor.UI.CLinkLabel();
			this.sourceFilePathLabel = new Bramelor.UI.CLabel();
			this.okButton = new Bramelor.UI.CButton();
			this.originalPathLabel = new Bramelor.UI.CLabel();
			this.originalFileLabel = new Bramelor.UI.CLabel();
			this.pathValueLabel = new Bramelor.UI.CLabel();
			this.fileValueLabel = new Bramelor.UI.CLabel();
			this.extensionValueLabel = new Bramelor.UI.CLabel();
			this.separator2 = new Bramelor.UI.CSeparator();
			this.cultureInfo = new Bramelor.UI.Editors.ComboEdit();
			this.listSeparatorGroupBox = new Bramelor.UI.CGroupBox();
			this.customListSeparator = new Bramelor.UI.Editors.ComboEdit();
			this.systemListSeparatorButton = new Bramelor.UI.CRadioButton();
			this.commaListSeparatorButton = new Bramelor.UI.CRadioButton();
			this.semicolonListSeparatorButton = new Bramelor.UI.CRadioButton();
			this.spaceListSeparatorButton = new Bramelor.UI.CRadioButton();
			this.customListSeparatorButton = new Bramelor.UI.CRadioButton();
			this.alwatsOperateSaveCheckBox = new Bramelor.UI.CCheckBox();
			this.cultureInfoLabel = new Bramelor.UI.CLabel();
			this.listSeparatorLabel = new Bramelor.UI.CLabel();
			this.panelGeneral.SuspendLayout();
			this.listSeparatorGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelGeneral
			// 
			this.panelGeneral.Controls.Add(this.separator2);
			this.panelGeneral.Controls.Add(this.cultureInfo);
			this.panelGeneral.Controls.Add(this.listSeparatorGroupBox);
			this.panelGeneral.Controls.Add(this.alwatsOperateSaveCheckBox);
			this.panelGeneral.Controls.Add(this.cultureInfoLabel);
			this.panelGeneral.Controls.Add(this.listSeparatorLabel);
			this.panelGeneral.Controls.Add(this.visitHomePageLink);
			this.panelGeneral.Controls.Add(this.okButton);
			this.panelGeneral.Controls.Add(this.originalFileLabel);
			this.panelGeneral.Controls.Add(this.originalPathLabel);
			this.panelGeneral.Controls.Add(this.extensionValueLabel);
			this.panelGeneral.Controls.Add(this.fileValueLabel);
			this.panelGeneral.Controls.Add(this.pathValueLabel);
			this.panelGeneral.Controls.Add(this.sourceFilePathLabel);
			this.panelGeneral.Size = new System.Drawing.Size(329, 350);
			// 
			// visitHomePageLink
			// 
			this.visitHomePageLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.visitHomePageLink.AutoSize = true;
			this.visitHomePageLink.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.visitHomePageLink.Location = new System.Drawing.Point(187, 328);
			this.visitHomePageLink.Name = "visitHomePageLink";
			this.visitHomePageLink.Size = new System.Drawing.Size(58, 17);
			this.visitHomePageLink.TabIndex = 14;
			this.visitHomePageLink.TabStop = true;
			this.visitHomePageLink.Text = "Abort Saving";
			this.visitHomePageLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.visitHomePageLink_LinkClicked);
			// 
			// sourceFilePathLabel
			// 
			this.sourceFilePathLabel.AutoSize = true;
			this.sourceFilePathLabel.Font = new System.Drawing.Font("Segoe UI", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.sourceFilePathLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.sourceFilePathLabel.Location = new System.Drawing.Point(3, 3);
			this.sourceFilePathLabel.Name = "label12";
			this.sourceFilePathLabel.Size = new System.Drawing.Size(42, 15);
			this.sourceFilePathLabel.TabIndex = 12;
			this.sourceFilePathLabel.Text = "Original";
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.okButton.Location = new System.Drawing.Point(251, 322);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 25);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "Save";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(delegate(object sender, EventArgs e)
			{
				if (SaveFileCultureInfo())
				{
					SettingCancelButton(false);
					ISettingsEntries appCS = this.ApplicationWindow.Infrastructure.Tree.ServiceProvider.GetService<ISettingsEntries>();
					(appCS[this.GetType().FullName])["Save CSV File As Dialog box always shows"].Value = alwatsOperateSaveCheckBox.Checked;
					this.HideDialog();
				}
			});

			// 
			// originalPathLabel
			// 
			this.originalPathLabel.AutoSize = true;
			this.originalPathLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.originalPathLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.originalPathLabel.Location = new System.Drawing.Point(3, 30);
			this.originalPathLabel.Name = "label3";
			this.originalPathLabel.Size = new System.Drawing.Size(62, 15);
			this.originalPathLabel.TabIndex = 12;
			this.originalPathLabel.Text = "- Path";
			// 
			// originalFileLabel
			// 
			this.originalFileLabel.AutoSize = true;
			this.originalFileLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.originalFileLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.originalFileLabel.Location = new System.Drawing.Point(3, 58);
			this.originalFileLabel.Name = "label6";
			this.originalFileLabel.Size = new System.Drawing.Size(52, 15);
			this.originalFileLabel.TabIndex = 12;
			this.originalFileLabel.Text = "- File";
			// 
			// pathValueLabel
			// 
			this.pathValueLabel.AutoEllipsis = true;
			this.pathValueLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.pathValueLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.pathValueLabel.Location = new System.Drawing.Point(89, 3);
			this.pathValueLabel.Name = "label9";
			this.pathValueLabel.Size = new System.Drawing.Size(237, 15);
			this.pathValueLabel.TabIndex = 12;
			this.pathValueLabel.Text = "-";
			// 
			// fileValueLabel
			// 
			this.fileValueLabel.AutoSize = true;
			this.fileValueLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.fileValueLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.fileValueLabel.Location = new System.Drawing.Point(89, 30);
			this.fileValueLabel.Name = "label8";
			this.fileValueLabel.Size = new System.Drawing.Size(16, 15);
			this.fileValueLabel.TabIndex = 12;
			this.fileValueLabel.Text = "-";
			// 
			// extensionValueLabel
			// 
			this.extensionValueLabel.AutoSize = true;
			this.extensionValueLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.extensionValueLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.extensionValueLabel.Location = new System.Drawing.Point(89, 58);
			this.extensionValueLabel.Name = "outExtension";
			this.extensionValueLabel.Size = new System.Drawing.Size(16, 15);
			this.extensionValueLabel.TabIndex = 12;
			this.extensionValueLabel.Text = "-";
			// 
			// separator2
			// 
			this.separator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.separator2.Location = new System.Drawing.Point(0, 113);
			this.separator2.Name = "separator2";
			this.separator2.Size = new System.Drawing.Size(329, 3);
			this.separator2.TabIndex = 20;
			this.separator2.Text = "separator2";
			// 
			// cultureInfo
			// 
			this.cultureInfo.BackColor = System.Drawing.SystemColors.Window;
			this.cultureInfo.BehaviorStyle = (((Bramelor.UI.Editors.ComboEditBehaviorStyle)(((Bramelor.UI.Editors.ComboEditBehaviorStyle.ShowImageForEditor | Bramelor.UI.Editors.ComboEditBehaviorStyle.AllowClear)
            | Bramelor.UI.Editors.ComboEditBehaviorStyle.ShowImageForDropDown))));
			this.cultureInfo.Location = new System.Drawing.Point(122, 156);
			this.cultureInfo.Name = "cultureInfo";
			this.cultureInfo.Size = new System.Drawing.Size(206, 19);
			this.cultureInfo.TabIndex = 15;
			// 
			// listSeparatorGroupBox
			// 
			this.listSeparatorGroupBox.Controls.Add(this.customListSeparator);
			this.listSeparatorGroupBox.Controls.Add(this.systemListSeparatorButton);
			this.listSeparatorGroupBox.Controls.Add(this.commaListSeparatorButton);
			this.listSeparatorGroupBox.Controls.Add(this.semicolonListSeparatorButton);
			this.listSeparatorGroupBox.Controls.Add(this.spaceListSeparatorButton);
			this.listSeparatorGroupBox.Controls.Add(this.customListSeparatorButton);
			this.listSeparatorGroupBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.listSeparatorGroupBox.Location = new System.Drawing.Point(3, 196);
			this.listSeparatorGroupBox.Name = "listSeparatorGroupBox";
			this.listSeparatorGroupBox.Padding = new System.Windows.Forms.Padding(8);
			this.listSeparatorGroupBox.Size = new System.Drawing.Size(326, 89);
			this.listSeparatorGroupBox.TabIndex = 19;
			this.listSeparatorGroupBox.TabStop = false;
			this.listSeparatorGroupBox.Text = "List Separator For CSV File";
			// 
			// customListSeparator
			// 
			this.customListSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.customListSeparator.BackColor = System.Drawing.SystemColors.Window;
			this.customListSeparator.Location = new System.Drawing.Point(70, 59);
			this.customListSeparator.Name = "customListSeparator";
			this.customListSeparator.Size = new System.Drawing.Size(58, 19);
			this.customListSeparator.TabIndex = 3;
			// 
			// systemListSeparatorButton
			// 
			this.systemListSeparatorButton.AutoSize = true;
			this.systemListSeparatorButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.systemListSeparatorButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.systemListSeparatorButton.Location = new System.Drawing.Point(249, 25);
			this.systemListSeparatorButton.Name = "systemListSeparatorButton";
			this.systemListSeparatorButton.Size = new System.Drawing.Size(60, 19);
			this.systemListSeparatorButton.TabIndex = 1;
			this.systemListSeparatorButton.Text = "System";
			this.systemListSeparatorButton.UseVisualStyleBackColor = true;
			// 
			// commaListSeparatorButton
			// 
			this.commaListSeparatorButton.AutoSize = true;
			this.commaListSeparatorButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.commaListSeparatorButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.commaListSeparatorButton.Location = new System.Drawing.Point(162, 25);
			this.commaListSeparatorButton.Name = "commaListSeparatorButton";
			this.commaListSeparatorButton.Size = new System.Drawing.Size(81, 19);
			this.commaListSeparatorButton.TabIndex = 1;
			this.commaListSeparatorButton.Text = "                ,";
			this.commaListSeparatorButton.UseVisualStyleBackColor = true;
			// 
			// semicolonListSeparatorButton
			// 
			this.semicolonListSeparatorButton.AutoSize = true;
			this.semicolonListSeparatorButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.semicolonListSeparatorButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.semicolonListSeparatorButton.Location = new System.Drawing.Point(61, 25);
			this.semicolonListSeparatorButton.Name = "semicolonListSeparatorButton";
			this.semicolonListSeparatorButton.Size = new System.Drawing.Size(95, 19);
			this.semicolonListSeparatorButton.TabIndex = 1;
			this.semicolonListSeparatorButton.Text = "                    ;";
			this.semicolonListSeparatorButton.UseVisualStyleBackColor = true;
			// 
			// spaceListSeparatorButton
			// 
			this.spaceListSeparatorButton.AutoSize = true;
			this.spaceListSeparatorButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.spaceListSeparatorButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.spaceListSeparatorButton.Location = new System.Drawing.Point(9, 25);
			this.spaceListSeparatorButton.Name = "spaceListSeparatorButton";
			this.spaceListSeparatorButton.Size = new System.Drawing.Size(46, 19);
			this.spaceListSeparatorButton.TabIndex = 1;
			this.spaceListSeparatorButton.Text = "         ";
			this.spaceListSeparatorButton.UseVisualStyleBackColor = true;
			// 
			// customListSeparatorButton
			// 
			this.customListSeparatorButton.AutoSize = true;
			this.customListSeparatorButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.customListSeparatorButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.customListSeparatorButton.Location = new System.Drawing.Point(9, 59);
			this.customListSeparatorButton.Name = "customListSeparatorButton";
			this.customListSeparatorButton.Size = new System.Drawing.Size(55, 19);
			this.customListSeparatorButton.TabIndex = 1;
			this.customListSeparatorButton.Text = "other:";
			this.customListSeparatorButton.UseVisualStyleBackColor = true;
			// 
			// alwatsOperateSaveCheckBox
			// 
			this.alwatsOperateSaveCheckBox.AutoSize = true;
			this.alwatsOperateSaveCheckBox.Checked = true;
			this.alwatsOperateSaveCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.alwatsOperateSaveCheckBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.alwatsOperateSaveCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.alwatsOperateSaveCheckBox.Location = new System.Drawing.Point(12, 122);
			this.alwatsOperateSaveCheckBox.Name = "alwatsOperateSaveCheckBox";
			this.alwatsOperateSaveCheckBox.Size = new System.Drawing.Size(198, 19);
			this.alwatsOperateSaveCheckBox.TabIndex = 18;
			this.alwatsOperateSaveCheckBox.Text = "Always Show This Dialog When Saving CSV";
			this.alwatsOperateSaveCheckBox.UseVisualStyleBackColor = true;
			// 
			// cultureInfoLabel
			// 
			this.cultureInfoLabel.AutoSize = true;
			this.cultureInfoLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cultureInfoLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.cultureInfoLabel.Location = new System.Drawing.Point(12, 160);
			this.cultureInfoLabel.Name = "label4";
			this.cultureInfoLabel.Size = new System.Drawing.Size(104, 15);
			this.cultureInfoLabel.TabIndex = 16;
			this.cultureInfoLabel.Text = "Region/Language";
			// 
			// listSeparatorLabel
			// 
			this.listSeparatorLabel.AutoSize = true;
			this.listSeparatorLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.listSeparatorLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.listSeparatorLabel.Location = new System.Drawing.Point(3, 91);
			this.listSeparatorLabel.Name = "Settings";
			this.listSeparatorLabel.Size = new System.Drawing.Size(50, 15);
			this.listSeparatorLabel.TabIndex = 17;
			this.listSeparatorLabel.Text = "Settings";
			// 
			// SaveAsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "SaveAsDialog";
			this.Size = new System.Drawing.Size(353, 395);
			this.panelGeneral.ResumeLayout(false);
			this.panelGeneral.PerformLayout();
			this.listSeparatorGroupBox.ResumeLayout(false);
			this.listSeparatorGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Example: "C:\data\run.csv" shows "C:\data", "run" and ".csv"; a path without an
		/// extension leaves the extension label empty.
		/// </summary>
		public void SetFilePath(string originalFilePath)
		{
			SettingCancelButton(true);
			Text = "Save As...";
			this.csvSave = new DataImporter.ImportSettings();

			this.pathValueLabel.Text = System.IO.Path.GetDirectoryName(originalFilePath);
			this.fileValueLabel.Text = System.IO.Path.GetFileNameWithoutExtension(originalFilePath);
			this.extensionValueLabel.Text = System.IO.Path.GetExtension(originalFilePath);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			LoadDialogSettings();
		}

		private void LoadDialogSettings()
		{

			// Overwritten by the stored setting at the end of this method.
			this.alwatsOperateSaveCheckBox.Checked = this.csvSave.GetUseHeaderRow();

			this.customListSeparator.Text = this.csvSave.GetListSeparator();

			var behaviorCultureInfo = new SearchSelectBehavior();
			behaviorCultureInfo.TextBoxImage = ImageResources.GetCultureIcon();
			behaviorCultureInfo.SourceList = CultureInfo.GetCultures(CultureTypes.SpecificCultures).Cast<object>().ToArray();
			behaviorCultureInfo.DisplayMember = "DisplayName";
			cultureInfo.Behavior = behaviorCultureInfo;
			// Attached before the initial assignment below so the current culture can preselect a
			// separator button; a cleared combo falls back to the current culture.
			cultureInfo.ValueChanged += new EventHandler(delegate(object sender, EventArgs e) {
				CultureInfo ci = cultureInfo.Value as CultureInfo;
				if (ci == null)
				{
					ci = CultureInfo.CurrentCulture;
				}

				// A tab checks spaceListSeparatorButton and a space checks
				// systemListSeparatorButton. SaveFileCultureInfo maps the tab back the same way;
				// systemListSeparatorButton saves the system culture's list separator.
				switch (ci.TextInfo.ListSeparator)
				{
					case "\t":
						this.spaceListSeparatorButton.Checked = true;
						break;
					case ";":
						this.semicolonListSeparatorButton.Checked = true;
						break;
					case ",":
						this.commaListSeparatorButton.Checked = true;
						break;
					case " ":
						this.systemListSeparatorButton.Checked = true;
						break;
					// A culture whose separator is, say, "|" checks the custom button and shows
					// "|" both as its label and in customListSeparator.
					default:
						this.customListSeparatorButton.Checked = true;
						// The separator goes into the button text and into customListSeparator.
						this.customListSeparatorButton.Text = ci.TextInfo.ListSeparator;
						this.customListSeparator.Value = ci.TextInfo.ListSeparator;
						break;
				}
			});
			cultureInfo.Value = CultureInfo.CurrentCulture;

			// The binding is added only if the initial culture landed on the custom button; from
			// then on customListSeparator's Value follows that button's text.
			if (this.customListSeparatorButton.Checked)
			{
				this.customListSeparator.DataBindings.Add("Value", this.customListSeparatorButton, "Text");
			}

			// InitSubsettings registers the key with default true, so the read below yields true
			// until Save first stores a value.
			ISettingsEntries appCS = this.ApplicationWindow.Infrastructure.Tree.ServiceProvider.GetService<ISettingsEntries>();
			(appCS[this.GetType().FullName]).InitSubsettings("Save CSV File As Dialog box always shows", SettingsScope.UserMachine, true);
			alwatsOperateSaveCheckBox.Checked = (appCS[this.GetType().FullName])["Save CSV File As Dialog box always shows"].GetValue<bool>();
		}

		public DataImporter.ImportSettings GetFormat()
		{
			return this.csvSave;
		}

		public bool IsRememberChecked()
		{
			return this.alwatsOperateSaveCheckBox.Checked;
		}

		public bool IsDefaultRequested()
		{
			return this.cancel;
		}

		private void SettingCancelButton(bool bl)
		{
			this.cancel = bl;
		}
		#endregion


		#region Private Methods
		private void visitHomePageLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SettingCancelButton(true);
			this.HideDialog();
		}

		private bool SaveFileCultureInfo()
		{

			CultureInfo ci = cultureInfo.Value as CultureInfo;
			if (ci == null)
			{
				ci = CultureInfo.CurrentCulture;
			}

			this.csvSave.SetCulture(ci);
			// The system button takes CultureInfo.CurrentCulture's separator, not that of the
			// culture picked in the combo.
			if (spaceListSeparatorButton.Checked) { this.csvSave.SetListSeparator("\t"); }
			else if (semicolonListSeparatorButton.Checked) { this.csvSave.SetListSeparator(";"); }
			else if (commaListSeparatorButton.Checked) { this.csvSave.SetListSeparator(","); }
			else if (systemListSeparatorButton.Checked) { this.csvSave.SetListSeparator(CultureInfo.CurrentCulture.TextInfo.ListSeparator); }
			else
			{
				this.csvSave.SetListSeparator(customListSeparator.Value as string);
			}
			return true;
		}
		#endregion
	}
}
