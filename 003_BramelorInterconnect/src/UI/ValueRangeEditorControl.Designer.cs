namespace Bramelor.Interconnect.UI
{
        partial class ValueRangeEditorControl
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

                #region Component Designer generated code

                private void InitializeComponent()
                {
                        this.comboEdit1 = new Bramelor.UI.Editors.ComboEdit();
                        this.cRadioButton2 = new Bramelor.UI.CRadioButton();
                        this.cRadioButton1 = new Bramelor.UI.CRadioButton();
                        this.SuspendLayout();
                        // 
                        // comboEdit1
                        // 
                        this.comboEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                                | System.Windows.Forms.AnchorStyles.Right)));
                        this.comboEdit1.BackColor = System.Drawing.SystemColors.Window;
                        this.comboEdit1.Location = new System.Drawing.Point(0, 1);
                        this.comboEdit1.Name = "comboEdit1";
                        this.comboEdit1.Size = new System.Drawing.Size(121, 19);
                        this.comboEdit1.TabIndex = 0;
                        // 
                        // cRadioButton2
                        // 
                        this.cRadioButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                        this.cRadioButton2.Appearance = System.Windows.Forms.Appearance.Button;
                        this.cRadioButton2.AutoSize = true;
                        this.cRadioButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                        this.cRadioButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
                        this.cRadioButton2.Image = global::Bramelor.Interconnect.Properties.Resources.refedit_idle;
                        this.cRadioButton2.Location = new System.Drawing.Point(121, -1);
                        this.cRadioButton2.Name = "cRadioButton2";
                        this.cRadioButton2.Size = new System.Drawing.Size(24, 23);
                        this.cRadioButton2.TabIndex = 2;
                        this.cRadioButton2.TabStop = true;
                        this.cRadioButton2.UseVisualStyleBackColor = true;
                        this.cRadioButton2.CheckedChanged += new System.EventHandler(this.cRadioButton2_CheckedChanged);
                        // 
                        // cRadioButton1
                        // 
                        this.cRadioButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                        this.cRadioButton1.Appearance = System.Windows.Forms.Appearance.Button;
                        this.cRadioButton1.AutoSize = true;
                        this.cRadioButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                        this.cRadioButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
                        this.cRadioButton1.Image = global::Bramelor.Interconnect.Properties.Resources.refedit_disabled;
                        this.cRadioButton1.Location = new System.Drawing.Point(143, -1);
                        this.cRadioButton1.Name = "cRadioButton1";
                        this.cRadioButton1.Size = new System.Drawing.Size(24, 23);
                        this.cRadioButton1.TabIndex = 3;
                        this.cRadioButton1.TabStop = true;
                        this.cRadioButton1.UseVisualStyleBackColor = true;
                        // 
                        // ValueRangeEditorControl
                        // 
                        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                        this.Controls.Add(this.cRadioButton1);
                        this.Controls.Add(this.cRadioButton2);
                        this.Controls.Add(this.comboEdit1);
                        this.Name = "ValueRangeEditorControl";
                        this.Size = new System.Drawing.Size(169, 25);
                        this.ResumeLayout(false);
                        this.PerformLayout();
                }

                #endregion

                private Bramelor.UI.Editors.ComboEdit comboEdit1;
                private Bramelor.UI.CRadioButton cRadioButton2;
                private Bramelor.UI.CRadioButton cRadioButton1;
        }
}
