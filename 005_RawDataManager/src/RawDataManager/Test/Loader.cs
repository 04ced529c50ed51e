using System;
using System.Data;
using System.Windows.Forms;

using Bramelor.Application;
using Bramelor.UI.Grid;
using Bramelor.UI.Editors;

namespace RawDataManager.Test
{
    /// <summary>
    /// The data window of every RawDataManager tab, the root of TestDataTree. Its first init
    /// parameter names the container table it shows.
    /// </summary>
    public class Loader : ApplicationWindow
    {
        private BramelorGrid dataGrid;

        public Loader()
        {
            InitializeComponent();
        }

        protected override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            base.InitializeWindowInfrastructure(infrastructure);
            infrastructure.Editing = false;
            infrastructure.CommandBarVisible = true;

            var name = infrastructure.InitParams != null && infrastructure.InitParams.Length > 0 ? infrastructure.InitParams[0] as string : null;
            var tables = DataImporter.GetInstance().GetContainer().Tables;
            if (!string.IsNullOrEmpty(name) && tables.Contains(name))
                ShowTable(tables[name]);
        }

        /// <summary>
        /// The table's columns become the grid's, read only, and the tab takes its name.
        /// </summary>
        private void ShowTable(DataTable table)
        {
            Infrastructure.Name = table.TableName;
            dataGrid.HeaderText = table.TableName;
            dataGrid.Columns.Clear();
            foreach (DataColumn column in table.Columns)
            {
                dataGrid.Columns.Add(new BramelorGrigComboEditColumn
                {
                    BehaviorStyle = ComboEditBehaviorStyle.FreeText,
                    DataPropertyName = column.ColumnName,
                    HeaderText = column.ColumnName,
                    Name = column.ColumnName,
                    ReadOnly = true,
                    Width = 100
                });
            }
            var controller = new DataViewController();
            controller.DataSource = table.DefaultView;
            dataGrid.SourceController = controller;
        }

        private void InitializeComponent()
        {
            this.dataGrid = new BramelorGrid();
            this.BasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add(this.dataGrid);
            // 
            // dataGrid
            // 
            this.dataGrid.Dock = DockStyle.Fill;
            this.dataGrid.GridMode = GridMode.ReadOnly;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ShowFilterPanel = false;
            this.dataGrid.TabIndex = 0;
            // 
            // Loader
            // 
            this.Name = "Loader";
            this.Size = new System.Drawing.Size(558, 345);
            this.BasePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
