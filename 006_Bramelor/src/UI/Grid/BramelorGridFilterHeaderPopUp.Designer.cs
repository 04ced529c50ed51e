namespace Bramelor.UI.Grid {
  partial class BramelorGridFilterHeaderPopUp {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.listView1 = new System.Windows.Forms.ListView();
      this.Data = new System.Windows.Forms.ColumnHeader();
      this.Count = new System.Windows.Forms.ColumnHeader();
      this.SuspendLayout();
      // 
      // listView1
      //
      this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Data,
            this.Count});
      this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listView1.FullRowSelect = true;
      this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.listView1.Location = new System.Drawing.Point(0, 0);
      this.listView1.MultiSelect = false;
      this.listView1.Name = "listView1";
      this.listView1.Size = new System.Drawing.Size(206, 223);
      this.listView1.TabIndex = 0;
      this.listView1.UseCompatibleStateImageBehavior = false;
      this.listView1.View = System.Windows.Forms.View.Details;
      this.listView1.VirtualMode = true;
      this.listView1.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView1_RetrieveVirtualItem);
      this.listView1.Click += new System.EventHandler(this.listView1_Click);
      // 
      // Data
      // 
      this.Data.Text = "Data";
      this.Data.Width = 110;
      // 
      // Count
      // 
      this.Count.Text = "Count";
      this.Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.Count.Width = 90;
      // 
      // BramelorGridFilterHeaderPopUp
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.listView1);
      this.Name = "BramelorGridFilterHeaderPopUp";
      this.Size = new System.Drawing.Size(206, 223);
      this.ResumeLayout(false);

		}
    #endregion

    private System.Windows.Forms.ListView listView1;
    private System.Windows.Forms.ColumnHeader Data;
    private System.Windows.Forms.ColumnHeader Count;
  }
}
