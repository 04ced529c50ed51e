using System;
using System.Windows.Forms;
using System.Drawing;
using Bramelor.UI;
using Bramelor.UI.Editors;

public sealed partial class RawDataProgressDialog
{
    #region Windows Form Designer generated code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;




    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.cancelOperationUserControl = new Bramelor.Application.CancelOperationUserControl();
        this.pnlButtons = new System.Windows.Forms.Panel();
        this.linkCancel = new Bramelor.UI.CLinkLabel();
        this.btnStart = new Bramelor.UI.CButton();
        this.cSeparator1 = new Bramelor.UI.CSeparator();
        this.pnlMessages = new System.Windows.Forms.Panel();
        this.rBoxMessage = new System.Windows.Forms.RichTextBox();
        this.panelControls = new System.Windows.Forms.Panel();
        this.chkBoxStaticFilterDisabled = new Bramelor.UI.CCheckBox();
        this.chkHeaderDisabled = new Bramelor.UI.CCheckBox();
        this.cbeditDataRanges = new Bramelor.UI.Editors.ComboEdit();
        this.cbeditLogname = new Bramelor.UI.Editors.ComboEdit();
        this.lblHeadlineDatarange = new Bramelor.UI.CLabel();
        this.lblHeadlineLocations = new Bramelor.UI.CLabel();
        this.panelGeneral.SuspendLayout();
        this.pnlButtons.SuspendLayout();
        this.pnlMessages.SuspendLayout();
        this.panelControls.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelGeneral
        // 
        this.panelGeneral.Controls.Add(this.cancelOperationUserControl);
        this.panelGeneral.Controls.Add(this.pnlButtons);
        this.panelGeneral.Controls.Add(this.pnlMessages);
        this.panelGeneral.Controls.Add(this.panelControls);
        this.panelGeneral.Size = new System.Drawing.Size(370, 326);
        // 
        // cancelOperationUserControl
        // 
        this.cancelOperationUserControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.cancelOperationUserControl.Location = new System.Drawing.Point(0, 229);
        this.cancelOperationUserControl.Name = "cancelOperationUserControl";
        this.cancelOperationUserControl.ProgressMessage = "";
        this.cancelOperationUserControl.ProgressText = "";
        this.cancelOperationUserControl.ProgressTime = "";
        this.cancelOperationUserControl.ProgressValue = 0;
        this.cancelOperationUserControl.Size = new System.Drawing.Size(370, 97);
        this.cancelOperationUserControl.Start = new System.DateTime(((long)(0)));
        this.cancelOperationUserControl.TabIndex = 7;
        // 
        // pnlButtons
        // 
        this.pnlButtons.Controls.Add(this.linkCancel);
        this.pnlButtons.Controls.Add(this.btnStart);
        this.pnlButtons.Controls.Add(this.cSeparator1);
        this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlButtons.Location = new System.Drawing.Point(0, 183);
        this.pnlButtons.Name = "pnlButtons";
        this.pnlButtons.Size = new System.Drawing.Size(370, 46);
        this.pnlButtons.TabIndex = 5;
        // 
        // linkCancel
        // 
        this.linkCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.linkCancel.AutoSize = true;
        this.linkCancel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
        this.linkCancel.Location = new System.Drawing.Point(188, 13);
        this.linkCancel.Name = "linkCancel";
        this.linkCancel.Size = new System.Drawing.Size(58, 17);
        this.linkCancel.TabIndex = 1;
        this.linkCancel.TabStop = true;
        this.linkCancel.Text = "Schließen";
        this.linkCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnBntCancelClick);
        // 
        // btnStart
        // 
        this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnStart.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.btnStart.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.btnStart.Location = new System.Drawing.Point(252, 9);
        this.btnStart.Name = "btnStart";
        this.btnStart.Size = new System.Drawing.Size(100, 25);
        this.btnStart.TabIndex = 0;
        this.btnStart.Text = "&Exportieren";
        this.btnStart.UseVisualStyleBackColor = true;
        this.btnStart.Click += new System.EventHandler(this.OnClick_BtnStart);
        // 
        // cSeparator1
        // 
        this.cSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.cSeparator1.Location = new System.Drawing.Point(0, 0);
        this.cSeparator1.Name = "cSeparator1";
        this.cSeparator1.Size = new System.Drawing.Size(370, 3);
        this.cSeparator1.TabIndex = 5;
        this.cSeparator1.Text = "cSeparator1";
        // 
        // pnlMessages
        // 
        this.pnlMessages.Controls.Add(this.rBoxMessage);
        this.pnlMessages.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlMessages.Location = new System.Drawing.Point(0, 119);
        this.pnlMessages.Name = "pnlMessages";
        this.pnlMessages.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
        this.pnlMessages.Size = new System.Drawing.Size(370, 64);
        this.pnlMessages.TabIndex = 6;
        // 
        // rBoxMessage
        // 
        this.rBoxMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
        this.rBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.rBoxMessage.Dock = System.Windows.Forms.DockStyle.Fill;
        this.rBoxMessage.Location = new System.Drawing.Point(8, 8);
        this.rBoxMessage.Name = "rBoxMessage";
        this.rBoxMessage.ReadOnly = true;
        this.rBoxMessage.Size = new System.Drawing.Size(354, 56);
        this.rBoxMessage.TabIndex = 2;
        this.rBoxMessage.TabStop = false;
        this.rBoxMessage.Text = "";
        // 
        // panelControls
        // 
        this.panelControls.Controls.Add(this.chkBoxStaticFilterDisabled);
        this.panelControls.Controls.Add(this.chkHeaderDisabled);
        this.panelControls.Controls.Add(this.cbeditDataRanges);
        this.panelControls.Controls.Add(this.cbeditLogname);
        this.panelControls.Controls.Add(this.lblHeadlineDatarange);
        this.panelControls.Controls.Add(this.lblHeadlineLocations);
        this.panelControls.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelControls.Location = new System.Drawing.Point(0, 0);
        this.panelControls.Name = "panelControls";
        this.panelControls.Size = new System.Drawing.Size(370, 119);
        this.panelControls.TabIndex = 4;
        // 
        // chkBoxStaticFilterDisabled
        // 
        this.chkBoxStaticFilterDisabled.AutoSize = true;
        this.chkBoxStaticFilterDisabled.Checked = true;
        this.chkBoxStaticFilterDisabled.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkBoxStaticFilterDisabled.Enabled = false;
        this.chkBoxStaticFilterDisabled.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.chkBoxStaticFilterDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.chkBoxStaticFilterDisabled.Location = new System.Drawing.Point(6, 62);
        this.chkBoxStaticFilterDisabled.Name = "chkBoxStaticFilterDisabled";
        this.chkBoxStaticFilterDisabled.Size = new System.Drawing.Size(218, 19);
        this.chkBoxStaticFilterDisabled.TabIndex = 17;
        this.chkBoxStaticFilterDisabled.Text = "Statische Filter deaktivieren";
        this.chkBoxStaticFilterDisabled.UseVisualStyleBackColor = true;
        // 
        // chkHeaderDisabled
        // 
        this.chkHeaderDisabled.AutoSize = true;
        this.chkHeaderDisabled.Checked = true;
        this.chkHeaderDisabled.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkHeaderDisabled.Enabled = false;
        this.chkHeaderDisabled.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.chkHeaderDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.chkHeaderDisabled.Location = new System.Drawing.Point(6, 87);
        this.chkHeaderDisabled.Name = "chkHeaderDisabled";
        this.chkHeaderDisabled.Size = new System.Drawing.Size(269, 19);
        this.chkHeaderDisabled.TabIndex = 18;
        this.chkHeaderDisabled.Text = "CSV Kopfzeile deaktivieren";
        this.chkHeaderDisabled.UseVisualStyleBackColor = true;
        // 
        // cbeditDataRanges
        // 
        this.cbeditDataRanges.BackColor = System.Drawing.SystemColors.Window;
        this.cbeditDataRanges.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.MultiSelectList;
        this.cbeditDataRanges.Location = new System.Drawing.Point(130, 28);
        this.cbeditDataRanges.Name = "cbeditDataRanges";
        this.cbeditDataRanges.RequiredField = true;
        this.cbeditDataRanges.Size = new System.Drawing.Size(222, 19);
        this.cbeditDataRanges.TabIndex = 16;
        this.cbeditDataRanges.Enter += new System.EventHandler(this.OnEnterActiveContext);
        // 
        // cbeditLogname
        // 
        this.cbeditLogname.BackColor = System.Drawing.SystemColors.Window;
        this.cbeditLogname.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
        this.cbeditLogname.Enabled = false;
        this.cbeditLogname.Location = new System.Drawing.Point(130, 3);
        this.cbeditLogname.Name = "cbeditLogname";
        this.cbeditLogname.RequiredField = true;
        this.cbeditLogname.Size = new System.Drawing.Size(222, 19);
        this.cbeditLogname.TabIndex = 15;
        // 
        // lblHeadlineDatarange
        // 
        this.lblHeadlineDatarange.AutoSize = true;
        this.lblHeadlineDatarange.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.lblHeadlineDatarange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.lblHeadlineDatarange.Location = new System.Drawing.Point(3, 28);
        this.lblHeadlineDatarange.Name = "lblHeadlineDatarange";
        this.lblHeadlineDatarange.Size = new System.Drawing.Size(103, 15);
        this.lblHeadlineDatarange.TabIndex = 21;
        this.lblHeadlineDatarange.Text = "Datenbank";
        // 
        // lblHeadlineLocations
        // 
        this.lblHeadlineLocations.AutoSize = true;
        this.lblHeadlineLocations.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.lblHeadlineLocations.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.lblHeadlineLocations.Location = new System.Drawing.Point(3, 3);
        this.lblHeadlineLocations.Name = "lblHeadlineLocations";
        this.lblHeadlineLocations.Size = new System.Drawing.Size(84, 15);
        this.lblHeadlineLocations.TabIndex = 21;
        this.lblHeadlineLocations.Text = "Logdatei";
        // 
        // RawDataProgressDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.Name = "RawDataExportControlPanel";
        this.Size = new System.Drawing.Size(394, 371);
        this.panelGeneral.ResumeLayout(false);
        this.pnlButtons.ResumeLayout(false);
        this.pnlButtons.PerformLayout();
        this.pnlMessages.ResumeLayout(false);
        this.panelControls.ResumeLayout(false);
        this.panelControls.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// Controls
    /// </summary>

    #region General Control, Image members

    private Bramelor.Application.CancelOperationUserControl cancelOperationUserControl;

    #endregion

    #region Buttons

    private System.Windows.Forms.Panel pnlButtons;
    private CLinkLabel linkCancel;
    private CButton btnStart;
    private CSeparator cSeparator1;
    #endregion

    #region Controls

    private System.Windows.Forms.RichTextBox rBoxMessage;
    private System.Windows.Forms.Panel panelControls;
    private CCheckBox chkHeaderDisabled;
    private CCheckBox chkBoxStaticFilterDisabled;
    private ComboEdit cbeditDataRanges;
    private ComboEdit cbeditLogname;

    #endregion

    #region Members

    private Bramelor.UI.CLabel lblHeadlineDatarange;
    private Bramelor.UI.CLabel lblHeadlineLocations;
    private System.Windows.Forms.Panel pnlMessages;

    #endregion

    #endregion
}
