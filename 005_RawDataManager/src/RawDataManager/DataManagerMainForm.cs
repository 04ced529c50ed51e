using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
#pragma warning disable 618 // Disable "obsolete" warning.
namespace RawDataManager
{
    using Bramelor.Application;
    using Bramelor.UI;
    using Bramelor.UI.Grid;
    using Bramelor.UI.Editors;
    
    class DataManagerMainForm : 
        Form,
        IApplicationCommandsContainer,
        IQueryService,
        IFullScreenWindow
    {
        private System.Windows.Forms.Panel panel1;
        private Bramelor.UI.CSplitter cSplitter1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private Bramelor.UI.CTabControl cTabControl1;
        private Bramelor.UI.CSplitter cSplitter2;
        private Bramelor.UI.Grid.BramelorGrid bramelorGrid1;
        private Bramelor.UI.Grid.BramelorGrigComboEditColumn bramelorGrigComboEditColumn1;
        private Bramelor.UI.Grid.BramelorGrigComboEditColumn bramelorGrigComboEditColumn2;
        private Bramelor.UI.Grid.BramelorGrid messageListGrid;
        private Bramelor.UI.CSplitter cSplitter3;
        private Bramelor.UI.Grid.BramelorGridImageColumn bramelorGridImageColumn1;
        private Bramelor.UI.FullScreenControlManager _fullScreenControlManager;
        private MainTreeControl rawTreeUserControl1;
        private Bramelor.UI.CMenuStrup cMenuStrup1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private Bramelor.UI.CToolStripMenuItem exitMenuItem;
        private Bramelor.UI.CToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private Bramelor.UI.CToolStripMenuItem aboutMenuItem;
        private Bramelor.UI.CToolStripMenuItem importFromClipboardMenuItem;
        private Bramelor.UI.CToolStripMenuItem saveAsMenuItem;
        private Bramelor.UI.CToolStripMenuItem exportMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem dataServicesToolStripMenuItem;
        private Bramelor.UI.CToolStripMenuItem mergeMenuItem;
        private Bramelor.UI.CToolStripMenuItem expandCodesMenuItem;
        private Bramelor.UI.Grid.BramelorGridLinkBoxColumn Source;
        private Bramelor.UI.Grid.BramelorGrigComboEditColumn bramelorGrigComboEditColumn4;
        private Bramelor.UI.Grid.BramelorGrigComboEditColumn bramelorGrigComboEditColumn3;
        private Bramelor.UI.CToolStripMenuItem dataMappingMenuItem;
        private Bramelor.UI.CToolStripMenuItem joinRatesMenuItem;
        private Bramelor.UI.CToolStripMenuItem compareRatesMenuItem;

        public string[] Args;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Keys compare case-insensitively under the invariant culture, so "Open" and "open" count
        /// as the same key and a second Add with either spelling throws ArgumentException.
        /// </summary>
        System.Collections.Generic.Dictionary<string, IApplicationCommand> _commands =
            new System.Collections.Generic.Dictionary<string,IApplicationCommand>(StringComparer.InvariantCultureIgnoreCase);

        public DataManagerMainForm()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            // panel1 gets a fixed colour. InitBackColour below colours the tab control's parent,
            // panel3, according to the current tab count.
            panel1.BackColor = Color.FromArgb(210, 210, 210);
            InitBackColour();

            // Both adding and removing a tab re-evaluate the background, so it follows the tab
            // count in both directions.
            TabControl.ControlAdded += new ControlEventHandler( TabControl_TabsCollectionChanged );
            TabControl.ControlRemoved += new ControlEventHandler(TabControl_TabsCollectionChanged);

            // Replaces the image list that InitializeComponent loaded from resources, so the order
            // of these four Add calls decides each image's position: a row's MessageType (0 info,
            // 1 warning, 2 error) picks its image.
            bramelorGridImageColumn1.Images = new System.Collections.Generic.List<global::System.Drawing.Image>();
            bramelorGridImageColumn1.Images.Add( global::RawDataManager.Properties.Resources.Information );
            bramelorGridImageColumn1.Images.Add(global::RawDataManager.Properties.Resources.Warning );
            bramelorGridImageColumn1.Images.Add( global::RawDataManager.Properties.Resources.Error );
            bramelorGridImageColumn1.Images.Add(global::RawDataManager.Properties.Resources.Totale);
        }

        /// <summary>
        /// Only the designer container is disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ( components != null ) 
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region InitializeComponent() - Windows Forms Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataManagerMainForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cTabControl1 = new Bramelor.UI.CTabControl();
            this.cSplitter3 = new Bramelor.UI.CSplitter();
            this.messageListGrid = new Bramelor.UI.Grid.BramelorGrid();
            this.bramelorGridImageColumn1 = new Bramelor.UI.Grid.BramelorGridImageColumn();
            this.bramelorGrigComboEditColumn4 = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
            this.bramelorGrigComboEditColumn3 = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
            this.Source = new Bramelor.UI.Grid.BramelorGridLinkBoxColumn();
            this.cSplitter1 = new Bramelor.UI.CSplitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cSplitter2 = new Bramelor.UI.CSplitter();
            this.bramelorGrid1 = new Bramelor.UI.Grid.BramelorGrid();
            this.bramelorGrigComboEditColumn1 = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
            this.bramelorGrigComboEditColumn2 = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
            this._fullScreenControlManager = new Bramelor.UI.FullScreenControlManager();
            this.cMenuStrup1 = new Bramelor.UI.CMenuStrup();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new Bramelor.UI.CToolStripMenuItem();
            this.importFromClipboardMenuItem = new Bramelor.UI.CToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveAsMenuItem = new Bramelor.UI.CToolStripMenuItem();
            this.exportMenuItem = new Bramelor.UI.CToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new Bramelor.UI.CToolStripMenuItem();
            this.dataServicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mergeMenuItem = new Bramelor.UI.CToolStripMenuItem();
            this.expandCodesMenuItem = new Bramelor.UI.CToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.dataMappingMenuItem = new Bramelor.UI.CToolStripMenuItem();
            this.joinRatesMenuItem = new Bramelor.UI.CToolStripMenuItem();
            this.compareRatesMenuItem = new Bramelor.UI.CToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new Bramelor.UI.CToolStripMenuItem();
            this.rawTreeUserControl1 = new MainTreeControl();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.cMenuStrup1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.cSplitter1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(680, 340);
            this.panel1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cTabControl1);
            this.panel3.Controls.Add(this.cSplitter3);
            this.panel3.Controls.Add(this.messageListGrid);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(205, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(475, 340);
            this.panel3.TabIndex = 3;
            // 
            // cTabControl1
            // 
            this.cTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTabControl1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cTabControl1.Location = new System.Drawing.Point(0, 0);
            this.cTabControl1.Name = "cTabControl1";
            this.cTabControl1.SelectedIndex = 0;
            this.cTabControl1.Size = new System.Drawing.Size(475, 227);
            this.cTabControl1.TabContolStyle = Bramelor.UI.enTabContolStyle.TabbedForm;
            this.cTabControl1.TabIndex = 0;
            // 
            // cSplitter3
            // 
            this.cSplitter3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cSplitter3.Location = new System.Drawing.Point(0, 227);
            this.cSplitter3.Name = "cSplitter3";
            this.cSplitter3.TabIndex = 7;
            this.cSplitter3.TabStop = false;
            // 
            // messageListGrid
            // 
            this.messageListGrid.Columns.AddRange(new Bramelor.UI.Grid.BramelorGridColumnBase[] {
            this.bramelorGridImageColumn1,
            this.bramelorGrigComboEditColumn4,
            this.bramelorGrigComboEditColumn3,
            this.Source});
            this.messageListGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.messageListGrid.HeaderText = "Message List";
            this.messageListGrid.Location = new System.Drawing.Point(0, 232);
            this.messageListGrid.Name = "messageListGrid";
            this.messageListGrid.ShowFilterPanel = false;
            this.messageListGrid.Size = new System.Drawing.Size(475, 108);
            this.messageListGrid.TabIndex = 6;
            this.messageListGrid.Text = "bramelorGrid2";
            // 
            // bramelorGridImageColumn1
            // 
            this.bramelorGridImageColumn1.DataPropertyName = "Image";
            this.bramelorGridImageColumn1.HeaderText = "";
            this.bramelorGridImageColumn1.Images = ((System.Collections.Generic.List<global::System.Drawing.Image>)(resources.GetObject("bramelorGridImageColumn1.Images")));
            this.bramelorGridImageColumn1.MinimumWidth = 20;
            this.bramelorGridImageColumn1.Name = "bramelorGridImageColumn1";
            this.bramelorGridImageColumn1.Owner = this.messageListGrid.Columns;
            this.bramelorGridImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.bramelorGridImageColumn1.Width = 20;
            // 
            // bramelorGrigComboEditColumn4
            // 
            this.bramelorGrigComboEditColumn4.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.FreeText;
            this.bramelorGrigComboEditColumn4.DataPropertyName = "Message";
            this.bramelorGrigComboEditColumn4.HeaderText = "Message";
            this.bramelorGrigComboEditColumn4.MinimumWidth = 30;
            this.bramelorGrigComboEditColumn4.Name = "bramelorGrigComboEditColumn4";
            this.bramelorGrigComboEditColumn4.Owner = this.messageListGrid.Columns;
            this.bramelorGrigComboEditColumn4.ReadOnly = true;
            this.bramelorGrigComboEditColumn4.Searchable = true;
            this.bramelorGrigComboEditColumn4.Width = 200;
            // 
            // bramelorGrigComboEditColumn3
            // 
            this.bramelorGrigComboEditColumn3.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.FreeText;
            this.bramelorGrigComboEditColumn3.DataPropertyName = "Code";
            this.bramelorGrigComboEditColumn3.HeaderText = "Code";
            this.bramelorGrigComboEditColumn3.MinimumWidth = 30;
            this.bramelorGrigComboEditColumn3.Name = "bramelorGrigComboEditColumn3";
            this.bramelorGrigComboEditColumn3.Owner = this.messageListGrid.Columns;
            this.bramelorGrigComboEditColumn3.ReadOnly = true;
            this.bramelorGrigComboEditColumn3.Width = 200;
            // 
            // Source
            // 
            this.Source.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Source.DataPropertyName = "Source";
            this.Source.FillWeight = 200F;
            this.Source.HeaderText = "Source";
            this.Source.MinimumWidth = 14;
            this.Source.Name = "Source";
            this.Source.Owner = this.messageListGrid.Columns;
            this.Source.ReadOnly = true;
            // 
            // cSplitter1
            // 
            this.cSplitter1.Location = new System.Drawing.Point(200, 0);
            this.cSplitter1.Name = "cSplitter1";
            this.cSplitter1.TabIndex = 2;
            this.cSplitter1.TabStop = false;
            this.cSplitter1.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(227)))), ((int)(((byte)(227)))));
            this.panel2.Controls.Add(this.rawTreeUserControl1);
            this.panel2.Controls.Add(this.cSplitter2);
            this.panel2.Controls.Add(this.bramelorGrid1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 340);
            this.panel2.TabIndex = 1;
            this.panel2.Visible = false;
            // 
            // cSplitter2
            // 
            this.cSplitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cSplitter2.Location = new System.Drawing.Point(0, 227);
            this.cSplitter2.Name = "cSplitter2";
            this.cSplitter2.TabIndex = 1;
            this.cSplitter2.TabStop = false;
            // 
            // bramelorGrid1
            // 
            this.bramelorGrid1.Columns.AddRange(new Bramelor.UI.Grid.BramelorGridColumnBase[] {
            this.bramelorGrigComboEditColumn1,
            this.bramelorGrigComboEditColumn2});
            this.bramelorGrid1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bramelorGrid1.HeaderText = "Application Variables";
            this.bramelorGrid1.Location = new System.Drawing.Point(0, 232);
            this.bramelorGrid1.Name = "bramelorGrid1";
            this.bramelorGrid1.ShowFilterPanel = false;
            this.bramelorGrid1.Size = new System.Drawing.Size(200, 108);
            this.bramelorGrid1.TabIndex = 2;
            this.bramelorGrid1.Text = "bramelorGrid1";
            // 
            // bramelorGrigComboEditColumn1
            // 
            this.bramelorGrigComboEditColumn1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.FreeText;
            this.bramelorGrigComboEditColumn1.HeaderText = "Name";
            this.bramelorGrigComboEditColumn1.MinimumWidth = 14;
            this.bramelorGrigComboEditColumn1.Name = "bramelorGrigComboEditColumn1";
            this.bramelorGrigComboEditColumn1.Owner = this.bramelorGrid1.Columns;
            this.bramelorGrigComboEditColumn1.ReadOnly = true;
            // 
            // bramelorGrigComboEditColumn2
            // 
            this.bramelorGrigComboEditColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.bramelorGrigComboEditColumn2.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.FreeText;
            this.bramelorGrigComboEditColumn2.HeaderText = "Value";
            this.bramelorGrigComboEditColumn2.MinimumWidth = 14;
            this.bramelorGrigComboEditColumn2.Name = "bramelorGrigComboEditColumn2";
            this.bramelorGrigComboEditColumn2.Owner = this.bramelorGrid1.Columns;
            this.bramelorGrigComboEditColumn2.ReadOnly = true;
            // 
            // _fullScreenControlManager
            // 
            this._fullScreenControlManager.TargetForm = this;
            // 
            // cMenuStrup1
            // 
            this.cMenuStrup1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.cMenuStrup1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cMenuStrup1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cMenuStrup1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.dataServicesToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.cMenuStrup1.Location = new System.Drawing.Point(0, 0);
            this.cMenuStrup1.Name = "cMenuStrup1";
            this.cMenuStrup1.Size = new System.Drawing.Size(680, 24);
            this.cMenuStrup1.TabIndex = 1;
            this.cMenuStrup1.Text = "cMenuStrup1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.openMenuItem,
            this.importFromClipboardMenuItem,
            this.toolStripSeparator2,
            this.saveAsMenuItem,
            this.exportMenuItem,
            this.toolStripSeparator1,
            this.exitMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openMenuItem
            // 
            this.openMenuItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.O)));
            this.openMenuItem.Size = new System.Drawing.Size(191, 20);
            this.openMenuItem.Text = "&Open...";
            this.openMenuItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.openMenuItem.Click += new System.EventHandler(this.ToolStripMenuItemClick);
            // 
            // importFromClipboardMenuItem
            // 
            this.importFromClipboardMenuItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.importFromClipboardMenuItem.Name = "importFromClipboardMenuItem";
            this.importFromClipboardMenuItem.Size = new System.Drawing.Size(191, 20);
            this.importFromClipboardMenuItem.Text = "Import From Clipbord";
            this.importFromClipboardMenuItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(188, 6);
            // 
            // saveAsMenuItem
            // 
            this.saveAsMenuItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.saveAsMenuItem.Name = "saveAsMenuItem";
            this.saveAsMenuItem.Size = new System.Drawing.Size(191, 20);
            this.saveAsMenuItem.Text = "Save As...";
            this.saveAsMenuItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.exportMenuItem.Name = "exportMenuItem";
            this.exportMenuItem.Size = new System.Drawing.Size(191, 20);
            this.exportMenuItem.Text = "Export...";
            this.exportMenuItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(188, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(191, 20);
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.exitMenuItem.Click += new System.EventHandler(this.ToolStripMenuItemClick);
            // 
            // dataServicesToolStripMenuItem
            // 
            this.dataServicesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.mergeMenuItem,
            this.expandCodesMenuItem,
            this.toolStripSeparator3,
            this.dataMappingMenuItem,
            this.joinRatesMenuItem,
            this.compareRatesMenuItem});
            this.dataServicesToolStripMenuItem.Name = "dataServicesToolStripMenuItem";
            this.dataServicesToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.dataServicesToolStripMenuItem.Text = "Services";
            // 
            // mergeMenuItem
            // 
            this.mergeMenuItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.mergeMenuItem.Name = "mergeMenuItem";
            this.mergeMenuItem.Size = new System.Drawing.Size(188, 20);
            this.mergeMenuItem.Text = "Merge Objects";
            this.mergeMenuItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // expandCodesMenuItem
            // 
            this.expandCodesMenuItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.expandCodesMenuItem.Name = "expandCodesMenuItem";
            this.expandCodesMenuItem.Size = new System.Drawing.Size(188, 20);
            this.expandCodesMenuItem.Text = "Expand coded messages";
            this.expandCodesMenuItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(185, 6);
            // 
            // dataMappingMenuItem
            // 
            this.dataMappingMenuItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.dataMappingMenuItem.Name = "dataMappingMenuItem";
            this.dataMappingMenuItem.Size = new System.Drawing.Size(188, 20);
            this.dataMappingMenuItem.Text = "Data Mapping";
            this.dataMappingMenuItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // joinRatesMenuItem
            // 
            this.joinRatesMenuItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.joinRatesMenuItem.Name = "joinRatesMenuItem";
            this.joinRatesMenuItem.Size = new System.Drawing.Size(188, 20);
            this.joinRatesMenuItem.Text = "Join with ITC tariffs";
            this.joinRatesMenuItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // compareRatesMenuItem
            // 
            this.compareRatesMenuItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.compareRatesMenuItem.Name = "compareRatesMenuItem";
            this.compareRatesMenuItem.Size = new System.Drawing.Size(188, 20);
            this.compareRatesMenuItem.Text = "Compare tariffs";
            this.compareRatesMenuItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.aboutMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.helpToolStripMenuItem.Text = "He&lp";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(105, 20);
            this.aboutMenuItem.Text = "About...";
            this.aboutMenuItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.aboutMenuItem.Click += new System.EventHandler(this.ToolStripMenuItemClick);
            // 
            // rawTreeUserControl1
            // 
            this.rawTreeUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rawTreeUserControl1.Location = new System.Drawing.Point(0, 0);
            this.rawTreeUserControl1.Name = "rawTreeUserControl1";
            this.rawTreeUserControl1.Size = new System.Drawing.Size(200, 227);
            this.rawTreeUserControl1.TabIndex = 3;
            // 
            // DataManagerMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 364);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cMenuStrup1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.cMenuStrup1;
            this.Name = "DataManagerMainForm";
            this.Text = "Data Manager";
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.cMenuStrup1.ResumeLayout(false);
            this.cMenuStrup1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public System.Collections.Generic.Dictionary<string, IApplicationCommand> Commands
        {
            get { return this._commands; }
        }
        

        public BramelorGrid MessageListGrid
        {
            get { return this.messageListGrid; }
        }

        private void InitBackColour()
        {
            // The tab control's parent is shown dark gray while no tabs are open and light gray
            // once any exist.
            Color bgColor = ( cTabControl1.Controls.Count == 0 ) ? Color.FromArgb( 114, 114, 114 ) : Color.FromArgb( 210, 210, 210 );

            // Repaints only when the colour actually changes. Invalidate(true) also repaints the
            // child controls.
            if ( cTabControl1.Parent.BackColor != bgColor )
            {
                cTabControl1.Parent.BackColor = bgColor;
                cTabControl1.Parent.Invalidate( true );
            }
                
        }
        private void TabControl_TabsCollectionChanged( object sender, ControlEventArgs e )
        {
            InitBackColour();
        }
        #region IFullScreenWindow Members

        bool IFullScreenWindow.IsFullScreenMode
        {
            get { return _fullScreenControlManager.IsFullScreenMode; }
        }

        /// <summary>
        /// Toggles between states: restores when already full screen, otherwise maximizes.
        /// </summary>
        void IFullScreenWindow.OnFullScreenMode()
        {
            if ( _fullScreenControlManager.IsFullScreenMode )
                this._fullScreenControlManager.Restore();
            else
                _fullScreenControlManager.Maximaize();
        }

        #endregion

        public global::Bramelor.UI.CTabControl TabControl
        {
            get { return this.cTabControl1; }
        }

        public MainTreeControl RawTree
        {
            get { return this.rawTreeUserControl1; }
        }
        /// <summary>
        /// Open, Exit and About are wired to this empty handler in InitializeComponent, so those
        /// clicks do nothing unless a command is bound to the item.
        /// </summary>
        private void ToolStripMenuItemClick( object sender, System.EventArgs e )
        {
        }

        /// <summary>
        /// Looks up a private instance field of the runtime type by its exact name. A name with no
        /// matching field, or a field of another type, returns null.
        /// </summary>
        public CToolStripMenuItem GetMenuItemByName(string field)
        {
            System.Reflection.FieldInfo myFieldInfo;
            Type myClassInfo = this.GetType();
            myFieldInfo = myClassInfo.GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetField);
            if (myFieldInfo == null)
                return null;

            // A field of another type, such as a plain ToolStripMenuItem like
            // fileToolStripMenuItem, yields null here rather than an exception.
            return myFieldInfo.GetValue(this) as CToolStripMenuItem;
        }

        /// <summary>
        /// Order matters: the bindings and the Click handler are attached before the command is
        /// registered. A duplicate key therefore throws only after the menu item is already wired
        /// to the command. A field that names no menu item leaves the command registered without
        /// one.
        /// </summary>
        public void BindCommandToMenuItem(string key, string field, IApplicationCommand command)
        {
            var menuItem = GetMenuItemByName(field);
            if (menuItem == null) {
                this._commands.Add(key, command);
                return;
            }
            
            menuItem.DataBindings.Add("Text", command, "Caption", true, DataSourceUpdateMode.Never, menuItem.Text);
            // Formatting is enabled so the Format handler runs, and it always replaces the
            // converted value with the command's current Image.
            menuItem.DataBindings.Add("Image", command, "Image", true).Format +=
                (object sender, ConvertEventArgs e) => e.Value = command.Image;
            // Each call adds another handler, so binding the same field twice executes every bound
            // command on one click.
            menuItem.Click += (object sender, EventArgs e) =>
                {
                    command.Execute();
                };
            // Dictionary.Add throws on a key already present, compared without regard to case.
            this._commands.Add(key, command);
        }

        public void AddNonMenuCommand(string key, IApplicationCommand command)
        {
            // Registers a command with no menu item; the same duplicate-key rule applies.
            this._commands.Add(key, command);
        }

        #region IApplicationCommandsContainer Members

        CommandsContainer _commandsContainer;

        IApplicationCommands IApplicationCommandsContainer.Commands
        {
            get 
            {
                // The container is created lazily. CompareExchange keeps only the first instance
                // stored if two threads race, and a losing instance is discarded.
                if (this._commandsContainer == null)
                    Interlocked.CompareExchange(ref this._commandsContainer, new CommandsContainer(this), null);

                return _commandsContainer;
            }
        }

        #endregion

        #region IQueryService Members

        private ITypedServiceProvider _serviceProvider;

        /// <summary>
        /// Stays null until Initialize has been called.
        /// </summary>
        ITypedServiceProvider IQueryService.ServiceProvider
        {
            get { return _serviceProvider; }
        }

        #endregion
        #region IQueryService Members

        public void Initialize(ITypedServiceProvider serviceProvider)
        {
            this._serviceProvider = serviceProvider;
        }

        #endregion

        private sealed class CommandsContainer : IApplicationCommands
        {
            private DataManagerMainForm _owner;

            public CommandsContainer(DataManagerMainForm owner)
            {
                this._owner = owner;
            }

            public IApplicationCommand this[string key]
            {
                // An unknown key throws KeyNotFoundException, and lookup ignores case like the
                // dictionary.
                get { return this._owner._commands[key]; }
            }
        }
    }

}
