namespace Bramelor.Interconnect.App
{
        partial class CancelDialog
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

                #region Windows Form Designer generated code

                private void InitializeComponent()
                {
                        this.cancelOperationUserControl1 = new Bramelor.Application.CancelOperationUserControl();
                        this.panelGeneral.SuspendLayout();
                        this.SuspendLayout();
                        // 
                        // panelGeneral
                        // 
                        this.panelGeneral.Controls.Add(this.cancelOperationUserControl1);
                        this.panelGeneral.Size = new System.Drawing.Size(504, 101);
                        // 
                        // cancelOperationUserControl1
                        // 
                        this.cancelOperationUserControl1.Dock = System.Windows.Forms.DockStyle.Top;
                        this.cancelOperationUserControl1.Location = new System.Drawing.Point(0, 0);
                        this.cancelOperationUserControl1.Name = "cancelOperationUserControl1";
                        this.cancelOperationUserControl1.ProgressMessage = "";
                        this.cancelOperationUserControl1.ProgressText = "";
                        this.cancelOperationUserControl1.ProgressTime = "";
                        this.cancelOperationUserControl1.ProgressValue = 0;
                        this.cancelOperationUserControl1.Size = new System.Drawing.Size(504, 97);
                        this.cancelOperationUserControl1.Start = new System.DateTime(0L);
                        this.cancelOperationUserControl1.TabIndex = 0;
                        // 
                        // CancelDialog
                        // 
                        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                        this.Name = "CancelDialog";
                        this.Size = new System.Drawing.Size(528, 146);
                        this.panelGeneral.ResumeLayout(false);
                        this.ResumeLayout(false);
                }

                #endregion

                private Bramelor.Application.CancelOperationUserControl cancelOperationUserControl1;
        }
}
