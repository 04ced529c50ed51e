/*
 * Hosts an SQL editor control inside an application window and links it to a database source when
 * the window infrastructure is set up. Under an SQLEditorTree, the control's connection events go
 * to the tree's handlers, which share the tree's manager. Under any other tree, the window takes
 * the parent window's DbManager if there is one, and may start the profiler according to a stored
 * setting. Each refresh starts the editor's operation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.Application;
using BLToolkit.Data;

namespace Bramelor.UI
{
    public class SQLEditorWindow : ApplicationWindow
    {
        private SQLEditorControl sqlEditorControl1;
        private BLToolkit.Data.DbManager _currentDbManager = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Builds a fresh bitmap from the icon resource and resizes it to 16 by 16 on every read.
        /// </summary>
        public static System.Drawing.Image InstrumentImage
        {
            get
            {
                return Bramelor.Properties.Resources.Designer.ToBitmap()
                    .Resize(new Size(16, 16))
                    ;
            }
        }
        /// <summary>
        /// Reads the toggle state from the ActivateAutoStartProfilerCommand that the settings
        /// entries hold under "AutoStartProfilerCommand".
        /// </summary>
        private bool EnableAutoStartProfiler
        {
            get
            {
                return Infrastructure.Tree.ServiceProvider.GetService<Bramelor.Application.Settings.ISettingsEntries>()["AutoStartProfilerCommand"].GetValue<ActivateAutoStartProfilerCommand>().EnableAutoStartProfiler;
            }
        }
        public SQLEditorWindow()
        {
            InitializeComponent();
        }

        protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            base.InitializeWindowInfrastructure(infrastructure);

            // Editing is switched off and the command bar is shown whichever tree holds the
            // window.
            infrastructure.Editing = false;
            infrastructure.CommandBarVisible = true;
            if (infrastructure.Tree is SQLEditorTree)
            {
                sqlEditorControl1.StartNewConnection += new EventHandler<SQLEditorControl.ConnectionOptionEventArgs>(
                ((SQLEditorTree)infrastructure.Tree).SQLEditorTree_StartNewConnection);
                sqlEditorControl1.EndNewConnection += new EventHandler<SQLEditorControl.ConnectionOptionEventArgs>(
                ((SQLEditorTree)infrastructure.Tree).SQLEditorTree_EndNewConnection);
            }
            else
            {
                // If the parent window has no DbManager, no manager is assigned and the profiler
                // mode is left unchanged.
                if (infrastructure.Parent.UIWindow.DbManager != null)
                {
                    _currentDbManager = infrastructure.Parent.UIWindow.DbManager;
                    this.sqlEditorControl1.LocalDbManager = _currentDbManager;

                    // The profiler is started only when the stored toggle is on, and only once a
                    // manager has been assigned.
                    if (EnableAutoStartProfiler)
                        this.sqlEditorControl1.SQLProfilerMode = SQLEditorControl.ProfilerMode.Started;
                }
            }
        }
        void sqlEditorControl1_StartNewConnection(object sender, SQLEditorControl.ConnectionOptionEventArgs e)
        {
            e.Tag = this._currentDbManager;
        }
        protected internal override void OnRefresh(EventArgs e)
        {
            base.OnRefresh(e);
            // The editor control starts its operation after the base refresh has run.
            this.sqlEditorControl1.StartOperation();
        }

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
            this.sqlEditorControl1 = new SQLEditorControl();
            this.BasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add(this.sqlEditorControl1);
            this.BasePanel.Size = new System.Drawing.Size(553, 245);
            // 
            // sqlEditorControl1
            // 
            this.sqlEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sqlEditorControl1.Location = new System.Drawing.Point(0, 0);
            this.sqlEditorControl1.Name = "sqlEditorControl1";
            this.sqlEditorControl1.Size = new System.Drawing.Size(553, 245);
            this.sqlEditorControl1.TabIndex = 0;
            // 
            // SQLEditorWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "SQLEditorWindow";
            this.Size = new System.Drawing.Size(558, 345);
            this.BasePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
