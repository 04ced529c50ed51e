partial class SelectionPanel2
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
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.Type = new Bramelor.UI.CLabel();
        this.Available = new Bramelor.UI.CLabel();
        this.TypeToAvailableSep = new Bramelor.UI.CSeparator();
        this.Selection = new Bramelor.UI.CLabel();
        this.Panel = new System.Windows.Forms.Panel();
        this.Power = new SelectionPanel();
        this.Water = new SelectionPanel();
        this.Reading = new SelectionPanel();
        this.Time = new SelectionPanel();
        this.In = new SelectionPanel();
        this.Key = new SelectionPanel();
        this.Header = new System.Windows.Forms.Panel();
        this.CheckBox = new Bramelor.UI.CCheckBox();
        this.TypeToSelectionSep = new Bramelor.UI.CSeparator();
        this.AvailableToSelectionSep = new Bramelor.UI.CSeparator();
        this.HeadersToBodySeperator = new Bramelor.UI.CSeparator();
        this.Panel.SuspendLayout();
        this.Header.SuspendLayout();
        this.SuspendLayout();
        // 
        // Type
        // 
        this.Type.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.Type.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.Type.Location = new System.Drawing.Point(296, 0);
        this.Type.Name = "Type";
        this.Type.Size = new System.Drawing.Size(120, 21);
        this.Type.TabIndex = 3;
        this.Type.Text = "Notification";
        this.Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // Available
        // 
        this.Available.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.Available.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.Available.Location = new System.Drawing.Point(137, 0);
        this.Available.Name = "Available";
        this.Available.Size = new System.Drawing.Size(144, 21);
        this.Available.TabIndex = 3;
        this.Available.Text = "Identifiable Column(s)";
        this.Available.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // TypeToAvailableSep
        // 
        this.TypeToAvailableSep.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.TypeToAvailableSep.Location = new System.Drawing.Point(0, 22);
        this.TypeToAvailableSep.Name = "TypeToAvailableSep";
        this.TypeToAvailableSep.Size = new System.Drawing.Size(427, 3);
        this.TypeToAvailableSep.TabIndex = 8;
        this.TypeToAvailableSep.Text = "TypeToAvailableSep";
        // 
        // Selection
        // 
        this.Selection.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.Selection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.Selection.Location = new System.Drawing.Point(28, 0);
        this.Selection.Name = "Selection";
        this.Selection.Size = new System.Drawing.Size(94, 21);
        this.Selection.TabIndex = 3;
        this.Selection.Text = "Relationship";
        this.Selection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // Panel
        // 
        this.Panel.Controls.Add(this.Power);
        this.Panel.Controls.Add(this.Water);
        this.Panel.Controls.Add(this.Reading);
        this.Panel.Controls.Add(this.Time);
        this.Panel.Controls.Add(this.In);
        this.Panel.Controls.Add(this.Key);
        this.Panel.Controls.Add(this.TypeToAvailableSep);
        this.Panel.Controls.Add(this.Header);
        this.Panel.Location = new System.Drawing.Point(2, 2);
        this.Panel.Name = "Panel";
        this.Panel.Size = new System.Drawing.Size(427, 160);
        this.Panel.TabIndex = 8;
        // 
        // Power
        // 
        this.Power.BackColor = System.Drawing.Color.White;
        this.Power.Location = new System.Drawing.Point(0, 137);
        this.Power.Name = "Power";
        this.Power.Size = new System.Drawing.Size(422, 21);
        this.Power.TabIndex = 9;
        // 
        // Water
        // 
        this.Water.BackColor = System.Drawing.Color.White;
        this.Water.Location = new System.Drawing.Point(0, 93);
        this.Water.Name = "Water";
        this.Water.Size = new System.Drawing.Size(422, 21);
        this.Water.TabIndex = 9;
        // 
        // Reading
        // 
        this.Reading.BackColor = System.Drawing.Color.White;
        this.Reading.Location = new System.Drawing.Point(0, 115);
        this.Reading.Name = "Reading";
        this.Reading.Size = new System.Drawing.Size(422, 21);
        this.Reading.TabIndex = 9;
        // 
        // Time
        // 
        this.Time.BackColor = System.Drawing.Color.White;
        this.Time.Location = new System.Drawing.Point(0, 71);
        this.Time.Name = "Time";
        this.Time.Size = new System.Drawing.Size(422, 21);
        this.Time.TabIndex = 9;
        // 
        // In
        // 
        this.In.BackColor = System.Drawing.Color.White;
        this.In.Location = new System.Drawing.Point(0, 48);
        this.In.Name = "In";
        this.In.Size = new System.Drawing.Size(422, 21);
        this.In.TabIndex = 9;
        // 
        // Key
        // 
        this.Key.BackColor = System.Drawing.Color.White;
        this.Key.Location = new System.Drawing.Point(0, 26);
        this.Key.Name = "Key";
        this.Key.Size = new System.Drawing.Size(422, 21);
        this.Key.TabIndex = 9;
        // 
        // Header
        // 
        this.Header.Controls.Add(this.Type);
        this.Header.Controls.Add(this.Available);
        this.Header.Controls.Add(this.Selection);
        this.Header.Controls.Add(this.CheckBox);
        this.Header.Controls.Add(this.TypeToSelectionSep);
        this.Header.Controls.Add(this.AvailableToSelectionSep);
        this.Header.Controls.Add(this.HeadersToBodySeperator);
        this.Header.Location = new System.Drawing.Point(0, 0);
        this.Header.Name = "Header";
        this.Header.Size = new System.Drawing.Size(427, 21);
        this.Header.TabIndex = 7;
        // 
        // CheckBox
        // 
        this.CheckBox.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.CheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.CheckBox.Location = new System.Drawing.Point(0, 0);
        this.CheckBox.Name = "CheckBox";
        this.CheckBox.Size = new System.Drawing.Size(18, 21);
        this.CheckBox.TabIndex = 1;
        this.CheckBox.UseVisualStyleBackColor = true;
        // 
        // TypeToSelectionSep
        // 
        this.TypeToSelectionSep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
        this.TypeToSelectionSep.Location = new System.Drawing.Point(287, 0);
        this.TypeToSelectionSep.Name = "TypeToSelectionSep";
        this.TypeToSelectionSep.Orientation = System.Windows.Forms.Orientation.Vertical;
        this.TypeToSelectionSep.Size = new System.Drawing.Size(3, 21);
        this.TypeToSelectionSep.TabIndex = 0;
        this.TypeToSelectionSep.Text = "cSeparator";
        // 
        // AvailableToSelectionSep
        // 
        this.AvailableToSelectionSep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
        this.AvailableToSelectionSep.Location = new System.Drawing.Point(128, 0);
        this.AvailableToSelectionSep.Name = "AvailableToSelectionSep";
        this.AvailableToSelectionSep.Orientation = System.Windows.Forms.Orientation.Vertical;
        this.AvailableToSelectionSep.Size = new System.Drawing.Size(3, 21);
        this.AvailableToSelectionSep.TabIndex = 0;
        this.AvailableToSelectionSep.Text = "cSeparator";
        // 
        // HeadersToBodySeperator
        // 
        this.HeadersToBodySeperator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
        this.HeadersToBodySeperator.Location = new System.Drawing.Point(19, 0);
        this.HeadersToBodySeperator.Name = "cSeparator";
        this.HeadersToBodySeperator.Orientation = System.Windows.Forms.Orientation.Vertical;
        this.HeadersToBodySeperator.Size = new System.Drawing.Size(3, 21);
        this.HeadersToBodySeperator.TabIndex = 0;
        this.HeadersToBodySeperator.Text = "cSeparator";
        // 
        // CreateRelationUserControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.Panel);
        this.Name = "CreateRelationUserControl";
        this.Size = new System.Drawing.Size(433, 161);
        this.Panel.ResumeLayout(false);
        this.Panel.PerformLayout();
        this.Header.ResumeLayout(false);
        this.Header.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel Panel;
    private Bramelor.UI.CLabel Type;
    private Bramelor.UI.CLabel Available;
    private Bramelor.UI.CSeparator TypeToAvailableSep;
    private Bramelor.UI.CLabel Selection;
    private System.Windows.Forms.Panel Header;
    private Bramelor.UI.CCheckBox CheckBox;
    private Bramelor.UI.CSeparator TypeToSelectionSep;
    private Bramelor.UI.CSeparator AvailableToSelectionSep;
    private Bramelor.UI.CSeparator HeadersToBodySeperator;
    private SelectionPanel Power;
    private SelectionPanel Water;
    private SelectionPanel Reading;
    private SelectionPanel Time;
    private SelectionPanel In;
    private SelectionPanel Key;
}
