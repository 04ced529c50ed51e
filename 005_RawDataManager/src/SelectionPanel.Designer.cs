using System;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.UI.Editors;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public sealed class SelectionPanel : System.Windows.Forms.UserControl
{
    //Private Fields
    private Bramelor.UI.CCheckBox m_Checkbox;
    private System.Windows.Forms.Panel m_Panel1;
    private Bramelor.UI.CLabel m_NodeLabel;
    private Bramelor.UI.MultiEditorControl m_EntityNode;
    private Bramelor.UI.CLabel m_ULabel;
    private Bramelor.UI.Editors.ComboEdit m_NodeComboBox;
    private Color m_ParentColor;
    private System.ComponentModel.IContainer m_Components = null;

    public SelectionPanel()
    {
        InitializeComponent();
    }

    //Public Methods

    //Getters and Setters
    public CCheckBox GetCheckBox()
    {
        return this.m_Checkbox;
    }

    public Color GetBorderColor()
    {
        return this.m_ParentColor;
    }

    public void SetBorderColor(Color value)
    {
        this.m_ParentColor = value;
    }

    public string GetTitle()
    {
        return this.m_NodeLabel.Text;
    }

    public void SetTitle(string value)
    {
        this.m_NodeLabel.Text = value;
    }

    public string GetSubtitle()
    {
        return this.m_ULabel.Text;
    }

    public void SetSubtitle(string value)
    {
        this.m_ULabel.Text = value;
    }

    public MultiEditorControl GetEditor()
    {
        return this.m_EntityNode;
    }

    public ComboEdit GetComboBox()
    {
        return this.m_NodeComboBox;
    }

    public bool IsEditorHidden()
    {
        return !GetEditor().Visible;
    }

    public void SetEditorHidden(bool value)
    {
        GetEditor().Visible = !value;
        GetComboBox().Visible = !value;
        this.m_Checkbox.Visible = false;
    }

    //Protected Methods
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        if (Bramelor.UI.ControlExtension.FindInstrument(this) != null)
        {
            m_NodeLabel.Click += (x,y) =>
            {
                OnChecked();
            };

            m_ULabel.Click += uLabel_OnClick;

            m_Panel1.Click += (x,y) =>
            {
                OnChecked();
            };

            m_Panel1.Paint += (x,y) =>
            {

                bool isDropDown = false;
                Color borderColor = Color.FromArgb(132,132,132);
                int borderThickness = 2;

                Pen p = null;

                using (p = new Pen(borderColor, borderThickness))
                {
                    Rectangle r = new Rectangle(3, 3, 16, 16);

                    using (Brush b = new SolidBrush(GetBorderColor()))
                    {
                        y.Graphics.FillRectangle(b, r);
                    }

                    if (isDropDown)
                    {
                        y.Graphics.DrawRectangle(p, r);
                    }
                    else
                    {
                        y.Graphics.DrawBorderInset(r);
                    }
                }
            };

            string tabName = Bramelor.UI.ControlExtension.FindInstrument(this).SelectedWindow.InitParams[0] as string;
            DataTable dt = DataImporter.GetInstance().GetContainer().Tables[tabName];

            this.m_EntityNode.RadioButton1Image = ImageResources.GetLeftArrow();
            this.m_EntityNode.RadioButton2Image = ImageResources.GetRightArrow();

            DropDownListBehavior dropdown = new DropDownListBehavior();
            dropdown.DropButtonImage = ImageResources.GetDownArrow();
            this.m_EntityNode.Behavior2 = dropdown;

            foreach (DataColumn col in dt.Columns)
            {
                object c = col.ColumnName;
                dropdown.SourceDictionary.Add(col.ColumnName, c);
            }

            this.m_EntityNode.UsedFirstBehavior = true;
            this.m_EntityNode.UsedFirstBehavior = false;

            MultiSelectListBehavior ms = new MultiSelectListBehavior();
            ms.DropButtonImage = ImageResources.GetDownArrow();
            ms.AllowSort = false;
            ms.SourceList = dt.Columns.Cast<DataColumn>().ToArray();
            ms.DisplayMember = ResourceStrings.ResolveString(-1196774260);
            m_NodeComboBox.Behavior = ms;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddChangedHandler(EventHandler value)
    {
        CheckedChanged = (EventHandler)Delegate.Combine(CheckedChanged, value); 
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveChangedHandler(EventHandler value)
    {
        CheckedChanged = (EventHandler)Delegate.Remove(CheckedChanged, value);        
    }

    private void OnChecked()
    {
        if (CheckedChanged != null)
            CheckedChanged(this, EventArgs.Empty);
    }

    //Private Methods
    private void SendMessageToTop(string strMessage)
    {  
        (this.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent as ImportMappingDialog).SetHintLabel(strMessage);
    }

    private void this_Checked(object sender, EventArgs e)
    {
        Control c = sender as Control;
        if (c != null)
        {
            switch (c.Name)
            {
                case "m_Checkbox":
                    {
                        SendMessageToTop(ImageResources.GetSelectedChangedMessage());
                        break;
                    }

                case "m_EntityNode":
                    {
                        SendMessageToTop(ImageResources.GetEntityChangedMessage());
                        break;
                    }

                case "m_NodeComboBox":
                    {
                        SendMessageToTop(ImageResources.GetNodeChangedMessage());
                        break;
                    }

                case "m_ULabel":
                    {
                        SendMessageToTop(ImageResources.GetAssayChangedMessage());
                        break;
                    }
            }
        }
    }

    private event EventHandler CheckedChanged;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (m_Components != null))
            m_Components.Dispose();
        
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.m_Checkbox = new Bramelor.UI.CCheckBox();
        this.m_Panel1 = new System.Windows.Forms.Panel();
        this.m_NodeLabel = new Bramelor.UI.CLabel();
        this.m_ULabel = new Bramelor.UI.CLabel();
        this.m_NodeComboBox = new Bramelor.UI.Editors.ComboEdit();
        this.m_EntityNode = new Bramelor.UI.MultiEditorControl();
        this.SuspendLayout();
        // 
        // m_Checkbox
        // 
        this.m_Checkbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.m_Checkbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.m_Checkbox.Location = new System.Drawing.Point(0, 0);
        this.m_Checkbox.Name = "m_Checkbox";
        this.m_Checkbox.Size = new System.Drawing.Size(23, 21);
        this.m_Checkbox.TabIndex = 0;
        this.m_Checkbox.UseVisualStyleBackColor = true;
        this.m_Checkbox.Enter += new System.EventHandler(this.this_Checked);            
        // 
        // m_Panel1
        // 
        this.m_Panel1.Cursor = System.Windows.Forms.Cursors.Hand;
        this.m_Panel1.Location = new System.Drawing.Point(29, 0);
        this.m_Panel1.Name = "m_Panel1";
        this.m_Panel1.Size = new System.Drawing.Size(23, 21);
        this.m_Panel1.TabIndex = 1;
        // 
        // m_NodeLabel
        // 
        this.m_NodeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.m_NodeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.m_NodeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.m_NodeLabel.Location = new System.Drawing.Point(58, 0);
        this.m_NodeLabel.Name = "m_NodeLabel";
        this.m_NodeLabel.Size = new System.Drawing.Size(83, 21);
        this.m_NodeLabel.TabIndex = 2;
        this.m_NodeLabel.Text = "<analyte node>";
        this.m_NodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_ULabel
        // 
        this.m_ULabel.AutoEllipsis = true;
        this.m_ULabel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.m_ULabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.m_ULabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.m_ULabel.Location = new System.Drawing.Point(147, 0);
        this.m_ULabel.Name = "m_ULabel";
        this.m_ULabel.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
        this.m_ULabel.Size = new System.Drawing.Size(138, 21);
        this.m_ULabel.TabIndex = 2;
        this.m_ULabel.Text = "[ [ Specify Node ] ]";
        this.m_ULabel.MouseHover += new System.EventHandler(this.this_Checked);            
        // 
        // m_NodeComboBox
        // 
        this.m_NodeComboBox.BackColor = System.Drawing.SystemColors.Window;
        this.m_NodeComboBox.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
        this.m_NodeComboBox.Location = new System.Drawing.Point(426, 0);
        this.m_NodeComboBox.Name = "m_NodeComboBox";
        this.m_NodeComboBox.Size = new System.Drawing.Size(92, 19);
        this.m_NodeComboBox.TabIndex = 4;
        this.m_NodeComboBox.Enter += new System.EventHandler(this.this_Checked);            
        // 
        // m_EntityNode
        // 
        this.m_EntityNode.Behavior1 = null;
        this.m_EntityNode.Behavior2 = null;
        this.m_EntityNode.Location = new System.Drawing.Point(291, 0);
        this.m_EntityNode.MaximumSize = new System.Drawing.Size(1000, 21);
        this.m_EntityNode.MinimumSize = new System.Drawing.Size(0, 21);
        this.m_EntityNode.Name = "m_EntityNode";
        this.m_EntityNode.RadioButton1Image = null;
        this.m_EntityNode.RadioButton2Image = null;
        this.m_EntityNode.Size = new System.Drawing.Size(129, 21);
        this.m_EntityNode.TabIndex = 3;
        this.m_EntityNode.Enter += new System.EventHandler(this.this_Checked);            
        // 
        // SelectionPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.Controls.Add(this.m_NodeComboBox);
        this.Controls.Add(this.m_EntityNode);
        this.Controls.Add(this.m_ULabel);
        this.Controls.Add(this.m_NodeLabel);
        this.Controls.Add(this.m_Panel1);
        this.Controls.Add(this.m_Checkbox);
        this.Name = "AnalyzeNode";
        this.Size = new System.Drawing.Size(518, 21);
        this.ResumeLayout(false);

    }

    private void uLabel_OnClick(object sender, EventArgs e)
    {
        OnChecked();
    }
}
