/*
 * Edits one UICommand's caption, window class and web link in a dialog, and reports whether the
 * user confirmed. A caller hands the command to FillCommandData before the dialog's handle exists,
 * and OnHandleCreated then copies its fields into the three editors. Text changes in the class and
 * link editors recompute Scope and the label beside it. The Ok button and the Cancel link set
 * IsDialogResultOk before hiding the dialog, so the caller reads the outcome and the edited values
 * through the public properties afterwards.
 */
using System;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.UI.Grid;
using Bramelor.UI.Editors;
using RawDataManager.FilterForm.FilterControls;

namespace Bramelor.Admin
{
    public class CommandDialog:CustomDialog
    {
        
        #region Properties
        public ComboEdit ClassComboEdit
        {
            get
            {
                return classComboEdit;
            }
            set
            {
                classComboEdit = value;
            }
        }
        public ComboEdit LinkComboEdit
        {
            get
            {
                return linkComboEdit;
            }
            set
            {
                linkComboEdit = value;
            }
        }
        public ComboEdit CaptionComboEdit
        {
            get
            {
                return captionComboEdit;
            }
            set
            {
                captionComboEdit = value;
            }
        }
        #endregion

        /// <summary>
        /// Command whose fields seed the editors. This class only reads its fields and never writes
        /// them back, so the caller copies edited values out of the editors itself.
        /// </summary>
        private UICommand _tmpCmd = null;
        /// <summary>
        /// Starts at -1. SetScope sets it to 0 to 3, which indexes the state names shown in the
        /// label.
        /// </summary>
        private int scope=-1;
        public CommandDialog()
        {
            Text = "Command dialog";
            this.InitializeComponent();
        }

        public void FillCommandData(UICommand cmd)
        {
            _tmpCmd = cmd;
        }

        #region Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        /// <summary>
        /// The editors are filled here rather than in the constructor, so FillCommandData must be
        /// called before the handle is created; a later call leaves the editors as they are.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // With no command given, the editors keep their designer state.
            if (_tmpCmd == null) return;

            captionComboEdit.Text = _tmpCmd.Caption;
            classComboEdit.Value = _tmpCmd.ClassName;
            linkComboEdit.Value = _tmpCmd.Params;
        }
        #endregion

        #region Inner Controls
        private CButton okButton;
        private CLinkLabel cancelLinkLabel;
        private ComboEdit captionComboEdit;
        private CLabel cLabel1;
        private CLabel cLabel3;
        private ComboEdit classComboEdit;
        private ComboEdit linkComboEdit;
        private CLabel cLabel4;
        private CLabel scopeLabel;
        private CLabel sopeStateLabel;

        #endregion
        #region Controls Logic
        private void InitializeComponent()
        {
            this.okButton = new Bramelor.UI.CButton();
            this.cancelLinkLabel = new Bramelor.UI.CLinkLabel();
            this.captionComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.cLabel1 = new Bramelor.UI.CLabel();
            this.cLabel3 = new Bramelor.UI.CLabel();
            this.classComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.linkComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.cLabel4 = new Bramelor.UI.CLabel();
            this.scopeLabel = new Bramelor.UI.CLabel();
            this.sopeStateLabel = new Bramelor.UI.CLabel();
            this.panelGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.sopeStateLabel);
            this.panelGeneral.Controls.Add(this.scopeLabel);
            this.panelGeneral.Controls.Add(this.cLabel4);
            this.panelGeneral.Controls.Add(this.linkComboEdit);
            this.panelGeneral.Controls.Add(this.cLabel3);
            this.panelGeneral.Controls.Add(this.classComboEdit);
            this.panelGeneral.Controls.Add(this.cLabel1);
            this.panelGeneral.Controls.Add(this.captionComboEdit);
            this.panelGeneral.Controls.Add(this.cancelLinkLabel);
            this.panelGeneral.Controls.Add(this.okButton);
            this.panelGeneral.Size = new System.Drawing.Size(692, 193);
            // 
            // okButton
            // 
            this.okButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.okButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.okButton.Location = new System.Drawing.Point(620, 146);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(69, 25);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelLinkLabel
            // 
            this.cancelLinkLabel.AutoSize = true;
            this.cancelLinkLabel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cancelLinkLabel.Location = new System.Drawing.Point(561, 150);
            this.cancelLinkLabel.Name = "cancelLinkLabel";
            this.cancelLinkLabel.Size = new System.Drawing.Size(58, 17);
            this.cancelLinkLabel.TabIndex = 1;
            this.cancelLinkLabel.TabStop = true;
            this.cancelLinkLabel.Text = "Cancel";
            this.cancelLinkLabel.Click += new System.EventHandler(this.cancelLinkLabel_Click);
            // 
            // captionComboEdit
            // 
            this.captionComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.captionComboEdit.Location = new System.Drawing.Point(74, 12);
            this.captionComboEdit.Name = "captionComboEdit";
            this.captionComboEdit.Size = new System.Drawing.Size(615, 19);
            this.captionComboEdit.TabIndex = 2;
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel1.Location = new System.Drawing.Point(1, 12);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(56, 15);
            this.cLabel1.TabIndex = 3;
            this.cLabel1.Text = "Caption :";
            // 
            // cLabel3
            // 
            this.cLabel3.AutoSize = true;
            this.cLabel3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel3.Location = new System.Drawing.Point(1, 48);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(67, 15);
            this.cLabel3.TabIndex = 7;
            this.cLabel3.Text = "Win class :";
            // 
            // classComboEdit
            // 
            this.classComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.classComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.TextBox;
            this.classComboEdit.Location = new System.Drawing.Point(74, 48);
            this.classComboEdit.Name = "classComboEdit";
            this.classComboEdit.Size = new System.Drawing.Size(615, 19);
            this.classComboEdit.TabIndex = 6;
            this.classComboEdit.TextChanged += new System.EventHandler(this.classComboEdit_TextChanged);
            // 
            // linkComboEdit
            // 
            this.linkComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.linkComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.TextLine;
            this.linkComboEdit.Location = new System.Drawing.Point(74, 88);
            this.linkComboEdit.Name = "linkComboEdit";
            this.linkComboEdit.Size = new System.Drawing.Size(615, 19);
            this.linkComboEdit.TabIndex = 8;
            this.linkComboEdit.TextChanged += new System.EventHandler(this.linkComboEdit_TextChanged);
            // 
            // cLabel4
            // 
            this.cLabel4.AutoSize = true;
            this.cLabel4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel4.Location = new System.Drawing.Point(3, 88);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(60, 15);
            this.cLabel4.TabIndex = 9;
            this.cLabel4.Text = "Web link :";
            // 
            // scopeLabel
            // 
            this.scopeLabel.AutoSize = true;
            this.scopeLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.scopeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.scopeLabel.Location = new System.Drawing.Point(6, 128);
            this.scopeLabel.Name = "scopeLabel";
            this.scopeLabel.Size = new System.Drawing.Size(48, 15);
            this.scopeLabel.TabIndex = 10;
            this.scopeLabel.Text = "Scope :";
            // 
            // sopeStateLabel
            // 
            this.sopeStateLabel.AutoSize = true;
            this.sopeStateLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sopeStateLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.sopeStateLabel.Location = new System.Drawing.Point(71, 128);
            this.sopeStateLabel.Name = "sopeStateLabel";
            this.sopeStateLabel.Size = new System.Drawing.Size(47, 15);
            this.sopeStateLabel.TabIndex = 11;
            this.sopeStateLabel.Text = "Hidden";
            // 
            // CommandDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "CommandDialog";
            this.Size = new System.Drawing.Size(716, 238);
            this.panelGeneral.ResumeLayout(false);
            this.panelGeneral.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion        
        #region Ok / Cancel
        /// <summary>
        /// Starts false, and the Ok and Cancel handlers set it just before HideDialog, so the
        /// caller reads it once the dialog is hidden.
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

        private void okButton_Click(object sender, EventArgs e)
        {
            IsDialogResultOk = true;
            HideDialog();
        }

        #endregion

        #region Scope Stuff
        /// <summary>
        /// Within this class only SetScope writes the field; setting it from outside does not
        /// change the label.
        /// </summary>
        public int Scope
        {
            get
            {
                return scope;
            }
            set
            {
                scope = value;
            }
        }
        /// <summary>
        /// Derives the scope from which targets are filled: class alone gives 1, link alone 2, both
        /// 3, neither 0. For example, class "MainForm" with an empty link gives isWindow true and
        /// isWeb false, so scope is 1 and the label reads "windows".
        /// </summary>
        private void SetScope()
        {
            // A single space counts as empty, like the empty string; other whitespace counts as a
            // value.
            bool isWindow = (SharedComboEditFunctions.GetComboEditValue(ClassComboEdit) != string.Empty && SharedComboEditFunctions.GetComboEditValue(ClassComboEdit) != " ");
            bool isWeb = (SharedComboEditFunctions.GetComboEditValue(LinkComboEdit) != string.Empty && SharedComboEditFunctions.GetComboEditValue(LinkComboEdit) != " ");

            scope = -1;
            if ((!isWindow) && (!isWeb))
                scope = 0;
            else if (isWindow && !isWeb)
                scope = 1;
            else if (!isWindow && isWeb)
                scope = 2;
            else
                scope = 3;

            // The names follow the order of the scope values 0 to 3, so scope indexes the array
            // directly.
            string[] scopeState = { "hidden", "windows", "web", "windows and web" };
            sopeStateLabel.Text = scopeState[scope];
        }
        private void classComboEdit_TextChanged(object sender, EventArgs e)
        {
            this.SetScope();
        }

        private void linkComboEdit_TextChanged(object sender, EventArgs e)
        {
            this.SetScope();
        }
        #endregion
    }
}
