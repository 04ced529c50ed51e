using System;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.UI.Editors;
using RawDataManager.FilterForm.FilterControls;

namespace Bramelor.Admin
{
    /// <summary>
    /// Dialog that takes a user's name and password: a new user, or a new password for the user
    /// the caller puts in the disabled name field.
    /// </summary>
    public class UserDialog : CustomDialog
    {
        #region Properties
        public ComboEdit UserNameComboEdit
        {
            get
            {
                return userNameComboEdit;
            }
            set
            {
                userNameComboEdit = value;
            }
        }
        public ComboEdit PasswordComboEdit
        {
            get
            {
                return passwordComboEdit;
            }
            set
            {
                passwordComboEdit = value;
            }
        }
        #endregion

        public UserDialog()
        {
            Text = "User dialog";
            this.InitializeComponent();
            passwordComboEdit.GetTextBox().UseSystemPasswordChar = true;
        }

        #region Inner Controls
        private CButton okButton;
        private CLinkLabel cancelLinkLabel;
        private ComboEdit userNameComboEdit;
        private ComboEdit passwordComboEdit;
        private CLabel cLabel1;
        private CLabel cLabel2;
        #endregion

        #region Controls Logic
        private void InitializeComponent()
        {
            this.okButton = new Bramelor.UI.CButton();
            this.cancelLinkLabel = new Bramelor.UI.CLinkLabel();
            this.userNameComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.passwordComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.cLabel1 = new Bramelor.UI.CLabel();
            this.cLabel2 = new Bramelor.UI.CLabel();
            this.panelGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.cLabel2);
            this.panelGeneral.Controls.Add(this.cLabel1);
            this.panelGeneral.Controls.Add(this.passwordComboEdit);
            this.panelGeneral.Controls.Add(this.userNameComboEdit);
            this.panelGeneral.Controls.Add(this.cancelLinkLabel);
            this.panelGeneral.Controls.Add(this.okButton);
            this.panelGeneral.Size = new System.Drawing.Size(300, 113);
            // 
            // okButton
            // 
            this.okButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.okButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.okButton.Location = new System.Drawing.Point(228, 76);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(69, 25);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelLinkLabel
            // 
            this.cancelLinkLabel.AutoSize = true;
            this.cancelLinkLabel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cancelLinkLabel.Location = new System.Drawing.Point(169, 80);
            this.cancelLinkLabel.Name = "cancelLinkLabel";
            this.cancelLinkLabel.Size = new System.Drawing.Size(58, 17);
            this.cancelLinkLabel.TabIndex = 3;
            this.cancelLinkLabel.TabStop = true;
            this.cancelLinkLabel.Text = "Cancel";
            this.cancelLinkLabel.Click += new System.EventHandler(this.cancelLinkLabel_Click);
            // 
            // userNameComboEdit
            // 
            this.userNameComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.userNameComboEdit.Location = new System.Drawing.Point(82, 12);
            this.userNameComboEdit.Name = "userNameComboEdit";
            this.userNameComboEdit.Size = new System.Drawing.Size(215, 19);
            this.userNameComboEdit.TabIndex = 0;
            // 
            // passwordComboEdit
            // 
            this.passwordComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.passwordComboEdit.Location = new System.Drawing.Point(82, 44);
            this.passwordComboEdit.Name = "passwordComboEdit";
            this.passwordComboEdit.Size = new System.Drawing.Size(215, 19);
            this.passwordComboEdit.TabIndex = 1;
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel1.Location = new System.Drawing.Point(1, 12);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(75, 15);
            this.cLabel1.TabIndex = 4;
            this.cLabel1.Text = "User name :";
            // 
            // cLabel2
            // 
            this.cLabel2.AutoSize = true;
            this.cLabel2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel2.Location = new System.Drawing.Point(1, 44);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(68, 15);
            this.cLabel2.TabIndex = 5;
            this.cLabel2.Text = "Password :";
            // 
            // UserDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserDialog";
            this.Size = new System.Drawing.Size(324, 158);
            this.panelGeneral.ResumeLayout(false);
            this.panelGeneral.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Ok / Cancel
        /// <summary>
        /// Callers read this after HideDialog to tell Ok from Cancel.
        /// </summary>
        private bool _IsDialogResultOk;
        public bool IsDialogResultOk
        {
            get { return _IsDialogResultOk; }
            set { _IsDialogResultOk = value; }
        }

        private void cancelLinkLabel_Click(object sender, EventArgs e)
        {
            IsDialogResultOk = false;
            HideDialog();
        }

        /// <summary>
        /// The dialog stays open while the user name or the password is empty: the caller reads
        /// both values.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (userNameComboEdit.GetComboEditValue().Trim() == string.Empty || passwordComboEdit.GetComboEditValue() == string.Empty)
            {
                okButton.ShowBalloon("Required fields are empty", "Please fill in the user name and the password", ToolTipIcon.Error, AnchorStyles.Top, okButton.ClientRectangle, 5000);
                return;
            }

            IsDialogResultOk = true;
            HideDialog();
        }
        #endregion
    }
}
