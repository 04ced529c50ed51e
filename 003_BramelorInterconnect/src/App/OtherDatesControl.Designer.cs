using Bramelor.Interconnect.App.BusinessLogic;

namespace Bramelor.Interconnect.App
{
    partial class OtherDatesControl
    {
        private System.ComponentModel.IContainer components = null;
        
        protected override void Dispose (bool disposing)
        {
			if (disposing && (components != null)) {
				components.Dispose ();
			}
			base.Dispose (disposing);
        }
        
        #region Windows Form Designer generated code
        
        private void InitializeComponent ()
        {
			this.sameCheckBox = new Bramelor.UI.CCheckBox ();
			this.increaseCheckBox = new Bramelor.UI.CCheckBox ();
			this.decreaseCheckBox = new Bramelor.UI.CCheckBox ();
			this.newCheckBox = new Bramelor.UI.CCheckBox ();
			this.closeCheckBox = new Bramelor.UI.CCheckBox ();
			this.closeComboEdit = new Bramelor.UI.Editors.ComboEdit ();
			this.newComboEdit = new Bramelor.UI.Editors.ComboEdit ();
			this.decreaseComboEdit = new Bramelor.UI.Editors.ComboEdit ();
			this.increaseComboEdit = new Bramelor.UI.Editors.ComboEdit ();
			this.sameComboEdit = new Bramelor.UI.Editors.ComboEdit ();
			this.autoCloseComboEdit = new Bramelor.UI.Editors.ComboEdit ();
			this.autoCloseCheckBox = new Bramelor.UI.CCheckBox ();
			this.SuspendLayout ();
			// 
			// sameCheckBox
			// 
			this.sameCheckBox.AutoSize = true;
			this.sameCheckBox.Font = new System.Drawing.Font ("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.sameCheckBox.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.sameCheckBox.Location = new System.Drawing.Point (6, 1);
			this.sameCheckBox.Name = "sameCheckBox";
			this.sameCheckBox.Size = new System.Drawing.Size (59, 19);
			this.sameCheckBox.TabIndex = 10;
			this.sameCheckBox.Text = "Same";
			this.sameCheckBox.UseVisualStyleBackColor = true;
			this.sameCheckBox.CheckedChanged += new System.EventHandler (this.sameCheckBox_CheckedChanged);
			// 
			// increaseCheckBox
			// 
			this.increaseCheckBox.AutoSize = true;
			this.increaseCheckBox.Font = new System.Drawing.Font ("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.increaseCheckBox.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.increaseCheckBox.Location = new System.Drawing.Point (6, 26);
			this.increaseCheckBox.Name = "increaseCheckBox";
			this.increaseCheckBox.Size = new System.Drawing.Size (74, 19);
			this.increaseCheckBox.TabIndex = 11;
			this.increaseCheckBox.Text = "Increase";
			this.increaseCheckBox.UseVisualStyleBackColor = true;
			this.increaseCheckBox.CheckedChanged += new System.EventHandler (this.increaseCheckBox_CheckedChanged);
			// 
			// decreaseCheckBox
			// 
			this.decreaseCheckBox.AutoSize = true;
			this.decreaseCheckBox.Font = new System.Drawing.Font ("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.decreaseCheckBox.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.decreaseCheckBox.Location = new System.Drawing.Point (6, 51);
			this.decreaseCheckBox.Name = "decreaseCheckBox";
			this.decreaseCheckBox.Size = new System.Drawing.Size (80, 19);
			this.decreaseCheckBox.TabIndex = 12;
			this.decreaseCheckBox.Text = "Decrease";
			this.decreaseCheckBox.UseVisualStyleBackColor = true;
			this.decreaseCheckBox.CheckedChanged += 
				new System.EventHandler (this.decreaseCheckBox_CheckedChanged);
			// 
			// newCheckBox
			// 
			this.newCheckBox.AutoSize = true;
			this.newCheckBox.Font = new System.Drawing.Font ("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.newCheckBox.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.newCheckBox.Location = new System.Drawing.Point (6, 76);
			this.newCheckBox.Name = "newCheckBox";
			this.newCheckBox.Size = new System.Drawing.Size (51, 19);
			this.newCheckBox.TabIndex = 13;
			this.newCheckBox.Text = "New";
			this.newCheckBox.UseVisualStyleBackColor = true;
			this.newCheckBox.CheckedChanged += new System.EventHandler (this.newCheckBox_CheckedChanged);
			// 
			// closeCheckBox
			// 
			this.closeCheckBox.AutoSize = true;
			this.closeCheckBox.Font = new System.Drawing.Font ("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.closeCheckBox.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.closeCheckBox.Location = new System.Drawing.Point (6, 101);
			this.closeCheckBox.Name = "closeCheckBox";
			this.closeCheckBox.Size = new System.Drawing.Size (59, 19);
			this.closeCheckBox.TabIndex = 14;
			this.closeCheckBox.Text = "Close";
			this.closeCheckBox.UseVisualStyleBackColor = true;
			this.closeCheckBox.CheckedChanged += new System.EventHandler (this.closeCheckBox_CheckedChanged);
			// 
			// closeComboEdit
			// 
			this.closeComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.closeComboEdit.BackColor = System.Drawing.SystemColors.Window;
			this.closeComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DateTimeEdit;
			this.closeComboEdit.Location = new System.Drawing.Point (89, 101);
			this.closeComboEdit.Name = "closeComboEdit";
			this.closeComboEdit.Size = new System.Drawing.Size (283, 19);
			this.closeComboEdit.TabIndex = 9;
			this.closeComboEdit.ValueChanged += new System.EventHandler (this.closeComboEdit_ValueChanged);
			// 
			// newComboEdit
			// 
			this.newComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.newComboEdit.BackColor = System.Drawing.SystemColors.Window;
			this.newComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DateTimeEdit;
			this.newComboEdit.Location = new System.Drawing.Point (89, 76);
			this.newComboEdit.Name = "newComboEdit";
			this.newComboEdit.Size = new System.Drawing.Size (283, 19);
			this.newComboEdit.TabIndex = 7;
			this.newComboEdit.ValueChanged += new System.EventHandler (this.newComboEdit_ValueChanged);
			// 
			// decreaseComboEdit
			// 
			this.decreaseComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.decreaseComboEdit.BackColor = System.Drawing.SystemColors.Window;
			this.decreaseComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DateTimeEdit;
			this.decreaseComboEdit.Location = new System.Drawing.Point (89, 51);
			this.decreaseComboEdit.Name = "decreaseComboEdit";
			this.decreaseComboEdit.Size = new System.Drawing.Size (283, 19);
			this.decreaseComboEdit.TabIndex = 5;
			this.decreaseComboEdit.ValueChanged += 
				new System.EventHandler (this.decreaseComboEdit_ValueChanged);
			// 
			// increaseComboEdit
			// 
			this.increaseComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.increaseComboEdit.BackColor = System.Drawing.SystemColors.Window;
			this.increaseComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DateTimeEdit;
			this.increaseComboEdit.Location = new System.Drawing.Point (89, 26);
			this.increaseComboEdit.Name = "increaseComboEdit";
			this.increaseComboEdit.Size = new System.Drawing.Size (283, 19);
			this.increaseComboEdit.TabIndex = 3;
			this.increaseComboEdit.ValueChanged += new System.EventHandler (this.increaseComboEdit_ValueChanged);
			// 
			// sameComboEdit
			// 
			this.sameComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.sameComboEdit.BackColor = System.Drawing.SystemColors.Window;
			this.sameComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DateTimeEdit;
			this.sameComboEdit.Location = new System.Drawing.Point (89, 1);
			this.sameComboEdit.Name = "sameComboEdit";
			this.sameComboEdit.Size = new System.Drawing.Size (283, 19);
			this.sameComboEdit.TabIndex = 1;
			this.sameComboEdit.ValueChanged += new System.EventHandler (this.sameComboEdit_ValueChanged);
			// 
			// autoCloseComboEdit
			// 
			this.autoCloseComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.autoCloseComboEdit.BackColor = System.Drawing.SystemColors.Window;
			this.autoCloseComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DateTimeEdit;
			this.autoCloseComboEdit.Location = new System.Drawing.Point (89, 125);
			this.autoCloseComboEdit.Name = "autoCloseComboEdit";
			this.autoCloseComboEdit.Size = new System.Drawing.Size (283, 19);
			this.autoCloseComboEdit.TabIndex = 15;
			this.autoCloseComboEdit.ValueChanged += new System.EventHandler(this.autoCloseComboEdit_ValueChanged);
			// 
			// autoCloseCheckBox
			// 
			this.autoCloseCheckBox.AutoSize = true;
			this.autoCloseCheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.autoCloseCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.autoCloseCheckBox.Location = new System.Drawing.Point(6, 124);
			this.autoCloseCheckBox.Name = "autoCloseCheckBox";
			this.autoCloseCheckBox.Size = new System.Drawing.Size(83, 19);
			this.autoCloseCheckBox.TabIndex = 16;
			this.autoCloseCheckBox.Text = "Auto close";
			this.autoCloseCheckBox.UseVisualStyleBackColor = true;
			this.autoCloseCheckBox.CheckedChanged += new System.EventHandler(this.autoCloseCheckBox_CheckedChanged);
			// 
			// OtherDatesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.autoCloseCheckBox);
			this.Controls.Add(this.autoCloseComboEdit);
			this.Controls.Add (this.closeCheckBox);
			this.Controls.Add (this.newCheckBox);
			this.Controls.Add (this.decreaseCheckBox);
			this.Controls.Add (this.increaseCheckBox);
			this.Controls.Add (this.sameCheckBox);
			this.Controls.Add (this.closeComboEdit);
			this.Controls.Add (this.newComboEdit);
			this.Controls.Add (this.decreaseComboEdit);
			this.Controls.Add (this.increaseComboEdit);
			this.Controls.Add (this.sameComboEdit);
			this.Name = "OtherDatesControl";
			this.Size = new System.Drawing.Size (381, 146);
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
		private Bramelor.UI.Editors.ComboEdit sameComboEdit;
		private Bramelor.UI.Editors.ComboEdit increaseComboEdit;
		private Bramelor.UI.Editors.ComboEdit decreaseComboEdit;
		private Bramelor.UI.Editors.ComboEdit newComboEdit;
		private Bramelor.UI.Editors.ComboEdit closeComboEdit;
		private Bramelor.UI.CCheckBox sameCheckBox;
		private Bramelor.UI.CCheckBox increaseCheckBox;
		private Bramelor.UI.CCheckBox decreaseCheckBox;
		private Bramelor.UI.CCheckBox newCheckBox;
		private Bramelor.UI.CCheckBox closeCheckBox;
		private Bramelor.UI.Editors.ComboEdit autoCloseComboEdit;
		private Bramelor.UI.CCheckBox autoCloseCheckBox;
		#endregion
	}
}
