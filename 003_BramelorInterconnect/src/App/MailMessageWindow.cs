/*
 * Opens a mail form in its own window tree and hands the finished mail back to the export-rates
 * window that opened it. ActivateMailMessageRates names MailMessageTree as the tree type. Once the
 * tree exists, it copies the operator, Gwgr and supplier-rates values into the root
 * MailMessageInfrastructure. MailMessageWindow collects the addresses, subject and body, then
 * validates them on Send and passes all six texts to the parent's SaveTask. It then refreshes and
 * activates the tree's root summary window, while Cancel only returns to the parent.
 */
using System;
using System.Windows.Forms;

using Bramelor.Application;
using Bramelor.UI;
using Bramelor.UI.Editors;

namespace Bramelor.Interconnect.App
{
    public class MailMessageTree : ApplicationWindowsTree
    {
        public MailMessageTree()
        {
            // The root is a MailMessageInfrastructure, which is the type OnTreeCreated casts
            // RootWindow to when it copies the start values.
            RootWindow = new MailMessageInfrastructure(this);
            RootWindow.Name = "Export Rates";
        }
    }

    public class MailMessageInfrastructure : ApplicationWindowInfrastructure<MailMessageWindow>
    {
        public MailMessageInfrastructure(MailMessageTree tree) : base(tree) {        
        }

        /// <summary>
        /// Filled from the activating task in OnTreeCreated; each stays null when that task's
        /// matching property was left unset.
        /// </summary>
        public int? InitParamOperatorId { get; set; }
        public int? InitParamGwgrId { get; set; }
        public bool? InitParamSupplierRates { get; set; }
    }

    public class ActivateMailMessageRates : ActivateTaskBase
    {
        public ActivateMailMessageRates(ITypedServiceProvider receiver)
            : base(receiver)
        {
            _treeType = typeof(MailMessageTree);
            Caption = "Mail message";
            Image = Bramelor.Interconnect.Properties.Resources.ExportRates;
        }
        public int? OperatorId { get; set; }
        public int? GwgrId { get; set; }
        public bool? SupplierRates { get; set; }

        protected override void OnTreeCreated(ApplicationWindowsTree tree)
        {
            base.OnTreeCreated(tree);
            // The as-cast yields null if the root window is of another type.
            var infrastructure = tree.RootWindow as MailMessageInfrastructure;
            infrastructure.InitParamOperatorId = OperatorId;
            infrastructure.InitParamGwgrId = GwgrId;
            infrastructure.InitParamSupplierRates = SupplierRates;
        }
    }

    /// <summary>
    /// The mail that carries an export of rates (from, to, cc, bcc, subject, body). Send saves the
    /// export task of the parent window (ExportRatesWindow.SaveTask) with this mail and goes back
    /// to the export summary, listing it.
    /// </summary>
    public class MailMessageWindow : ApplicationWindow
    {
        private CLabel titleLabel;
        private CLabel fromLabel;
        private ComboEdit fromComboEdit;
        private CLabel toLabel;
        private ComboEdit toComboEdit;
        private CLabel ccLabel;
        private ComboEdit ccComboEdit;
        private CLabel bccLabel;
        private ComboEdit bccComboEdit;
        private CLabel subjectLabel;
        private ComboEdit subjectComboEdit;
        private CLabel bodyLabel;
        private TextBox bodyTextBox;
        private CButton sendButton;
        private CLinkLabel cancelLabel;

        public MailMessageWindow()
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.titleLabel = new Bramelor.UI.CLabel();
            this.fromLabel = new Bramelor.UI.CLabel();
            this.fromComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.toLabel = new Bramelor.UI.CLabel();
            this.toComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.ccLabel = new Bramelor.UI.CLabel();
            this.ccComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.bccLabel = new Bramelor.UI.CLabel();
            this.bccComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.subjectLabel = new Bramelor.UI.CLabel();
            this.subjectComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.bodyLabel = new Bramelor.UI.CLabel();
            this.bodyTextBox = new System.Windows.Forms.TextBox();
            this.sendButton = new Bramelor.UI.CButton();
            this.cancelLabel = new Bramelor.UI.CLinkLabel();
            this.BasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add(this.titleLabel);
            this.BasePanel.Controls.Add(this.fromLabel);
            this.BasePanel.Controls.Add(this.fromComboEdit);
            this.BasePanel.Controls.Add(this.toLabel);
            this.BasePanel.Controls.Add(this.toComboEdit);
            this.BasePanel.Controls.Add(this.ccLabel);
            this.BasePanel.Controls.Add(this.ccComboEdit);
            this.BasePanel.Controls.Add(this.bccLabel);
            this.BasePanel.Controls.Add(this.bccComboEdit);
            this.BasePanel.Controls.Add(this.subjectLabel);
            this.BasePanel.Controls.Add(this.subjectComboEdit);
            this.BasePanel.Controls.Add(this.bodyLabel);
            this.BasePanel.Controls.Add(this.bodyTextBox);
            this.BasePanel.Controls.Add(this.cancelLabel);
            this.BasePanel.Controls.Add(this.sendButton);
            this.BasePanel.Size = new System.Drawing.Size(778, 441);
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.titleLabel.Location = new System.Drawing.Point(4, 1);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Text = "Mail message";
            // 
            // fromLabel
            // 
            this.fromLabel.AutoSize = true;
            this.fromLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.fromLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.fromLabel.Location = new System.Drawing.Point(18, 36);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Text = "From";
            // 
            // fromComboEdit
            // 
            this.fromComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.fromComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.fromComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.TextLine;
            this.fromComboEdit.Location = new System.Drawing.Point(94, 32);
            this.fromComboEdit.Name = "fromComboEdit";
            this.fromComboEdit.RequiredField = true;
            this.fromComboEdit.Size = new System.Drawing.Size(680, 19);
            this.fromComboEdit.TabIndex = 1;
            // 
            // toLabel
            // 
            this.toLabel.AutoSize = true;
            this.toLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.toLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.toLabel.Location = new System.Drawing.Point(18, 64);
            this.toLabel.Name = "toLabel";
            this.toLabel.Text = "To";
            // 
            // toComboEdit
            // 
            this.toComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.toComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.toComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.TextLine;
            this.toComboEdit.Location = new System.Drawing.Point(94, 60);
            this.toComboEdit.Name = "toComboEdit";
            this.toComboEdit.RequiredField = true;
            this.toComboEdit.Size = new System.Drawing.Size(680, 19);
            this.toComboEdit.TabIndex = 2;
            // 
            // ccLabel
            // 
            this.ccLabel.AutoSize = true;
            this.ccLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.ccLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.ccLabel.Location = new System.Drawing.Point(18, 92);
            this.ccLabel.Name = "ccLabel";
            this.ccLabel.Text = "Cc";
            // 
            // ccComboEdit
            // 
            this.ccComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.ccComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.ccComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.TextLine;
            this.ccComboEdit.Location = new System.Drawing.Point(94, 88);
            this.ccComboEdit.Name = "ccComboEdit";
            this.ccComboEdit.Size = new System.Drawing.Size(680, 19);
            this.ccComboEdit.TabIndex = 3;
            // 
            // bccLabel
            // 
            this.bccLabel.AutoSize = true;
            this.bccLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.bccLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.bccLabel.Location = new System.Drawing.Point(18, 120);
            this.bccLabel.Name = "bccLabel";
            this.bccLabel.Text = "Bcc";
            // 
            // bccComboEdit
            // 
            this.bccComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.bccComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.bccComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.TextLine;
            this.bccComboEdit.Location = new System.Drawing.Point(94, 116);
            this.bccComboEdit.Name = "bccComboEdit";
            this.bccComboEdit.Size = new System.Drawing.Size(680, 19);
            this.bccComboEdit.TabIndex = 4;
            // 
            // subjectLabel
            // 
            this.subjectLabel.AutoSize = true;
            this.subjectLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.subjectLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.subjectLabel.Location = new System.Drawing.Point(18, 148);
            this.subjectLabel.Name = "subjectLabel";
            this.subjectLabel.Text = "Subject";
            // 
            // subjectComboEdit
            // 
            this.subjectComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.subjectComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.subjectComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.TextLine;
            this.subjectComboEdit.Location = new System.Drawing.Point(94, 144);
            this.subjectComboEdit.Name = "subjectComboEdit";
            this.subjectComboEdit.Size = new System.Drawing.Size(680, 19);
            this.subjectComboEdit.TabIndex = 5;
            // 
            // bodyLabel
            // 
            this.bodyLabel.AutoSize = true;
            this.bodyLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.bodyLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.bodyLabel.Location = new System.Drawing.Point(18, 176);
            this.bodyLabel.Name = "bodyLabel";
            this.bodyLabel.Text = "Message text";
            // 
            // bodyTextBox
            // 
            this.bodyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.bodyTextBox.Font = new System.Drawing.Font("Arial", 9F);
            this.bodyTextBox.Location = new System.Drawing.Point(94, 172);
            this.bodyTextBox.Multiline = true;
            this.bodyTextBox.Name = "bodyTextBox";
            this.bodyTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.bodyTextBox.Size = new System.Drawing.Size(680, 232);
            this.bodyTextBox.TabIndex = 6;
            // 
            // sendButton
            // 
            this.sendButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sendButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sendButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.sendButton.Location = new System.Drawing.Point(699, 412);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(75, 25);
            this.sendButton.TabIndex = 7;
            this.sendButton.Text = "Send";
            this.sendButton.UseVisualStyleBackColor = true;
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // cancelLabel
            // 
            this.cancelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelLabel.AutoSize = true;
            this.cancelLabel.Location = new System.Drawing.Point(639, 417);
            this.cancelLabel.Name = "cancelLabel";
            this.cancelLabel.TabIndex = 8;
            this.cancelLabel.TabStop = true;
            this.cancelLabel.Text = "Cancel";
            this.cancelLabel.Click += new System.EventHandler(this.cancelLabel_Click);
            // 
            // MailMessageWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MailMessageWindow";
            this.BasePanel.ResumeLayout(false);
            this.BasePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        protected override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            base.InitializeWindowInfrastructure(infrastructure);

            infrastructure.CommandBarVisible = true;
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            // ValidateActiveContext takes two callbacks. The first shows a balloon for fields with
            // invalid data, and the second for required fields left empty, which here means From
            // and To. A false result stops before anything is saved.
            if (!BasePanel.ValidateActiveContext(() =>
            {
                sendButton.ShowBalloon("Incorrect data in field(s)", "Please correct all errors and try again", ToolTipIcon.Error,
                                       AnchorStyles.Top, sendButton.ClientRectangle, 5000);
            }, () =>
            {
                sendButton.ShowBalloon("Required fields are empty", "Please fill in all required field marked in yellow color", ToolTipIcon.Error,
                                       AnchorStyles.Top, sendButton.ClientRectangle, 5000);
            }))
                return;

            // The parent window must be an ExportRatesWindow or the cast throws before any save.
            // The fields go to SaveTask in the order from, to, cc, bcc, subject, body.
            ExportRatesWindow exportRatesWindow = (ExportRatesWindow)Infrastructure.Parent.UIWindow;
            exportRatesWindow.SaveTask(fromComboEdit.Text, toComboEdit.Text, ccComboEdit.Text, bccComboEdit.Text, subjectComboEdit.Text, bodyTextBox.Text);

            // The window at the root of this window's tree must be an ExportSummaryWindow for the
            // cast to succeed. Its data is reloaded before it is activated.
            IApplicationWindowInfrastructure summary = Infrastructure.Tree.RootWindow;
            ((ExportSummaryWindow)summary.UIWindow).UpdateData();
            summary.Activate();
        }

        private void cancelLabel_Click(object sender, EventArgs e)
        {
            // Saves nothing and only activates the parent window.
            Infrastructure.Parent.Activate();
        }
    }
}
