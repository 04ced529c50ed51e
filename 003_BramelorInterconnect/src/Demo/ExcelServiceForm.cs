/*
 * Hosts two tool pages, a services page and a mapping page, inside a form tied to one Excel
 * workbook, and runs the visible page's asynchronous command when Process is clicked. The messages
 * the command reports flow into a grid, where a FilteredList wrapper hides or groups them
 * according to four toolbar toggle commands. Clicking a grid row jumps to that row's cell range in
 * Excel. Workbook events drive the form's lifetime: it hides when the workbook is deactivated,
 * reappears when that workbook is activated again, and closes when the workbook closes.
 * _activeCommand, _captionBinding and _hideByDeactivate are the state shared across these paths,
 * and OnLoad must run with a workbook before any of them is wired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Bramelor.Excel;
using Bramelor.Excel.Interop;
using System.Drawing;
using Bramelor.Application;
using Bramelor.Application.Settings;
using Bramelor.Application.Tests;
using Bramelor.Starter;
using Bramelor.UI;
using Bramelor.UI.Grid;
using Bramelor.Interconnect.Properties;
namespace Bramelor.Interconnect.Demo
{
    /// <summary>
    /// A tool form that also serves the query-service interface; most of its behavior is set up in
    /// OnLoad, not in the constructors.
    /// </summary>
    public class ExcelServiceForm : ExcelToolFormBase, IQueryService
    {
        /// <summary>
        /// Top strip holding the Services and Mapping radio buttons, which act as page tabs.
        /// </summary>
        private Panel panelWizard;
        /// <summary>
        /// Message list grid; OnLoad gives it a ListController&lt;MessageItem&gt;, and its data
        /// source is swapped to show each run's results.
        /// </summary>
        private Bramelor.UI.Grid.BramelorGrid errorListGrid;
        BramelorGridImageColumn bramelorGridImageColumn1;
        BramelorGrigComboEditColumn bramelorGrigComboEditColumn1;
        BramelorGrigComboEditColumn bramelorGrigComboEditColumn7;

        BramelorGridLinkBoxColumn bramelorGridLinkBoxColumn1;
        private Bramelor.UI.CButtonNonSelecatable cButton4;
        private Panel panel1;
        private Bramelor.UI.CSplitter cSplitter1;
        private Panel panel2;
        private Bramelor.UI.CLinkLabel cLinkLabel2;
        private Bramelor.UI.CLinkLabel cLinkLabel1;
        private Bramelor.UI.CButton cButton1;
        /// <summary>
        /// Both page controls sit here docked Fill on top of each other, so their Visible flags
        /// alone decide which page is shown and used by RunCommand.
        /// </summary>
        private Panel panelForIteration;
        private PreProcessingServicesUserControl preProcessingServicesUserControl1;
        private Bramelor.UI.CCheckBox cCheckBox1;
        private Bramelor.UI.CRadioButton cRadioButton2;
        private Bramelor.UI.CRadioButton cRadioButton1;
        private MappingUserControl mappingUserControl1;
        private Bramelor.UI.CSeparator cSeparator1;
        /// <summary>
        /// Created only in OnLoad when a workbook is present, and disposed and cleared in
        /// OnDisposed; RunCommand calls it without a null check.
        /// </summary>
        private RefEditBehavior2 _defaultRefeditBehavior;
        /// <summary>
        /// Built from the provider passed to the constructor and handed out by GetService for
        /// requests for ITypedServiceContainer.
        /// </summary>
        private ITypedServiceContainer _serviceContainer;
        /// <summary>
        /// Binds the form's Text to the visible page's Text; the page switch handler removes it and
        /// creates a new one, so at most one such binding exists.
        /// </summary>
        private Binding _captionBinding;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcelServiceForm));
            this.panelWizard = new System.Windows.Forms.Panel();
            this.cSeparator1 = new Bramelor.UI.CSeparator();
            this.cRadioButton2 = new Bramelor.UI.CRadioButton();
            this.cRadioButton1 = new Bramelor.UI.CRadioButton();
            this.cButton4 = new Bramelor.UI.CButtonNonSelecatable();
            this.errorListGrid = new Bramelor.UI.Grid.BramelorGrid();
            this.bramelorGridImageColumn1 = new Bramelor.UI.Grid.BramelorGridImageColumn();
            this.bramelorGrigComboEditColumn1 = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
            this.bramelorGrigComboEditColumn7 = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
            this.bramelorGridLinkBoxColumn1 = new Bramelor.UI.Grid.BramelorGridLinkBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelForIteration = new System.Windows.Forms.Panel();
            this.mappingUserControl1 = new Bramelor.Interconnect.Demo.MappingUserControl();
            this.preProcessingServicesUserControl1 = new Bramelor.Interconnect.Demo.PreProcessingServicesUserControl();
            this.cSplitter1 = new Bramelor.UI.CSplitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cCheckBox1 = new Bramelor.UI.CCheckBox();
            this.cLinkLabel2 = new Bramelor.UI.CLinkLabel();
            this.cLinkLabel1 = new Bramelor.UI.CLinkLabel();
            this.cButton1 = new Bramelor.UI.CButton();
            this.panelWizard.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelForIteration.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWizard
            // 
            this.panelWizard.Controls.Add(this.cSeparator1);
            this.panelWizard.Controls.Add(this.cRadioButton2);
            this.panelWizard.Controls.Add(this.cRadioButton1);
            this.panelWizard.Controls.Add(this.cButton4);
            this.panelWizard.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWizard.Location = new System.Drawing.Point(0, 0);
            this.panelWizard.Name = "panelWizard";
            this.panelWizard.Size = new System.Drawing.Size(712, 33);
            this.panelWizard.TabIndex = 0;
            // 
            // cSeparator1
            // 
            this.cSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cSeparator1.Location = new System.Drawing.Point(0, 30);
            this.cSeparator1.Name = "cSeparator1";
            this.cSeparator1.Size = new System.Drawing.Size(712, 3);
            this.cSeparator1.TabIndex = 8;
            this.cSeparator1.Text = "cSeparator1";
            // 
            // cRadioButton2
            // 
            this.cRadioButton2.Appearance = System.Windows.Forms.Appearance.Button;
            this.cRadioButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cRadioButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cRadioButton2.Location = new System.Drawing.Point(99, 4);
            this.cRadioButton2.Name = "cRadioButton2";
            this.cRadioButton2.Size = new System.Drawing.Size(98, 25);
            this.cRadioButton2.TabIndex = 7;
            this.cRadioButton2.TabStop = true;
            this.cRadioButton2.Text = "Mapping";
            this.cRadioButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cRadioButton2.UseVisualStyleBackColor = true;
            // 
            // cRadioButton1
            // 
            this.cRadioButton1.Appearance = System.Windows.Forms.Appearance.Button;
            this.cRadioButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cRadioButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cRadioButton1.Location = new System.Drawing.Point(3, 4);
            this.cRadioButton1.Name = "cRadioButton1";
            this.cRadioButton1.Size = new System.Drawing.Size(98, 25);
            this.cRadioButton1.TabIndex = 6;
            this.cRadioButton1.TabStop = true;
            this.cRadioButton1.Text = "Services";
            this.cRadioButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cRadioButton1.UseVisualStyleBackColor = true;
            // 
            // cButton4
            // 
            this.cButton4.Font = new System.Drawing.Font("Arial", 9F);
            this.cButton4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cButton4.Location = new System.Drawing.Point(8, 4);
            this.cButton4.Name = "cButton4";
            this.cButton4.Size = new System.Drawing.Size(23, 23);
            this.cButton4.TabIndex = 5;
            this.cButton4.Text = "^";
            this.cButton4.UseVisualStyleBackColor = true;
            this.cButton4.Visible = false;
            this.cButton4.Click += new System.EventHandler(this.cButton4_Click);
            // 
            // errorListGrid
            // 
            this.errorListGrid.Columns.AddRange(new Bramelor.UI.Grid.BramelorGridColumnBase[] {
            this.bramelorGridImageColumn1,
            this.bramelorGrigComboEditColumn1,
            this.bramelorGrigComboEditColumn7,
            this.bramelorGridLinkBoxColumn1});
            this.errorListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorListGrid.FilterEditorType = typeof(Bramelor.UI.Grid.FilterFormBase);
            this.errorListGrid.FrozenColumnsCount = 0;
            this.errorListGrid.FrozenTotals = false;
            this.errorListGrid.GridMode = Bramelor.UI.Grid.GridMode.Detail;
            this.errorListGrid.HeaderText = "Message list";
            this.errorListGrid.ImportanceProperty = "";
            this.errorListGrid.Location = new System.Drawing.Point(0, 429);
            this.errorListGrid.Name = "errorListGrid";
            this.errorListGrid.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.errorListGrid.Selectable = false;
            this.errorListGrid.SettingsKey = null;
            this.errorListGrid.ShowCommandsInToolbar = true;
            this.errorListGrid.ShowFilterPanel = false;
            this.errorListGrid.ShowHeaders = true;
            this.errorListGrid.ShowHorizontalFrames = true;
            this.errorListGrid.ShowVerticalFrames = true;
            this.errorListGrid.Size = new System.Drawing.Size(712, 100);
            this.errorListGrid.SourceController = null;
            this.errorListGrid.TabIndex = 5;
            this.errorListGrid.Text = "ErrorListGrid";
            this.errorListGrid.TotalProperty = "";
            this.errorListGrid.GridDoubleClicked += new System.EventHandler(this.bramelorGrid1_GridDoubleClicked);
            this.errorListGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.bramelorGrid1_CellContentClick);
            // 
            // bramelorGridImageColumn1
            // 
            this.bramelorGridImageColumn1.DataPropertyName = "Type";
            this.bramelorGridImageColumn1.DefaultCellStyle = null;
            this.bramelorGridImageColumn1.Font = null;
            this.bramelorGridImageColumn1.Format = null;
            this.bramelorGridImageColumn1.HeaderText = "";
            this.bramelorGridImageColumn1.ImageAlignment = System.Windows.Forms.DataGridViewContentAlignment.NotSet;
            this.bramelorGridImageColumn1.Images = ((System.Collections.Generic.List<System.Drawing.Image>)(resources.GetObject("bramelorGridImageColumn1.Images")));
            this.bramelorGridImageColumn1.MinimumWidth = 20;
            this.bramelorGridImageColumn1.Name = "bramelorGridImageColumn1";
            this.bramelorGridImageColumn1.Owner = this.errorListGrid.Columns;
            this.bramelorGridImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.bramelorGridImageColumn1.Searchable = false;
            this.bramelorGridImageColumn1.Sortable = true;
            this.bramelorGridImageColumn1.Width = 20;
            // 
            // bramelorGrigComboEditColumn1
            // 
            this.bramelorGrigComboEditColumn1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDown;
            this.bramelorGrigComboEditColumn1.DataPropertyName = "CodeOrDescription";
            this.bramelorGrigComboEditColumn1.DefaultCellStyle = null;
            this.bramelorGrigComboEditColumn1.Font = null;
            this.bramelorGrigComboEditColumn1.Format = null;
            this.bramelorGrigComboEditColumn1.HeaderText = "Code/Description";
            this.bramelorGrigComboEditColumn1.MinimumWidth = 30;
            this.bramelorGrigComboEditColumn1.Name = "bramelorGrigComboEditColumn1";
            this.bramelorGrigComboEditColumn1.Owner = this.errorListGrid.Columns;
            this.bramelorGrigComboEditColumn1.ReadOnly = true;
            this.bramelorGrigComboEditColumn1.Searchable = true;
            this.bramelorGrigComboEditColumn1.Sortable = true;
            this.bramelorGrigComboEditColumn1.Width = 160;
            // 
            // bramelorGrigComboEditColumn7
            // 
            this.bramelorGrigComboEditColumn7.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDown;
            this.bramelorGrigComboEditColumn7.DataPropertyName = "Message";
            this.bramelorGrigComboEditColumn7.DefaultCellStyle = null;
            this.bramelorGrigComboEditColumn7.Font = null;
            this.bramelorGrigComboEditColumn7.Format = null;
            this.bramelorGrigComboEditColumn7.HeaderText = "Message";
            this.bramelorGrigComboEditColumn7.MinimumWidth = 14;
            this.bramelorGrigComboEditColumn7.Name = "bramelorGrigComboEditColumn7";
            this.bramelorGrigComboEditColumn7.Owner = this.errorListGrid.Columns;
            this.bramelorGrigComboEditColumn7.ReadOnly = true;
            this.bramelorGrigComboEditColumn7.Searchable = false;
            this.bramelorGrigComboEditColumn7.Sortable = true;
            this.bramelorGrigComboEditColumn7.Width = 280;
            // 
            // bramelorGridLinkBoxColumn1
            // 
            this.bramelorGridLinkBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.bramelorGridLinkBoxColumn1.DataPropertyName = "Address";
            this.bramelorGridLinkBoxColumn1.DefaultCellStyle = null;
            this.bramelorGridLinkBoxColumn1.FillWeight = 200F;
            this.bramelorGridLinkBoxColumn1.Font = null;
            this.bramelorGridLinkBoxColumn1.Format = null;
            this.bramelorGridLinkBoxColumn1.HeaderText = "Address";
            this.bramelorGridLinkBoxColumn1.MinimumWidth = 14;
            this.bramelorGridLinkBoxColumn1.Name = "bramelorGridLinkBoxColumn1";
            this.bramelorGridLinkBoxColumn1.Owner = this.errorListGrid.Columns;
            this.bramelorGridLinkBoxColumn1.ReadOnly = true;
            this.bramelorGridLinkBoxColumn1.Searchable = false;
            this.bramelorGridLinkBoxColumn1.Sortable = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelForIteration);
            this.panel1.Controls.Add(this.cSplitter1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(712, 396);
            this.panel1.TabIndex = 6;
            // 
            // panelForIteration
            // 
            this.panelForIteration.Controls.Add(this.mappingUserControl1);
            this.panelForIteration.Controls.Add(this.preProcessingServicesUserControl1);
            this.panelForIteration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForIteration.Location = new System.Drawing.Point(0, 0);
            this.panelForIteration.Name = "panelForIteration";
            this.panelForIteration.Size = new System.Drawing.Size(712, 347);
            this.panelForIteration.TabIndex = 7;
            // 
            // mappingUserControl1
            // 
            this.mappingUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mappingUserControl1.Location = new System.Drawing.Point(0, 0);
            this.mappingUserControl1.Name = "mappingUserControl1";
            this.mappingUserControl1.Page = "-1";
            this.mappingUserControl1.Size = new System.Drawing.Size(712, 347);
            this.mappingUserControl1.TabIndex = 1;
            this.mappingUserControl1.Visible = false;
            // 
            // preProcessingServicesUserControl1
            // 
            this.preProcessingServicesUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preProcessingServicesUserControl1.Location = new System.Drawing.Point(0, 0);
            this.preProcessingServicesUserControl1.Name = "preProcessingServicesUserControl1";
            this.preProcessingServicesUserControl1.Size = new System.Drawing.Size(712, 347);
            this.preProcessingServicesUserControl1.TabIndex = 0;
            this.preProcessingServicesUserControl1.Visible = false;
            // 
            // cSplitter1
            // 
            this.cSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cSplitter1.Location = new System.Drawing.Point(0, 347);
            this.cSplitter1.MinSize = 287;
            this.cSplitter1.Name = "cSplitter1";
            this.cSplitter1.TabIndex = 8;
            this.cSplitter1.TabStop = false;
            this.cSplitter1.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.cCheckBox1);
            this.panel2.Controls.Add(this.cLinkLabel2);
            this.panel2.Controls.Add(this.cLinkLabel1);
            this.panel2.Controls.Add(this.cButton1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 352);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(712, 44);
            this.panel2.TabIndex = 9;
            // 
            // cCheckBox1
            // 
            this.cCheckBox1.AutoSize = true;
            this.cCheckBox1.Checked = true;
            this.cCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cCheckBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cCheckBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cCheckBox1.Location = new System.Drawing.Point(10, 9);
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.Size = new System.Drawing.Size(163, 19);
            this.cCheckBox1.TabIndex = 8;
            this.cCheckBox1.Text = "Show results in MS Excel";
            this.cCheckBox1.UseVisualStyleBackColor = true;
            // 
            // cLinkLabel2
            // 
            this.cLinkLabel2.AutoSize = true;
            this.cLinkLabel2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cLinkLabel2.Location = new System.Drawing.Point(3, 11);
            this.cLinkLabel2.Name = "cLinkLabel2";
            this.cLinkLabel2.Size = new System.Drawing.Size(57, 17);
            this.cLinkLabel2.TabIndex = 7;
            this.cLinkLabel2.TabStop = true;
            this.cLinkLabel2.Text = "Details";
            // 
            // cLinkLabel1
            // 
            this.cLinkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cLinkLabel1.AutoSize = true;
            this.cLinkLabel1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cLinkLabel1.Location = new System.Drawing.Point(537, 11);
            this.cLinkLabel1.Name = "cLinkLabel1";
            this.cLinkLabel1.Size = new System.Drawing.Size(51, 17);
            this.cLinkLabel1.TabIndex = 6;
            this.cLinkLabel1.TabStop = true;
            this.cLinkLabel1.Text = "Close";
            this.cLinkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cLinkLabel1_LinkClicked);
            // 
            // cButton1
            // 
            this.cButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cButton1.Location = new System.Drawing.Point(594, 8);
            this.cButton1.Name = "cButton1";
            this.cButton1.Size = new System.Drawing.Size(104, 25);
            this.cButton1.TabIndex = 5;
            this.cButton1.Text = "Process";
            this.cButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cButton1.UseVisualStyleBackColor = true;
            this.cButton1.Click += new System.EventHandler(this.cButton1_Click);
            // 
            // ExcelServiceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(712, 529);
            this.Controls.Add(this.errorListGrid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelWizard);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExcelServiceForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Bramelor Rate Processing Kit";
            this.panelWizard.ResumeLayout(false);
            this.panelWizard.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelForIteration.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;

        #endregion
        /// <summary>
        /// Non-null from the moment a command is obtained until its ExecuteCompleted handler runs;
        /// RunCommand uses it to request cancellation instead of starting a second run.
        /// </summary>
        IAsyncCommand _activeCommand = null;

        /// <summary>
        /// OnDisposing runs before base.Dispose so the workbook event handlers are detached while
        /// Workbook is still set and the child controls still exist.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            OnDisposing();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds only the designer layout; without a workbook, OnLoad later skips all wiring.
        /// </summary>
        public ExcelServiceForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the designer setup first through this(), then stores the workbook and provider that
        /// OnLoad depends on.
        /// </summary>
        public ExcelServiceForm(Workbook workbook, ITypedServiceProvider serviceProvider)
            : this()
        {
            this.Workbook = workbook;
            ServiceProvider = serviceProvider;
            _serviceContainer = new TypedServiceContainer(serviceProvider);
        }

        /// <summary>
        /// Requests for ITypedServiceContainer are answered with this form's own container; every
        /// other type goes to the base lookup.
        /// </summary>
        protected override object GetService(Type service)
        {
            if (service == typeof(ITypedServiceContainer)) return _serviceContainer; else return base.GetService(service);
        }

        /// <summary>
        /// Null until OnLoad has run with a workbook, and null again after the form is disposed.
        /// </summary>
        public RefEditBehavior2 DefaultRefeditBehavior
        {
            get
            {
                return _defaultRefeditBehavior;
            }
        }

        /// <summary>
        /// Everything after the minimum size is skipped when no workbook was given, which leaves
        /// the grid without a controller and the wizard without handlers.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            MinimumSize = new System.Drawing.Size(714, 559);
            if (Workbook != null)
            {
                Workbook.Deactivate += new Bramelor.Excel.Interop.WorkbookEvents_DeactivateEventHandler(workbook_Deactivate);
                Workbook.Application.WorkbookActivate += new Bramelor.Excel.Interop.AppEvents_WorkbookActivateEventHandler(Application_WorkbookActivate);
                Workbook.BeforeClose += new Bramelor.Excel.Interop.WorkbookEvents_BeforeCloseEventHandler(Workbook_BeforeClose);
                _defaultRefeditBehavior = new RefEditBehavior2();
                _defaultRefeditBehavior.Workbook = Workbook;
                // Disposes the ref-edit behavior only after the form and its controls are gone;
                // detaching the handlers happens earlier, in Dispose.
                this.Disposed += (x, y) => OnDisposed();
                this.preProcessingServicesUserControl1.Initialize();
                preProcessingServicesUserControl1.Visible = true;
                // The empty items list is assigned at the end of this setup, after the
                // DataSourceChanged handler is attached, so even the first source gets wrapped in
                // a FilteredList.
                ListController<MessageItem> ctrl = new ListController<MessageItem>();
                errorListGrid.SourceController = ctrl;
                // Replaces the image list loaded from the designer resources with four images, in
                // the order Information, Warning, Error1, GridDelete.
                bramelorGridImageColumn1.Images = new List<System.Drawing.Image>();
                bramelorGridImageColumn1.Images.Add(Bramelor.Interconnect.Properties.Resources.Information);
                bramelorGridImageColumn1.Images.Add(Bramelor.Interconnect.Properties.Resources.Warning);
                bramelorGridImageColumn1.Images.Add(Bramelor.Interconnect.Properties.Resources.Error1);
                bramelorGridImageColumn1.Images.Add(Bramelor.Interconnect.Properties.Resources.GridDelete);
                List<MessageItem> items = new List<MessageItem>();

                ((ListController<MessageItem>)ctrl).ChildProperty = "Childs";

                // The four toggle commands share the "log_filter" group in the grid toolbar, and
                // their Checked states feed every filter predicate below.
                var showErrorsCommand = new ShowErrorsCommand(errorListGrid);
                var showMessagesCommand = new ShowMessagesCommand(errorListGrid);
                var showWarningsCommand = new ShowWarningsCommand(errorListGrid);
                errorListGrid.GridCommands.RegisterCommand(showMessagesCommand, "log_filter");
                errorListGrid.GridCommands.RegisterCommand(showWarningsCommand, "log_filter");
                errorListGrid.GridCommands.RegisterCommand(showErrorsCommand, "log_filter");
                var groupByCommand = new GroupByCommand(errorListGrid);
                errorListGrid.GridCommands.RegisterCommand(groupByCommand, "log_filter");
                // Any plain List<MessageItem> assigned to the grid is replaced by a FilteredList
                // that applies the current toggles and grouping. Assigning that wrapper raises
                // this event again, and the second pass takes the else branch, which only
                // refreshes the captions. The counts come from the full unfiltered list, so hiding
                // a type does not change them. For example, 3 errors and 1 warning give "3
                // Error(s)" and "1 Warning(s)". A null source is ignored.
                errorListGrid.SourceController.DataSourceChanged += (s1, e1) =>
                {
                    if (errorListGrid.SourceController.DataSource == null) return;
                    if (!(errorListGrid.SourceController.DataSource is FilteredList))
                    {
                        FilteredList list1 = new FilteredList(errorListGrid.SourceController.DataSource as List<MessageItem>);
                        list1.SetFilter((x) =>
                        {
                            // A message passes only if the toggle for its type is checked; a type
                            // other than Error, Warning or Info never passes.
                            if (showErrorsCommand.Checked && x.Type == MessageType.Error) return true;
                            else if (showWarningsCommand.Checked && x.Type == MessageType.Warning) return true;
                            else if (showMessagesCommand.Checked && x.Type == MessageType.Info) return true;
                            else return false;
                        }, groupByCommand.Checked);
                        errorListGrid.SourceController.DataSource = list1;
                        // Only argument {1}, the count, appears in the caption; the Checked value
                        // passed as {0} is ignored by the format.
                        showErrorsCommand.Caption = string.Format("{1} Error(s)", showErrorsCommand.Checked, list1.DataSource.Count((x) => x.Type == MessageType.Error));
                        showWarningsCommand.Caption = string.Format("{1} Warning(s)", showWarningsCommand.Checked, list1.DataSource.Count((x) => x.Type == MessageType.Warning));
                        showMessagesCommand.Caption = string.Format("{1} Message(s)", showMessagesCommand.Checked, list1.DataSource.Count((x) => x.Type == MessageType.Info));
                    }
                    else
                    {
                        FilteredList list1 = errorListGrid.SourceController.DataSource as FilteredList;
                        showErrorsCommand.Caption = string.Format("{1} Error(s)", showErrorsCommand.Checked, list1.DataSource.Count((x) => x.Type == MessageType.Error));
                        showWarningsCommand.Caption = string.Format("{1} Warning(s)", showWarningsCommand.Checked, list1.DataSource.Count((x) => x.Type == MessageType.Warning));
                        showMessagesCommand.Caption = string.Format("{1} Message(s)", showMessagesCommand.Checked, list1.DataSource.Count((x) => x.Type == MessageType.Info));

                    }
                };

                // On a change of Checked, the filter is rebuilt on the existing wrapper and the
                // controller reloads it. Nothing happens unless the source is already a
                // FilteredList.
                showErrorsCommand.PropertyChanged += (s1, e1) =>
                {
                    if (e1.PropertyName != "Checked") return;
                    if (errorListGrid.SourceController.DataSource == null) return;

                    if (!(errorListGrid.SourceController.DataSource is FilteredList)) return;

                    FilteredList list1 = errorListGrid.SourceController.DataSource as FilteredList;
                    list1.SetFilter((x) =>
                    {
                        if (showErrorsCommand.Checked && x.Type == MessageType.Error) return true;
                        else if (showWarningsCommand.Checked && x.Type == MessageType.Warning) return true;
                        else if (showMessagesCommand.Checked && x.Type == MessageType.Info) return true;
                        else return false;

                    }, groupByCommand.Checked);
                    errorListGrid.SourceController.ReloadDataSource();
                    // The count is taken from the unfiltered source, so turning the toggle off
                    // leaves the number unchanged.
                    showErrorsCommand.Caption = string.Format("{1} Error(s)", showErrorsCommand.Checked, list1.DataSource.Count((x) => x.Type == MessageType.Error));

                };
                // Same rebuild as the errors toggle. The caption set here reads "N Warnings",
                // while the DataSourceChanged handler writes "N Warning(s)".
                showWarningsCommand.PropertyChanged += (s1, e1) =>
                {
                    if (e1.PropertyName != "Checked") return;
                    if (errorListGrid.SourceController.DataSource == null) return;

                    if (!(errorListGrid.SourceController.DataSource is FilteredList)) return;

                    FilteredList list1 = errorListGrid.SourceController.DataSource as FilteredList;
                    list1.SetFilter((x) =>
                    {
                        if (showErrorsCommand.Checked && x.Type == MessageType.Error) return true;
                        else if (showWarningsCommand.Checked && x.Type == MessageType.Warning) return true;
                        else if (showMessagesCommand.Checked && x.Type == MessageType.Info) return true;
                        else return false;

                    }, groupByCommand.Checked);
                    errorListGrid.SourceController.ReloadDataSource();
                    showWarningsCommand.Caption = string.Format("{1} Warnings", showWarningsCommand.Checked, list1.DataSource.Count((x) => x.Type == MessageType.Warning));

                };
                // Same rebuild as the errors toggle, with the info count written to the caption.
                showMessagesCommand.PropertyChanged += (s1, e1) =>
                {
                    if (e1.PropertyName != "Checked") return;
                    if (errorListGrid.SourceController.DataSource == null) return;

                    if (!(errorListGrid.SourceController.DataSource is FilteredList)) return;

                    FilteredList list1 = errorListGrid.SourceController.DataSource as FilteredList;
                    list1.SetFilter((x) =>
                    {
                        if (showErrorsCommand.Checked && x.Type == MessageType.Error) return true;
                        else if (showWarningsCommand.Checked && x.Type == MessageType.Warning) return true;
                        else if (showMessagesCommand.Checked && x.Type == MessageType.Info) return true;
                        else return false;

                    }, groupByCommand.Checked);
                    errorListGrid.SourceController.ReloadDataSource();
                    showMessagesCommand.Caption = string.Format("{1} Message(s)", showMessagesCommand.Checked, list1.DataSource.Count((x) => x.Type == MessageType.Info));

                };
                // Switching grouping rebuilds the rows as flat or grouped; the captions are left
                // as they are.
                groupByCommand.PropertyChanged += (s1, e1) =>
                {
                    if (e1.PropertyName != "Checked") return;
                    if (errorListGrid.SourceController.DataSource == null) return;

                    if (!(errorListGrid.SourceController.DataSource is FilteredList)) return;

                    FilteredList list1 = errorListGrid.SourceController.DataSource as FilteredList;
                    list1.SetFilter((x) =>
                    {
                        if (showErrorsCommand.Checked && x.Type == MessageType.Error) return true;
                        else if (showWarningsCommand.Checked && x.Type == MessageType.Warning) return true;
                        else if (showMessagesCommand.Checked && x.Type == MessageType.Info) return true;
                        else return false;

                    }, groupByCommand.Checked);
                    errorListGrid.SourceController.ReloadDataSource();
                };
                // Setting this empty list starts the wrapping described above, so the captions
                // begin at "0 Error(s)", "0 Warning(s)" and "0 Message(s)".
                ctrl.DataSource = items;


                if (ServiceProvider != null)
                {
                    // InitSubsettings seeds the designer size and location as defaults. The stored
                    // values are then read back, so the first run keeps the designer layout. They
                    // are kept for the user on this machine, as the add-in has no database.
                    var entry = ServiceProvider.GetService<ISettingsEntries>()["Forms"]["ExcelServiceForm"];
                    entry.InitSubsettings("Size", SettingsScope.UserMachine, this.Size);
                    entry.InitSubsettings("Location", SettingsScope.UserMachine, this.Location);
                    this.Size = entry["Size"].GetValue<Size>();
                    this.Location = entry["Location"].GetValue<System.Drawing.Point>();
                }
                // Formatting is enabled so the Format handler runs. The format string has no
                // placeholder, so the caption is always "Services - Bramelor Rate Processing Kit",
                // whatever the page's Text is.
                _captionBinding = this.DataBindings.Add("Text",this.preProcessingServicesUserControl1, "Text",true);
                _captionBinding.Format += (x, y) =>
                {
                    y.Value = string.Format("Services - Bramelor Rate Processing Kit", y.Value);
                };
                // Pushes the formatted caption now rather than waiting for the source property to
                // change.
                _captionBinding.ReadValue();
                // Must run last: checking the Services button goes through the page switch
                // handler, which replaces the binding created just above.
                InitializeWizard();
            }
        }

        /// <summary>
        /// Size and location are saved only while the form is visible and a provider exists; those
        /// entries were created by InitSubsettings in OnLoad. Mapping parameters are saved in every
        /// case.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.Visible && ServiceProvider != null)
            {
                var srvEntry = ServiceProvider.GetService<ISettingsEntries>();
                var entry = srvEntry["Forms"]["ExcelServiceForm"];
                entry["Size"].Value = this.Size;
                entry["Location"].Value = this.Location;
            }
            mappingUserControl1.SaveMappingParameters();
            base.OnClosing(e);
        }

        /// <summary>
        /// The list's own contents are the rows the grid shows, and DataSource holds the full
        /// result list; SetFilter rebuilds the contents from DataSource each time.
        /// </summary>
        private class FilteredList : List<MessageItem>
        {
            public delegate bool ItemFilter(MessageItem item);

            private List<MessageItem> _dataSource;

            public FilteredList(List<MessageItem> dataSource)
            {
                _dataSource = dataSource;

            }

            /// <summary>
            /// Clears and refills the list. Without grouping, it adds the matching items in source
            /// order. With grouping, it adds one new parent per distinct message text, placing
            /// every matching item with that text under it. For example, Error "x", Warning "x" and
            /// Info "y" give parent "x" with two children and parent "y" with none.
            /// </summary>
            public void SetFilter(ItemFilter filter, bool groupBy)
            {

                Clear();
                if (!groupBy)
                {
                    this.AddRange(this.DataSource.Where((x) => filter(x)));
                }
                else
                {
                    var list = DataSource.Where((x) => filter(x)).ToArray();
                    var messValues = list.Select((x) => x.Message).Distinct();
                    foreach (var message in messValues)
                    {
                        // The parent takes its type from the first matching item with that
                        // message, so in the example above parent "x" is an Error.
                        Add(new MessageItem(message, list.First((x) => x.Message == message).Type));
                    }


                    foreach (var mi in this)
                    {
                        // Children are rebuilt from the filtered array, so hidden types never
                        // appear under a parent.
                        mi.Childs = new List<MessageItem>(list.Where((x) => mi.Message == x.Message));

                    }

                    foreach (var mi in this)
                    {
                        // A group with a single member loses its child list and shows as a plain
                        // row instead of a parent with one copy of itself.
                        if (mi.Childs.Count == 1) mi.Childs.Clear();
                    }
                }

            }

            public List<MessageItem> DataSource
            {
                get { return _dataSource; }
            }

        }

        /// <summary>
        /// True when "Show results in MS Excel" is unchecked.
        /// </summary>
        internal bool RunDataManager { get { return !cCheckBox1.Checked; } }
        internal CCheckBox ResultToExcel { get { return cCheckBox1; } }
        /// <summary>
        /// When the message list is shown, panel1 docks Top above the grid; when it is hidden,
        /// panel1 fills the form.
        /// </summary>
        internal bool ShowMessageList { get { return errorListGrid.Visible; } set { errorListGrid.Visible = value; panel1.Dock = value ? DockStyle.Top : DockStyle.Fill; } }

        /// <summary>
        /// Both radio buttons share one handler. Setting Checked raises it, so the services page
        /// becomes the starting page.
        /// </summary>
        private void InitializeWizard()
        {
            cRadioButton1.CheckedChanged += new EventHandler(cRadioButton1_CheckedChanged);
            cRadioButton2.CheckedChanged += new EventHandler(cRadioButton1_CheckedChanged);
            cRadioButton1.Checked = true;
        }

        /// <summary>
        /// Runs for the button that became checked and again for the one that became unchecked; the
        /// unchecked call returns at once. The old caption binding is removed before a new one is
        /// added, so two bindings never write to Text together.
        /// </summary>
        private void cRadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            CRadioButton radioButton = sender as CRadioButton;
            if (!radioButton.Checked) return;
            if (_captionBinding != null)
            {
                this.DataBindings.Remove(_captionBinding);
                _captionBinding = null;
            }
            switch (radioButton.Name)
            {
                case "cRadioButton1":
                    preProcessingServicesUserControl1.Visible = true;
                    mappingUserControl1.Visible = false;
                    // The services page refreshes its own result-to-Excel state when it is shown
                    // again.
                    preProcessingServicesUserControl1.UpdateResultToExcel();
                    _captionBinding = this.DataBindings.Add("Text", this.preProcessingServicesUserControl1, "Text", true);
                    _captionBinding.Format += (x, y) =>
                    {
                        y.Value = string.Format("Services - Bramelor Rate Processing Kit", y.Value);
                    };
                    _captionBinding.ReadValue();
                    break;
                case "cRadioButton2":
                    preProcessingServicesUserControl1.Visible = false;
                    mappingUserControl1.Visible = true;
                    // The mapping page disables the Excel checkbox and forces the message list to
                    // show, with panel1 docked Top.
                    ResultToExcel.Enabled = false;
                    ShowMessageList = true;
                    _captionBinding = this.DataBindings.Add("Text", this.mappingUserControl1, "Text", true);
                    _captionBinding.Format += (x, y) =>
                    {
                        // Unlike the services caption, this format uses {0}: a page Text of
                        // "Mapping" gives "Mapping - Bramelor Rate Processing Kit".
                        y.Value = string.Format("{0} - Bramelor Rate Processing Kit", y.Value);
                    };
                    _captionBinding.ReadValue();
                    break;
                case "cRadioButton3":
                    preProcessingServicesUserControl1.Visible = false;
                    mappingUserControl1.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Toolbar toggle that switches grouping. Executing it only raises
        /// PropertyChanged("Checked"), and the form's handler rebuilds the rows. It does not set
        /// CommandState, while the three show commands start checked.
        /// </summary>
        private class GroupByCommand : BramelorGridCommand
        {
            public GroupByCommand(ITypedServiceProvider serviceProvider)
                : base(serviceProvider)
            {
                ShowInGridToolbar = true;
                Caption = "By groups";
                ToolBarButtonsStyle = ToolBarButtonsStyles.SmallCheck;
                Image = Bramelor.Interconnect.Properties.Resources.GroupBy.Resize(new Size(16, 16));
            }

            protected override void PerformExecute()
            {
                OnPropertyChanged("Checked");
            }

            /// <summary>
            /// Checked is derived from CommandState and has no setter, so the toolbar's state
            /// change is the only way to flip it.
            /// </summary>
            public bool Checked
            {
                get
                {
                    return CommandState == CheckState.Checked;
                }

            }


        }

        /// <summary>
        /// Starts checked, so errors are shown before the user touches the toolbar; executing it
        /// raises PropertyChanged("Checked") for the form's handler.
        /// </summary>
        private class ShowErrorsCommand : BramelorGridCommand
        {

            public ShowErrorsCommand(ITypedServiceProvider serviceProvider)
                : base(serviceProvider)
            {
                ShowInGridToolbar = true;
                Caption = "Error(s)";
                Image = Bramelor.Interconnect.Properties.Resources.Error1.Resize(new Size(16, 16));
                ToolBarButtonsStyle = ToolBarButtonsStyles.SmallCheck;
                CommandState = CheckState.Checked;
            }

            protected override void PerformExecute()
            {
                OnPropertyChanged("Checked");
            }

            public bool Checked
            {
                get
                {
                    return CommandState == CheckState.Checked;
                }

            }

        }

        /// <summary>
        /// Same pattern as the errors toggle, for Info items.
        /// </summary>
        private class ShowMessagesCommand : BramelorGridCommand
        {
            public ShowMessagesCommand(ITypedServiceProvider serviceProvider)
                : base(serviceProvider)
            {
                ShowInGridToolbar = true;
                Caption = "Message(s)";
                Image = Bramelor.Interconnect.Properties.Resources.Information.Resize(new Size(16, 16));
                ToolBarButtonsStyle = ToolBarButtonsStyles.SmallCheck;
                CommandState = CheckState.Checked;
            }

            protected override void PerformExecute()
            {
                OnPropertyChanged("Checked");
            }

            public bool Checked
            {
                get
                {
                    return CommandState == CheckState.Checked;
                }
            }
        }

        /// <summary>
        /// Same pattern as the errors toggle, for Warning items.
        /// </summary>
        private class ShowWarningsCommand : BramelorGridCommand
        {

            public ShowWarningsCommand(ITypedServiceProvider serviceProvider)
                : base(serviceProvider)
            {
                ShowInGridToolbar = true;
                Caption = "Warning(s)";
                Image = Bramelor.Interconnect.Properties.Resources.Warning.Resize(new Size(16, 16));
                ToolBarButtonsStyle = ToolBarButtonsStyles.SmallCheck;
                CommandState = CheckState.Checked;
            }

            protected override void PerformExecute()
            {
                OnPropertyChanged("Checked");
            }

            public bool Checked
            {
                get
                {
                    return CommandState == CheckState.Checked;
                }
            }

        }

        /// <summary>
        /// If Tag holds another form, only that form is hidden and this one stays as it is.
        /// Otherwise, focus is moved from a ref-edit ComboEdit to the Process button, and the form
        /// is hidden with the flag set so that Application_WorkbookActivate will show it again.
        /// </summary>
        private void workbook_Deactivate()
        {
            if (Tag is Form)
            {
                (Tag as Form).Hide();
                return;
            }

            if (ActiveControl is ContainerControl)
            {
                if ((ActiveControl as ContainerControl).ActiveControl is Bramelor.UI.Editors.ComboEdit &&
                      ((ActiveControl as ContainerControl).ActiveControl as Bramelor.UI.Editors.ComboEdit).Behavior is Bramelor.Excel.RefEditBehavior)
                {
                    cButton1.Select();
                }
            }
            if (Visible)
            {
                _hideByDeactivate = true;
                Hide();
            }
        }

        /// <summary>
        /// True only when the last hide came from workbook deactivation; minimizing sets it to
        /// false so that reactivation does not bring the form back.
        /// </summary>
        private bool _hideByDeactivate = false;

        /// <summary>
        /// Cancel is left unchanged, so Excel goes on closing. WorkbookClosed is set before Close
        /// so the closing path can see that the workbook is going away.
        /// </summary>
        void Workbook_BeforeClose(ref bool Cancel)
        {
            WorkbookClosed = true;
            if (Tag is Form)
            {
                (Tag as Form).Close();
            }

            Close();
        }

        /// <summary>
        /// Minimizing hides the form instead of leaving it minimized, and clears the deactivation
        /// flag, so only an explicit show brings it back.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (WindowState == FormWindowState.Minimized)
            {
                if (ActiveControl is ContainerControl)
                {
                    if ((ActiveControl as ContainerControl).ActiveControl is Bramelor.UI.Editors.ComboEdit &&
                          ((ActiveControl as ContainerControl).ActiveControl as Bramelor.UI.Editors.ComboEdit).Behavior is Bramelor.Excel.RefEditBehavior)
                    {
                        cButton1.Select();
                    }
                }
                _hideByDeactivate = false;
                Hide();
            }
        }

        /// <summary>
        /// Workbooks are matched by Name. For this workbook, a Tag form is made visible and the
        /// method returns; otherwise this form is shown only if deactivation hid it. For example,
        /// switching away hides it and coming back shows it, but after a minimize it stays hidden.
        /// </summary>
        private void Application_WorkbookActivate(Workbook Wb)
        {

            if (Wb.Name == Workbook.Name)
            {
                if (Tag is Form)
                {
                    (Tag as Form).Visible = true;
                    return;
                }
            }
            if (Wb.Name == Workbook.Name)
            {
                if (_hideByDeactivate)
                    Visible = true;
            }

        }

        /// <summary>
        /// Removal works with new delegate instances because delegates compare equal by target and
        /// method. Focus leaves any ref-edit editor before teardown, and clearing Workbook makes a
        /// second call do nothing.
        /// </summary>
        private void OnDisposing()
        {
            if (Workbook != null)
            {
                Workbook.Deactivate -= new Bramelor.Excel.Interop.WorkbookEvents_DeactivateEventHandler(workbook_Deactivate);
                Workbook.Application.WorkbookActivate -= new Bramelor.Excel.Interop.AppEvents_WorkbookActivateEventHandler(Application_WorkbookActivate);
                Workbook.BeforeClose -= new Bramelor.Excel.Interop.WorkbookEvents_BeforeCloseEventHandler(Workbook_BeforeClose);

                if (this.ActiveControl is ContainerControl)
                {
                    if ((this.ActiveControl as ContainerControl).ActiveControl is Bramelor.UI.Editors.ComboEdit &&
                          ((this.ActiveControl as ContainerControl).ActiveControl as Bramelor.UI.Editors.ComboEdit).Behavior is Bramelor.Excel.RefEditBehavior)
                    {
                        cButton1.Select();
                    }
                }

                Workbook = null;
            }



        }
        /// <summary>
        /// Runs from the Disposed event hooked in OnLoad; the null check and reset keep the
        /// behavior from being disposed twice.
        /// </summary>
        private void OnDisposed()
        {
            if (_defaultRefeditBehavior != null)
            {
                _defaultRefeditBehavior.Dispose();
                _defaultRefeditBehavior = null;
            }
        }

        /// <summary>
        /// PropertyChanged is raised only when the value actually changes; setting the same value
        /// again is silent.
        /// </summary>
        private bool _hasChanges = false;
        [Browsable(false)]
        public bool HasChanges
        {
            get
            {
                return _hasChanges;
            }
            set
            {
                if (_hasChanges != value)
                {
                    _hasChanges = value;
                    if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("HasChanges"));
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Copies nothing and checks for subscribers first, so raising the event with no listeners
        /// does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Uses the grid's current row. If a row is selected and its range is not null, the sheet
        /// holding that range is activated when it is not already the active sheet, and then the
        /// range is scrolled into view and selected.
        /// </summary>
        private void PerformClick()
        {
            ListController<MessageItem> ctrl = errorListGrid.SourceController as ListController<MessageItem>;
            if (ctrl.CurrentRowIndex != -1 && ctrl.CurrentRow.GetRange() != null)
            {
                Bramelor.Excel.Interop.Range range = ctrl.CurrentRow.GetRange();
                if (!object.ReferenceEquals(range.Application.ActiveSheet, range.Parent)) (range.Parent as Bramelor.Excel.Interop._Worksheet).Activate();
                range.Show();
                range.Select();
            }
        }
        private void serviceListGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// A click on cell content, such as the Address link column, jumps to the row's range.
        /// </summary>
        private void bramelorGrid1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            PerformClick();

        }

        /// <summary>
        /// A double click anywhere on the grid takes the same jump path as a content click.
        /// </summary>
        private void bramelorGrid1_GridDoubleClicked(object sender, EventArgs e)
        {
            PerformClick();

        }

        private void cLinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
        }

        private void cButton1_Click(object sender, EventArgs e)
        {
            RunCommand();
        }

        /// <summary>
        /// Only the mapping page stores its parameters before a run; the services page has nothing
        /// to save here.
        /// </summary>
        private void ReSaveAllDataToDataSet()
        {
            IPreprocessingServiceControl pageControl = null;
            if (preProcessingServicesUserControl1.Visible)
                pageControl = preProcessingServicesUserControl1; else
                if (mappingUserControl1.Visible) pageControl = mappingUserControl1; 

            if (pageControl is MappingUserControl)
            {
                MappingUserControl mappingUserControl = pageControl as MappingUserControl;
                mappingUserControl.SaveAllMappingParameters();
            }
        }
        /// <summary>
        /// A second call while a command is active only requests cancellation. Otherwise it checks
        /// all ranges, picks the visible page, clears the grid, validates and saves, then starts
        /// the page's command asynchronously. If neither page is visible, nothing runs.
        /// </summary>
        private void RunCommand()
        {

            if (_activeCommand != null)
            {
                _activeCommand.CancelAsync();
                return;
            }
            _defaultRefeditBehavior.CheckingAllRanges();
            IPreprocessingServiceControl pageControl = null;
            if (preProcessingServicesUserControl1.Visible)
                pageControl = preProcessingServicesUserControl1;
            else if (mappingUserControl1.Visible) pageControl = mappingUserControl1; else return;

            // A fresh empty list goes through the DataSourceChanged wrapping, which resets the
            // rows and captions before validation.
            this.errorListGrid.SourceController.DataSource = new List<MessageItem>();
            // On the services page only the active context control is validated; the mapping page
            // validates itself.
            Control errorMarginControl = pageControl is PreProcessingServicesUserControl ? (pageControl as PreProcessingServicesUserControl).ActiveContextControl : pageControl as Control;
            // The first callback reports invalid data and the second reports empty required
            // fields, each as an error balloon on Process shown for 5000 ms; failed validation
            // ends the run before anything is saved.
            if (!errorMarginControl.ValidateActiveContext(() => cButton1.ShowBalloon("Incorrect data in field(s)",
                                 "Please correct all errors and try again",
                                  ToolTipIcon.Error,
                                 AnchorStyles.Top,
                                  cButton1.ClientRectangle,
                                 5000),
                                  () => cButton1.ShowBalloon("Required fields are empty",
                                 "Please fill in all required field marked in yellow color",
                                  ToolTipIcon.Error,
                                 AnchorStyles.Top,
                                  cButton1.ClientRectangle,
                                 5000)
                                 ))                                                               
                return;
            ReSaveAllDataToDataSet();

            MessageBoxEventArgs args;
            // If the page returns no command, _activeCommand stays null, so the next click tries
            // again rather than cancelling.
            _activeCommand = pageControl.GetCommand();
            if (_activeCommand == null)
            {
                args = new MessageBoxEventArgs(ModalLevel.Sheet, System.Windows.Forms.MessageBoxIcon.Error, DialogButtons.OK,
                    "Error", "We sorry, command not implemented.", null, null, null);
                MessageBoxDialog.ShowModal(this, args);
            }
            else
            {
                int retValue = -1;
                List<MessageItem> list = null;
                // UserState is read as an object array holding a result code at index 0 and the
                // message list at index 1. Each report replaces the grid source, so partial
                // results appear as they arrive, and the last values are kept for the completion
                // handler.
                _activeCommand.ExecuteProgressChanged += (sender2, e2) =>
                {
                    retValue = (int)(e2.UserState as object[])[0];
                    list = (e2.UserState as object[])[1] as List<MessageItem>;
                    errorListGrid.SourceController.DataSource = list;

                };
                // Re-enables the UI in every case. Errors show a dialog with the inner message and
                // the technical details; a cancelled run gets no summary. In both cases
                // _activeCommand is cleared at the end.
                _activeCommand.ExecuteCompleted += (sender3, e3) =>
                {

                    cButton1.Enabled = true;
                    preProcessingServicesUserControl1.UIEnabled = true;
                    if (e3.Error != null)
                    {

                        args = new MessageBoxEventArgs(ModalLevel.Sheet, System.Windows.Forms.MessageBoxIcon.Error, DialogButtons.OK,
                         "Preprocessing", "Operation down.", e3.Error.InnerException != null ? e3.Error.InnerException.Message : string.Empty
                         , null, e3.Error.GetTechnicalInfo());
                        MessageBoxDialog.ShowModal(this, args);
                    }
                    else if (!e3.Cancelled)
                    {

                        // Code 0 prepends an Info summary to a copy of the list. For example, 2
                        // errors and 1 warning give "Processed with 2 error(s), 1 warning(s), 0
                        // message(s)". That summary is itself an Info item, so the Message(s)
                        // caption then counts 1.
                        if (retValue == 0)
                        {

                            string work = string.Format("Processed with {0} error(s), {1} warning(s), {2} message(s)", list.Count((x) => x.Type == MessageType.Error), list.Count((x) => x.Type == MessageType.Warning), list.Count((x) => x.Type == MessageType.Info));

                            MessageItem mi = new MessageItem(work, MessageType.Info);
                            var newList = new List<MessageItem>(list);
                            newList.Insert(0, mi);
                            errorListGrid.SourceController.DataSource = newList;
                        }
                        else
                        {
                            // Codes 1 and 2 produce the "Processed" summary and 3 produces
                            // "Canceled". Any other code, including the -1 left when no progress
                            // was reported, adds no summary.
                            string resultMessage = null;
                            if (retValue == 2)
                            {

                                resultMessage = string.Format("Processed with {0} error(s), {1} warning(s), {2} message(s)",
                                   list.Count((x) => x.Type == MessageType.Error),
                                   list.Count((x) => x.Type == MessageType.Warning),
                                   list.Count((x) => x.Type == MessageType.Info));
                            }
                            else if (retValue == 1)
                            {

                                resultMessage = string.Format("Processed with {0} error(s), {1} warning(s), {2} message(s)",
                                    list.Count((x) => x.Type == MessageType.Error),
                                    list.Count((x) => x.Type == MessageType.Warning),
                                    list.Count((x) => x.Type == MessageType.Info));
                            }
                            else if (retValue == 3)
                            {
                                resultMessage = string.Format("Canceled with {0} error(s), {1} warning(s), {2} message(s)",
                                                                    list.Count((x) => x.Type == MessageType.Error),
                                                                    list.Count((x) => x.Type == MessageType.Warning),
                                                                    list.Count((x) => x.Type == MessageType.Info));
                            }

                            // The raw list is assigned first and then replaced by the copy with
                            // the summary, when there is one; each assignment is wrapped again by
                            // DataSourceChanged.
                            errorListGrid.SourceController.DataSource = list;
                            if (resultMessage != null)
                            {

                                MessageItem mi = new MessageItem(resultMessage, MessageType.Info);

                                var newList = new List<MessageItem>(list);
                                newList.Insert(0, mi);
                                errorListGrid.SourceController.DataSource = newList;
                            }
                        }



                    }
                    // Clearing the active command lets the next Process click start a new run
                    // instead of cancelling.
                    _activeCommand = null;
                    cButton1.Text = "Process";
                };
                // Process and the services page stay disabled until the completion handler
                // re-enables them.
                preProcessingServicesUserControl1.UIEnabled = false;
                cButton1.Enabled = false;
                _activeCommand.ExecuteAsync();
            }


        }

        /// <summary>
        /// Toggles only the grid's visibility; unlike ShowMessageList, it leaves panel1's docking
        /// unchanged.
        /// </summary>
        private void cLinkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            errorListGrid.Visible = !errorListGrid.Visible;
        }

        /// <summary>
        /// Shows or hides the page area and flips the arrow: "^" while it is visible, "v" while it
        /// is hidden.
        /// </summary>
        private void cButton4_Click(object sender, EventArgs e)
        {
            panel1.Visible = !panel1.Visible;
            if (panel1.Visible) cButton4.Text = "^"; else cButton4.Text = "v";
        }
    }
}
