partial class ImportMappingDialog
{
    private System.Windows.Forms.Panel panelTop;
    private Bramelor.UI.CLinkLabel clinkLabelCancel;
    private Bramelor.UI.CButton cbuttonClose;
    private Bramelor.UI.CSeparator cseparatorTop;
    private Bramelor.UI.CButton cbuttonOK;
    private System.Windows.Forms.Panel panelBodyRight;
    private System.Windows.Forms.Panel panelBodyLeft;
    private System.Windows.Forms.Panel panelBodyLeftBottom;
    private System.Windows.Forms.RichTextBox richTextBoxInfo;
    private System.Windows.Forms.Panel panelBodyLeftTop;
    private Bramelor.UI.Grid.BramelorGrid bramelorGridParts;
    private Bramelor.UI.Editors.ComboEdit comboEditTestDirection;
    private Bramelor.Application.CancelOperationUserControl cancelOperationUserControl;
    private Bramelor.UI.Grid.BramelorGrigComboEditColumn bramelorGridColumnPage;
    private Bramelor.UI.Grid.BramelorGridImageColumn BramelorGridImageColumnState;
    private Bramelor.UI.CButton cbuttonExportData;
    private Bramelor.UI.Editors.ComboEdit comboEditFileTemplatesList;
    private Bramelor.UI.CLabel labeTemplate;
    private Bramelor.UI.CButton cbuttonSaveConfig;
    private Bramelor.Application.Tests.IAsyncCommand m_command;
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.UserControl m_activePage = null;
    private System.Windows.Forms.BindingSource m_analyzers;       

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportMappingDialog));
        this.panelTop = new System.Windows.Forms.Panel();
        this.cbuttonSaveConfig = new Bramelor.UI.CButton();
        this.labeTemplate = new Bramelor.UI.CLabel();
        this.cbuttonExportData = new Bramelor.UI.CButton();
        this.comboEditFileTemplatesList = new Bramelor.UI.Editors.ComboEdit();
        this.clinkLabelCancel = new Bramelor.UI.CLinkLabel();
        this.cbuttonClose = new Bramelor.UI.CButton();
        this.cseparatorTop = new Bramelor.UI.CSeparator();
        this.cbuttonOK = new Bramelor.UI.CButton();
        this.panelBodyRight = new System.Windows.Forms.Panel();
        this.panelBodyLeft = new System.Windows.Forms.Panel();
        this.panelBodyLeftBottom = new System.Windows.Forms.Panel();
        this.richTextBoxInfo = new System.Windows.Forms.RichTextBox();
        this.panelBodyLeftTop = new System.Windows.Forms.Panel();
        this.bramelorGridParts = new Bramelor.UI.Grid.BramelorGrid();
        this.bramelorGridColumnPage = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
        this.BramelorGridImageColumnState = new Bramelor.UI.Grid.BramelorGridImageColumn();
        this.comboEditTestDirection = new Bramelor.UI.Editors.ComboEdit();
        this.cancelOperationUserControl = new Bramelor.Application.CancelOperationUserControl();
        this.panelGeneral.SuspendLayout();
        this.panelTop.SuspendLayout();
        this.panelBodyLeft.SuspendLayout();
        this.panelBodyLeftBottom.SuspendLayout();
        this.panelBodyLeftTop.SuspendLayout();
        this.SuspendLayout();

        this.panelGeneral.Controls.Add(this.panelBodyLeft);
        this.panelGeneral.Controls.Add(this.panelTop);
        this.panelGeneral.Controls.Add(this.cancelOperationUserControl);
        this.panelGeneral.Size = new System.Drawing.Size(699, 479);

        this.panelTop.Controls.Add(this.cbuttonSaveConfig);
        this.panelTop.Controls.Add(this.cbuttonExportData);
        this.panelTop.Controls.Add(this.comboEditFileTemplatesList);
        this.panelTop.Controls.Add(this.labeTemplate);
        this.panelTop.Controls.Add(this.clinkLabelCancel);
        this.panelTop.Controls.Add(this.cbuttonClose);
        this.panelTop.Controls.Add(this.cbuttonOK);
        this.panelTop.Controls.Add(this.cseparatorTop);
        this.panelTop.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelTop.Location = new System.Drawing.Point(0, 336);
        this.panelTop.Name = "panelTop";
        this.panelTop.Size = new System.Drawing.Size(699, 46);
        this.panelTop.TabIndex = 6;
        
        //
        // cbuttonSaveConfig
        // 
        this.cbuttonSaveConfig.BalloonText = ResourceStrings.ResolveString(-1196770603);
        this.cbuttonSaveConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.cbuttonSaveConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.cbuttonSaveConfig.Image = ImageResources.ImageDataSave();
        this.cbuttonSaveConfig.Location = new System.Drawing.Point(239, 10);
        this.cbuttonSaveConfig.Name = "cbuttonSaveConfig";
        this.cbuttonSaveConfig.Size = new System.Drawing.Size(26, 25);
        this.cbuttonSaveConfig.TabIndex = 25;
        this.cbuttonSaveConfig.UseVisualStyleBackColor = true;            
        // 
        // cbuttonExportData
        // 
        this.cbuttonExportData.BalloonText = ResourceStrings.ResolveString(-1196777058);
        this.cbuttonExportData.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.cbuttonExportData.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.cbuttonExportData.Image = ImageResources.ImageDataUpdate();
        this.cbuttonExportData.Location = new System.Drawing.Point(214, 10);
        this.cbuttonExportData.Name = "cbuttonExportData";
        this.cbuttonExportData.Size = new System.Drawing.Size(26, 25);
        this.cbuttonExportData.TabIndex = 24;
        this.cbuttonExportData.UseVisualStyleBackColor = true;            
        // 
        // comboEditFileTemplatesList
        // 
        this.comboEditFileTemplatesList.BackColor = System.Drawing.SystemColors.Window;
        this.comboEditFileTemplatesList.Location = new System.Drawing.Point(63, 13);
        this.comboEditFileTemplatesList.Name = "comboEditFileTemplatesList";
        this.comboEditFileTemplatesList.Size = new System.Drawing.Size(145, 19);
        this.comboEditFileTemplatesList.TabIndex = 23;
        // 
        // labeTemplate
        // 
        this.labeTemplate.AutoSize = true;
        this.labeTemplate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.labeTemplate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.labeTemplate.Location = new System.Drawing.Point(-2, 15);
        this.labeTemplate.Name = "labeTemplate";
        this.labeTemplate.Size = new System.Drawing.Size(59, 15);
        this.labeTemplate.TabIndex = 22;
        this.labeTemplate.Text = "Шаблон";
        
        // 
        // clinkLabelCancel
        // 
        this.clinkLabelCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.clinkLabelCancel.AutoSize = true;
        this.clinkLabelCancel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
        this.clinkLabelCancel.Location = new System.Drawing.Point(411, 13);
        this.clinkLabelCancel.Name = "clinkLabelCancel";
        this.clinkLabelCancel.Size = new System.Drawing.Size(58, 17);
        this.clinkLabelCancel.TabIndex = 21;
        this.clinkLabelCancel.TabStop = true;
        this.clinkLabelCancel.Text = "отменить";
        this.clinkLabelCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(
            delegate (object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
            {
                if (this.m_activePage is IBindingHost)
                {
                    (this.m_activePage as IBindingHost).SaveData();
                }
                this.HideDialog();
            });
        // 
        // cbuttonClose
        // 
        this.cbuttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cbuttonClose.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.cbuttonClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.cbuttonClose.Location = new System.Drawing.Point(475, 9);
        this.cbuttonClose.Name = "cbuttonClose";
        this.cbuttonClose.Size = new System.Drawing.Size(100, 25);
        this.cbuttonClose.TabIndex = 20;
        this.cbuttonClose.Text = "&Закрыть";
        this.cbuttonClose.UseVisualStyleBackColor = true;
        this.cbuttonClose.Click += new System.EventHandler(cbuttonClose_Click);
        // 
        // cbuttonOK
        // 
        this.cbuttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cbuttonOK.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.cbuttonOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
        this.cbuttonOK.Location = new System.Drawing.Point(581, 9);
        this.cbuttonOK.Name = "cbuttonOK";
        this.cbuttonOK.Size = new System.Drawing.Size(100, 25);
        this.cbuttonOK.TabIndex = 19;
        this.cbuttonOK.Text = "&Сохранить";
        this.cbuttonOK.UseVisualStyleBackColor = true;
        this.cbuttonOK.Click += new System.EventHandler((sender, e)=>
            {
                if (this.m_activePage is IBindingHost)
                {
                    (this.m_activePage as IBindingHost).SaveData(); 
                }
                OnOk(false);
            });
        
        // 
        // cseparatorTop
        // 
        this.cseparatorTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.cseparatorTop.Location = new System.Drawing.Point(0, 0);
        this.cseparatorTop.Name = "cseparatorTop";
        this.cseparatorTop.Size = new System.Drawing.Size(699, 3);
        this.cseparatorTop.TabIndex = 5;
        this.cseparatorTop.Text = "cseparatorTop";
        
        // 
        // panelBodyLeft
        // 
        this.panelBodyLeft.Controls.Add(this.panelBodyRight);
        this.panelBodyLeft.Controls.Add(this.panelBodyLeftBottom);
        this.panelBodyLeft.Controls.Add(this.panelBodyLeftTop);
        this.panelBodyLeft.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelBodyLeft.Location = new System.Drawing.Point(0, 0);
        this.panelBodyLeft.Name = "panelBodyLeft";
        this.panelBodyLeft.Size = new System.Drawing.Size(699, 336);
        this.panelBodyLeft.TabIndex = 7;
        
        // 
        // panelBodyRight
        // 
        this.panelBodyRight.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelBodyRight.Location = new System.Drawing.Point(160, 0);
        this.panelBodyRight.Name = "panelBodyRight";
        this.panelBodyRight.Size = new System.Drawing.Size(539, 272);
        this.panelBodyRight.TabIndex = 11;
        
        // 
        // panelBodyLeftBottom
        // 
        this.panelBodyLeftBottom.Controls.Add(this.richTextBoxInfo);
        this.panelBodyLeftBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelBodyLeftBottom.Location = new System.Drawing.Point(160, 272);
        this.panelBodyLeftBottom.Name = "panelBodyLeftBottom";
        this.panelBodyLeftBottom.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
        this.panelBodyLeftBottom.Size = new System.Drawing.Size(539, 64);
        this.panelBodyLeftBottom.TabIndex = 12;
        
        // 
        // richTextBoxInfo
        // 
        this.richTextBoxInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
        this.richTextBoxInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.richTextBoxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
        this.richTextBoxInfo.Location = new System.Drawing.Point(8, 8);
        this.richTextBoxInfo.Name = "richTextBoxInfo";
        this.richTextBoxInfo.ReadOnly = true;
        this.richTextBoxInfo.Size = new System.Drawing.Size(523, 56);
        this.richTextBoxInfo.TabIndex = 2;
        this.richTextBoxInfo.TabStop = false;
        this.richTextBoxInfo.Text = "";
        
        // 
        // panelBodyLeftTop
        // 
        this.panelBodyLeftTop.Controls.Add(this.bramelorGridParts);
        this.panelBodyLeftTop.Controls.Add(this.comboEditTestDirection);
        this.panelBodyLeftTop.Dock = System.Windows.Forms.DockStyle.Left;
        this.panelBodyLeftTop.Location = new System.Drawing.Point(0, 0);
        this.panelBodyLeftTop.Name = "panelBodyLeftTop";
        this.panelBodyLeftTop.Size = new System.Drawing.Size(160, 336);
        this.panelBodyLeftTop.TabIndex = 10;
        
        // 
        // bramelorGridParts
        // 
        this.bramelorGridParts.Columns.AddRange(new Bramelor.UI.Grid.BramelorGridColumnBase[] {
        this.bramelorGridColumnPage,
        this.BramelorGridImageColumnState});
        this.bramelorGridParts.Dock = System.Windows.Forms.DockStyle.Fill;
        this.bramelorGridParts.HeaderText = "brameLor grid 2.0.2";
        this.bramelorGridParts.Location = new System.Drawing.Point(0, 19);
        this.bramelorGridParts.Name = "bramelorGridParts";
        this.bramelorGridParts.ShowFilterPanel = false;
        this.bramelorGridParts.Size = new System.Drawing.Size(160, 317);
        this.bramelorGridParts.TabIndex = 0;
        this.bramelorGridParts.Text = "bramelorGridParts";
        
        // 
        // bramelorGridColumnPage
        // 
        this.bramelorGridColumnPage.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.Default;
        this.bramelorGridColumnPage.DataPropertyName = "MappingPage";
        this.bramelorGridColumnPage.HeaderText = "Параметры";
        this.bramelorGridColumnPage.MinimumWidth = 14;
        this.bramelorGridColumnPage.Name = "bramelorGridColumnPage";
        this.bramelorGridColumnPage.Owner = this.bramelorGridParts.Columns;
        this.bramelorGridColumnPage.ReadOnly = true;
        // 
        // BramelorGridImageColumnState
        // 
        this.BramelorGridImageColumnState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.BramelorGridImageColumnState.DataPropertyName = "Filled";
        this.BramelorGridImageColumnState.HeaderText = "Filled";
        this.BramelorGridImageColumnState.Images =
        (System.Collections.Generic.List<System.Drawing.Image>)resources.GetObject("BramelorGridImageColumnState.Images");
        this.BramelorGridImageColumnState.MinimumWidth = 14;
        this.BramelorGridImageColumnState.Name = "BramelorGridImageColumnState";
        this.BramelorGridImageColumnState.Owner = this.bramelorGridParts.Columns;
        // 
        // comboEditTestDirection
        // 
        this.comboEditTestDirection.BackColor = System.Drawing.SystemColors.Window;
        this.comboEditTestDirection.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
        this.comboEditTestDirection.Dock = System.Windows.Forms.DockStyle.Top;
        this.comboEditTestDirection.Location = new System.Drawing.Point(0, 0);
        this.comboEditTestDirection.Name = "comboEditTestDirection";
        this.comboEditTestDirection.Size = new System.Drawing.Size(160, 19);
        this.comboEditTestDirection.TabIndex = 1;
        this.comboEditTestDirection.Enter += new System.EventHandler((sender, e)=>
            {
                System.Windows.Forms.Control control = sender as System.Windows.Forms.Control;
                if (control.Name != this.comboEditTestDirection.Name)
                {
                    return;
                }
                object val;
                if (!this.comboEditTestDirection.TryGetValue(out val))
                {
                    return;
                }
                this.SetHintLabel((int)val == 1 ? ImageResources.Output() : ImageResources.Input());
            });
        // 
        // cancelOperationUserControl
        // 
        this.cancelOperationUserControl.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.cancelOperationUserControl.Location = new System.Drawing.Point(0, 382);
        this.cancelOperationUserControl.Name = "cancelOperationUserControl";
        this.cancelOperationUserControl.PerfomanceText = null;
        this.cancelOperationUserControl.ProgressMessage = "";
        this.cancelOperationUserControl.ProgressText = "";
        this.cancelOperationUserControl.ProgressTime = "";
        this.cancelOperationUserControl.ProgressValue = 0;
        this.cancelOperationUserControl.Size = new System.Drawing.Size(699, 97);
        this.cancelOperationUserControl.Start = new System.DateTime(((long)(0)));
        this.cancelOperationUserControl.TabIndex = 8;

        // 
        // ImportMappingDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.Name = "Анализатор обработки сырых данных!";
        this.Size = new System.Drawing.Size(723, 524);
        this.panelGeneral.ResumeLayout(false);
        this.panelTop.ResumeLayout(false);
        this.panelTop.PerformLayout();
        this.panelBodyLeft.ResumeLayout(false);
        this.panelBodyLeftBottom.ResumeLayout(false);
        this.panelBodyLeftTop.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
