using System;
using System.Drawing;
using System.Windows.Forms;

partial class TableComparisonDialog
{
    private System.ComponentModel.IContainer components = null;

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
        this.panelSetting = new System.Windows.Forms.Panel();
        this.checkBoxAllowAllDataMatch2 = new Bramelor.UI.CCheckBox();
        this.comboEditData2 = new Bramelor.UI.Editors.ComboEdit();
        this.comboEditData1 = new Bramelor.UI.Editors.ComboEdit();
        this.checkBoxAllowAllDataMatch = new Bramelor.UI.CCheckBox();
        this.comboEditAttrib2 = new Bramelor.UI.Editors.ComboEdit();
        this.comboEditAttrib1 = new Bramelor.UI.Editors.ComboEdit();
        this.radioButtonData1 = new Bramelor.UI.CRadioButton();
        this.labelAttrib1 = new Bramelor.UI.CLabel();
        this.labelData1 = new Bramelor.UI.CLabel();
        this.labelPairMode = new Bramelor.UI.CLabel();
        this.radioButtonBoth = new Bramelor.UI.CRadioButton();
        this.labelAttrib2 = new Bramelor.UI.CLabel();
        this.labelData2 = new Bramelor.UI.CLabel();
        this.panelCancelOperation = new System.Windows.Forms.Panel();
        this.linkLabelForm = new Bramelor.UI.CLinkLabel();
        this.buttonExecute = new Bramelor.UI.CButton();
        this.separator1 = new Bramelor.UI.CSeparator();
        this.panelHelp = new System.Windows.Forms.Panel();
        this.richTextBoxHelp = new System.Windows.Forms.RichTextBox();
        this.cancelOperationUserControl1 = new Bramelor.Application.CancelOperationUserControl();
        this.panelGeneral.SuspendLayout();
        this.panelSetting.SuspendLayout();
        this.panelCancelOperation.SuspendLayout();
        this.panelHelp.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelGeneral
        // 
        this.panelGeneral.Controls.Add(this.cancelOperationUserControl1);
        this.panelGeneral.Controls.Add(this.panelCancelOperation);
        this.panelGeneral.Controls.Add(this.panelHelp);
        this.panelGeneral.Controls.Add(this.panelSetting);
        this.panelGeneral.Size = new System.Drawing.Size(513, 380);
        // 
        // panelSetting
        // 
        this.panelSetting.Controls.Add(this.checkBoxAllowAllDataMatch2);
        this.panelSetting.Controls.Add(this.comboEditData2);
        this.panelSetting.Controls.Add(this.comboEditData1);
        this.panelSetting.Controls.Add(this.checkBoxAllowAllDataMatch);
        this.panelSetting.Controls.Add(this.comboEditAttrib2);
        this.panelSetting.Controls.Add(this.comboEditAttrib1);
        this.panelSetting.Controls.Add(this.radioButtonData1);
        this.panelSetting.Controls.Add(this.labelAttrib1);
        this.panelSetting.Controls.Add(this.labelData1);
        this.panelSetting.Controls.Add(this.labelPairMode);
        this.panelSetting.Controls.Add(this.radioButtonBoth);
        this.panelSetting.Controls.Add(this.labelAttrib2);
        this.panelSetting.Controls.Add(this.labelData2);
        this.panelSetting.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelSetting.Location = new System.Drawing.Point(0, 0);
        this.panelSetting.Name = "panelSetting";
        this.panelSetting.Size = new System.Drawing.Size(513, 173);
        this.panelSetting.TabIndex = 0;
        // 
        // checkBoxAllowAllDataMatch2
        // 
        this.checkBoxAllowAllDataMatch2.AutoSize = true;
        this.checkBoxAllowAllDataMatch2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.checkBoxAllowAllDataMatch2.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.checkBoxAllowAllDataMatch2.Location = new System.Drawing.Point(6, 144);
        this.checkBoxAllowAllDataMatch2.Name = "checkBoxAllowAllDataMatch2";
        this.checkBoxAllowAllDataMatch2.Size = new System.Drawing.Size(254, 19);
        this.checkBoxAllowAllDataMatch2.TabIndex = 17;
        this.checkBoxAllowAllDataMatch2.Text = "Allow all rows of the second data";
        this.checkBoxAllowAllDataMatch2.UseVisualStyleBackColor = true;
        this.checkBoxAllowAllDataMatch2.Enter += new System.EventHandler(this.Setting_Enter);
        // 
        // comboEditData2
        // 
        this.comboEditData2.BackColor = System.Drawing.SystemColors.Window;
        this.comboEditData2.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
        this.comboEditData2.Location = new System.Drawing.Point(130, 84);
        this.comboEditData2.Name = "comboEditData2";
        this.comboEditData2.RequiredField = true;
        this.comboEditData2.Size = new System.Drawing.Size(141, 19);
        this.comboEditData2.TabIndex = 14;
        this.comboEditData2.Enter += new System.EventHandler(this.Setting_Enter);
        // 
        // comboEditData1
        // 
        this.comboEditData1.BackColor = System.Drawing.SystemColors.Window;
        this.comboEditData1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
        this.comboEditData1.Location = new System.Drawing.Point(130, 59);
        this.comboEditData1.Name = "comboEditData1";
        this.comboEditData1.RequiredField = true;
        this.comboEditData1.Size = new System.Drawing.Size(141, 19);
        this.comboEditData1.TabIndex = 12;
        this.comboEditData1.Enter += new System.EventHandler(this.Setting_Enter);
        // 
        // checkBoxAllowAllDataMatch
        // 
        this.checkBoxAllowAllDataMatch.AutoSize = true;
        this.checkBoxAllowAllDataMatch.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.checkBoxAllowAllDataMatch.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.checkBoxAllowAllDataMatch.Location = new System.Drawing.Point(6, 119);
        this.checkBoxAllowAllDataMatch.Name = "checkBoxAllowAllDataMatch";
        this.checkBoxAllowAllDataMatch.Size = new System.Drawing.Size(123, 19);
        this.checkBoxAllowAllDataMatch.TabIndex = 16;
        this.checkBoxAllowAllDataMatch.Text = "Allow all rows";
        this.checkBoxAllowAllDataMatch.UseVisualStyleBackColor = true;
        this.checkBoxAllowAllDataMatch.Enter += new System.EventHandler(this.Setting_Enter);
        // 
        // comboEditAttrib2
        // 
        this.comboEditAttrib2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.comboEditAttrib2.BackColor = System.Drawing.SystemColors.Window;
        this.comboEditAttrib2.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDown;
        this.comboEditAttrib2.Location = new System.Drawing.Point(396, 84);
        this.comboEditAttrib2.Name = "comboEditAttrib2";
        this.comboEditAttrib2.RequiredField = true;
        this.comboEditAttrib2.Size = new System.Drawing.Size(102, 19);
        this.comboEditAttrib2.TabIndex = 15;
        this.comboEditAttrib2.Enter += new System.EventHandler(this.Setting_Enter);
        // 
        // comboEditAttrib1
        // 
        this.comboEditAttrib1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.comboEditAttrib1.BackColor = System.Drawing.SystemColors.Window;
        this.comboEditAttrib1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDown;
        this.comboEditAttrib1.Location = new System.Drawing.Point(396, 59);
        this.comboEditAttrib1.Name = "comboEditAttrib1";
        this.comboEditAttrib1.RequiredField = true;
        this.comboEditAttrib1.Size = new System.Drawing.Size(102, 19);
        this.comboEditAttrib1.TabIndex = 13;
        this.comboEditAttrib1.Enter += new System.EventHandler(this.Setting_Enter);
        // 
        // radioButtonData1
        // 
        this.radioButtonData1.AutoSize = true;
        this.radioButtonData1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.radioButtonData1.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.radioButtonData1.Location = new System.Drawing.Point(128, 27);
        this.radioButtonData1.Name = "radioButtonData1";
        this.radioButtonData1.Size = new System.Drawing.Size(59, 19);
        this.radioButtonData1.TabIndex = 11;
        this.radioButtonData1.TabStop = true;
        this.radioButtonData1.Text = "Data 1";
        this.radioButtonData1.UseVisualStyleBackColor = true;
        this.radioButtonData1.Enter += new System.EventHandler(this.Setting_Enter);
        // 
        // labelAttrib1
        // 
        this.labelAttrib1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.labelAttrib1.AutoSize = true;
        this.labelAttrib1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.labelAttrib1.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.labelAttrib1.Location = new System.Drawing.Point(277, 59);
        this.labelAttrib1.Name = "labelAttrib1";
        this.labelAttrib1.Size = new System.Drawing.Size(113, 15);
        this.labelAttrib1.TabIndex = 18;
        this.labelAttrib1.Text = "Pair attribute:";
        // 
        // labelData1
        // 
        this.labelData1.AutoSize = true;
        this.labelData1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.labelData1.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.labelData1.Location = new System.Drawing.Point(3, 59);
        this.labelData1.Name = "labelData1";
        this.labelData1.Size = new System.Drawing.Size(121, 15);
        this.labelData1.TabIndex = 14;
        this.labelData1.Text = "First data:";
        // 
        // labelPairMode
        // 
        this.labelPairMode.AutoSize = true;
        this.labelPairMode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.labelPairMode.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.labelPairMode.Location = new System.Drawing.Point(3, 4);
        this.labelPairMode.Name = "labelPairMode";
        this.labelPairMode.Size = new System.Drawing.Size(119, 15);
        this.labelPairMode.TabIndex = 12;
        this.labelPairMode.Text = "Pair rows from:";
        // 
        // radioButtonBoth
        // 
        this.radioButtonBoth.AutoSize = true;
        this.radioButtonBoth.Checked = true;
        this.radioButtonBoth.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.radioButtonBoth.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.radioButtonBoth.Location = new System.Drawing.Point(128, 2);
        this.radioButtonBoth.Name = "radioButtonBoth";
        this.radioButtonBoth.Size = new System.Drawing.Size(93, 19);
        this.radioButtonBoth.TabIndex = 9;
        this.radioButtonBoth.TabStop = true;
        this.radioButtonBoth.Text = "Both data";
        this.radioButtonBoth.UseVisualStyleBackColor = true;
        this.radioButtonBoth.Enter += new System.EventHandler(this.Setting_Enter);
        this.radioButtonBoth.CheckedChanged += delegate(object sender, System.EventArgs e)
        {
            if (this.radioButtonBoth.Checked)
            {
                this.labelAttrib1.Text = "Pair attribute:";
                this.labelAttrib2.Text = "Pair attribute:";
            }
            else
            {
                this.labelAttrib1.Text = "Match attribute:";
                this.labelAttrib2.Text = "Match attribute:";
            }
        };
        // 
        // labelAttrib2
        // 
        this.labelAttrib2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.labelAttrib2.AutoSize = true;
        this.labelAttrib2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.labelAttrib2.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.labelAttrib2.Location = new System.Drawing.Point(277, 84);
        this.labelAttrib2.Name = "labelAttrib2";
        this.labelAttrib2.Size = new System.Drawing.Size(113, 15);
        this.labelAttrib2.TabIndex = 16;
        this.labelAttrib2.Text = "Pair attribute:";
        // 
        // labelData2
        // 
        this.labelData2.AutoSize = true;
        this.labelData2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.labelData2.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.labelData2.Location = new System.Drawing.Point(3, 84);
        this.labelData2.Name = "labelData2";
        this.labelData2.Size = new System.Drawing.Size(125, 15);
        this.labelData2.TabIndex = 15;
        this.labelData2.Text = "Second data:";
        // 
        // panelCancelOperation
        // 
        this.panelCancelOperation.Controls.Add(this.linkLabelForm);
        this.panelCancelOperation.Controls.Add(this.buttonExecute);
        this.panelCancelOperation.Controls.Add(this.separator1);
        this.panelCancelOperation.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelCancelOperation.Location = new System.Drawing.Point(0, 237);
        this.panelCancelOperation.Name = "panelCancelOperation";
        this.panelCancelOperation.Size = new System.Drawing.Size(513, 46);
        this.panelCancelOperation.TabIndex = 1;
        // 
        // linkLabelForm
        // 
        this.linkLabelForm.AutoSize = true;
        this.linkLabelForm.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
        this.linkLabelForm.Location = new System.Drawing.Point(334, 13);
        this.linkLabelForm.Name = "linkLabelForm";
        this.linkLabelForm.Size = new System.Drawing.Size(58, 17);
        this.linkLabelForm.TabIndex = 19;
        this.linkLabelForm.TabStop = true;
        this.linkLabelForm.Text = "Close";
        this.linkLabelForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelForm_LinkClicked);
        // 
        // buttonExecute
        // 
        this.buttonExecute.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.buttonExecute.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.buttonExecute.Location = new System.Drawing.Point(398, 9);
        this.buttonExecute.Name = "buttonExecute";
        this.buttonExecute.Size = new System.Drawing.Size(100, 25);
        this.buttonExecute.TabIndex = 18;
        this.buttonExecute.Text = "Execute";
        this.buttonExecute.UseVisualStyleBackColor = true;
        this.buttonExecute.Click += new System.EventHandler(this.buttonExecute_Click);
        // 
        // separator1
        // 
        this.separator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.separator1.Location = new System.Drawing.Point(0, 0);
        this.separator1.Name = "separator1";
        this.separator1.Size = new System.Drawing.Size(513, 3);
        this.separator1.TabIndex = 5;
        this.separator1.Text = "separator1";
        // 
        // panelHelp
        // 
        this.panelHelp.Controls.Add(this.richTextBoxHelp);
        this.panelHelp.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelHelp.Location = new System.Drawing.Point(0, 173);
        this.panelHelp.Name = "panelHelp";
        this.panelHelp.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
        this.panelHelp.Size = new System.Drawing.Size(513, 64);
        this.panelHelp.TabIndex = 2;
        // 
        // richTextBoxHelp
        // 
        this.richTextBoxHelp.BackColor = System.Drawing.Color.FromArgb(237, 237, 237);
        this.richTextBoxHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.richTextBoxHelp.Dock = System.Windows.Forms.DockStyle.Fill;
        this.richTextBoxHelp.Location = new System.Drawing.Point(8, 8);
        this.richTextBoxHelp.Name = "richTextBoxHelp";
        this.richTextBoxHelp.ReadOnly = true;
        this.richTextBoxHelp.Size = new System.Drawing.Size(497, 56);
        this.richTextBoxHelp.TabIndex = 2;
        this.richTextBoxHelp.TabStop = false;
        this.richTextBoxHelp.Text = string.Empty;
        // 
        // cancelOperationUserControl1
        // 
        this.cancelOperationUserControl1.Dock = System.Windows.Forms.DockStyle.Top;
        this.cancelOperationUserControl1.Location = new System.Drawing.Point(0, 283);
        this.cancelOperationUserControl1.Name = "cancelOperationUserControl1";
        this.cancelOperationUserControl1.ProgressMessage = string.Empty;
        this.cancelOperationUserControl1.ProgressText = string.Empty;
        this.cancelOperationUserControl1.ProgressTime = string.Empty;
        this.cancelOperationUserControl1.ProgressValue = 0;
        this.cancelOperationUserControl1.Size = new System.Drawing.Size(513, 97);
        this.cancelOperationUserControl1.Start = new System.DateTime(((long)(0)));
        this.cancelOperationUserControl1.TabIndex = 3;
        // 
        // TableComparisonDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.Name = "TableComparisonDialog";
        this.Size = new System.Drawing.Size(537, 425);
        this.panelGeneral.ResumeLayout(false);
        this.panelSetting.ResumeLayout(false);
        this.panelSetting.PerformLayout();
        this.panelCancelOperation.ResumeLayout(false);
        this.panelCancelOperation.PerformLayout();
        this.panelHelp.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    private System.Windows.Forms.Panel panelSetting;
    private Bramelor.UI.CCheckBox checkBoxAllowAllDataMatch2;
    private Bramelor.UI.Editors.ComboEdit comboEditData2;
    private Bramelor.UI.Editors.ComboEdit comboEditData1;
    private Bramelor.UI.CCheckBox checkBoxAllowAllDataMatch;
    private Bramelor.UI.Editors.ComboEdit comboEditAttrib2;
    private Bramelor.UI.Editors.ComboEdit comboEditAttrib1;
    private Bramelor.UI.CRadioButton radioButtonData1;
    private Bramelor.UI.CLabel labelAttrib1;
    private Bramelor.UI.CLabel labelData1;
    private Bramelor.UI.CLabel labelPairMode;
    private Bramelor.UI.CRadioButton radioButtonBoth;
    private Bramelor.UI.CLabel labelAttrib2;
    private Bramelor.UI.CLabel labelData2;
    private System.Windows.Forms.Panel panelCancelOperation;
    private Bramelor.UI.CLinkLabel linkLabelForm;
    private Bramelor.UI.CButton buttonExecute;
    private Bramelor.UI.CSeparator separator1;
    private Bramelor.Application.CancelOperationUserControl cancelOperationUserControl1;
    private System.Windows.Forms.Panel panelHelp;
    private System.Windows.Forms.RichTextBox richTextBoxHelp;
}
