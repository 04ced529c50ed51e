namespace RawDataManager.FilterForm.FilterControls
{
    partial class NumberExpression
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.textEdit = new Bramelor.UI.Editors.ComboEdit();
            this.SuspendLayout();
            // 
            // operandsComboEdit
            // 
            this.operandsComboEdit.ValueChanged += new System.EventHandler(this.operandsComboEdit_ValueChanged);
            // 
            // textEdit
            // 
            this.textEdit.BackColor = System.Drawing.SystemColors.Window;
            this.textEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.Numeric;
            this.textEdit.Location = new System.Drawing.Point(129, 4);
            this.textEdit.Name = "textEdit";
            this.textEdit.Size = new System.Drawing.Size(118, 19);
            this.textEdit.TabIndex = 2;
            this.textEdit.TextChanged += new System.EventHandler(this.textEdit_TextChanged);
            this.textEdit.ValueChanged += new System.EventHandler(this.textEdit_ValueChanged);
            // 
            // NumberExpression
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textEdit);
            this.Name = "NumberExpression";
            this.Size = new System.Drawing.Size(258, 28);
            this.Controls.SetChildIndex(this.textEdit, 0);
            this.Controls.SetChildIndex(this.operandsComboEdit, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private Bramelor.UI.Editors.ComboEdit textEdit;
    }
}
