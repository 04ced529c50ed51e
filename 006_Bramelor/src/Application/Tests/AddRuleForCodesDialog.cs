using System;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.UI.Editors;
using RawDataManager.FilterForm.FilterControls;

namespace Bramelor.Application.Tests
{
    /// <summary>
    /// The dialog panel of the windows prototype: codes and a rule, closed by Add or Cancel. When
    /// ShowError or ShowDialog is set before it is shown, it opens with an error box or a message
    /// box of its own over it.
    /// </summary>
    public class AddRuleForCodesDialog : CustomDialog
    {
        private CLabel codesLabel;
        private ComboEdit codesComboEdit;
        private CLabel ruleLabel;
        private ComboEdit ruleComboEdit;
        private CButton addButton;
        private CLinkLabel cancelLinkLabel;

        public AddRuleForCodesDialog()
        {
            InitializeComponent();
            Text = "Add rule for codes";
            ruleComboEdit.FillComboEdit(new object[] { "Add codes", "Remove codes", "Replace codes" });
        }

        public bool ShowError { get; set; }

        public new bool ShowDialog { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (ShowError)
                ApplicationWindow.MessageBoxShow(new MessageBoxEventArgs(ModalLevel.Tool, MessageBoxIcon.Error, DialogButtons.Close,
                    "Error", "Error in dialog"), delegate(DialogPushedButton result) { });
            if (ShowDialog)
                ApplicationWindow.MessageBoxShow(new MessageBoxEventArgs(ModalLevel.Tool, MessageBoxIcon.Information, DialogButtons.Close,
                    Text, "The dialog is shown"), delegate(DialogPushedButton result) { });
        }

        private void Close_Click(object sender, EventArgs e)
        {
            HideDialog();
        }

        private void InitializeComponent()
        {
            this.codesLabel = new CLabel();
            this.codesComboEdit = new ComboEdit();
            this.ruleLabel = new CLabel();
            this.ruleComboEdit = new ComboEdit();
            this.addButton = new CButton();
            this.cancelLinkLabel = new CLinkLabel();
            this.panelGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.codesLabel);
            this.panelGeneral.Controls.Add(this.codesComboEdit);
            this.panelGeneral.Controls.Add(this.ruleLabel);
            this.panelGeneral.Controls.Add(this.ruleComboEdit);
            this.panelGeneral.Controls.Add(this.addButton);
            this.panelGeneral.Controls.Add(this.cancelLinkLabel);
            // 
            // codesLabel
            // 
            this.codesLabel.AutoSize = true;
            this.codesLabel.Location = new Point(3, 8);
            this.codesLabel.Name = "codesLabel";
            this.codesLabel.Text = "Codes";
            // 
            // codesComboEdit
            // 
            this.codesComboEdit.Location = new Point(60, 6);
            this.codesComboEdit.Name = "codesComboEdit";
            this.codesComboEdit.Size = new Size(180, 19);
            this.codesComboEdit.TabIndex = 0;
            // 
            // ruleLabel
            // 
            this.ruleLabel.AutoSize = true;
            this.ruleLabel.Location = new Point(3, 36);
            this.ruleLabel.Name = "ruleLabel";
            this.ruleLabel.Text = "Rule";
            // 
            // ruleComboEdit
            // 
            this.ruleComboEdit.Location = new Point(60, 34);
            this.ruleComboEdit.Name = "ruleComboEdit";
            this.ruleComboEdit.Size = new Size(180, 19);
            this.ruleComboEdit.TabIndex = 1;
            // 
            // addButton
            // 
            this.addButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.addButton.ForeColor = Color.FromArgb(70, 70, 70);
            this.addButton.Location = new Point(165, 70);
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(75, 25);
            this.addButton.TabIndex = 2;
            this.addButton.Text = "Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new EventHandler(this.Close_Click);
            // 
            // cancelLinkLabel
            // 
            this.cancelLinkLabel.AutoSize = true;
            this.cancelLinkLabel.Location = new Point(95, 74);
            this.cancelLinkLabel.Name = "cancelLinkLabel";
            this.cancelLinkLabel.TabIndex = 3;
            this.cancelLinkLabel.Text = "Cancel";
            this.cancelLinkLabel.Click += new EventHandler(this.Close_Click);
            // 
            // AddRuleForCodesDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "AddRuleForCodesDialog";
            this.Size = new Size(270, 150);
            this.panelGeneral.ResumeLayout(false);
            this.panelGeneral.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
