using System;
using System.Data;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Application.Tests;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;

namespace RawDataManager.FilterForm
{
    /// <summary>
    /// Test window for the custom filter: the sample carriers in a grid, with the binding navigator
    /// on the window's toolbar. The navigator's Filter button, or a value chosen in a column
    /// header, opens the filter form, whose conditions filter the grid's rows.
    /// </summary>
    public class TestCustomFilterWindow : ApplicationWindow
    {
        private BramelorGrid bramelorGrid1;
        private CToolStripBindingNavigator cToolStripBindingNavigator1;
        private BindingSource bindingSource1;
        private System.ComponentModel.IContainer components = null;

        public TestCustomFilterWindow()
        {
            InitializeComponent();
        }

        protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            base.InitializeWindowInfrastructure(infrastructure);
            infrastructure.CommandBarVisible = true;

            // The filter form takes its fields from the table the binding source names in its
            // DataSet; the grid shows the same view, so the filter set on the source filters it.
            DataTable table = new DataTable("Carriers");
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Carrier name");
            table.Columns.Add("Account manager");
            table.Columns.Add("Country");
            object[,,] carriers = GridArrays.BuildCarrierList();
            for (int i = 0; i < carriers.GetLength(0); i++)
                table.Rows.Add(carriers[i, 0, 0], carriers[i, 1, 0], carriers[i, 2, 0], carriers[i, 3, 0]);
            DataSet set = new DataSet();
            set.Tables.Add(table);
            bindingSource1.DataSource = set;
            bindingSource1.DataMember = table.TableName;

            foreach (DataColumn column in table.Columns)
            {
                BramelorGrigComboEditColumn gridColumn = new BramelorGrigComboEditColumn { DataPropertyName = column.ColumnName, Name = column.ColumnName, HeaderText = column.ColumnName, Width = 150 };
                if (column.DataType == typeof(int))
                    gridColumn.Behavior = new NumericBehavior { TypeCode = TypeCode.Int32, TextFormat = "0" };
                bramelorGrid1.Columns.Add(gridColumn);
            }
            DataViewController controller = new DataViewController();
            controller.DataSource = bindingSource1.List;
            bramelorGrid1.SourceController = controller;

            cToolStripBindingNavigator1.FilterNotify = bramelorGrid1.Grid;
            cToolStripBindingNavigator1.AddStandardItems();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bramelorGrid1 = new BramelorGrid();
            this.cToolStripBindingNavigator1 = new CToolStripBindingNavigator();
            this.bindingSource1 = new BindingSource(this.components);
            this.BasePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add(this.bramelorGrid1);
            // 
            // bramelorGrid1
            // 
            this.bramelorGrid1.Dock = DockStyle.Fill;
            this.bramelorGrid1.GridMode = GridMode.ReadOnly;
            this.bramelorGrid1.HeaderText = "Carriers";
            this.bramelorGrid1.Name = "bramelorGrid1";
            this.bramelorGrid1.ShowFilterPanel = false;
            this.bramelorGrid1.TabIndex = 0;
            // 
            // cToolStripBindingNavigator1
            // 
            this.cToolStripBindingNavigator1.BindingSource = this.bindingSource1;
            this.cToolStripBindingNavigator1.ToolStrip = this.toolStripMain;
            // 
            // TestCustomFilterWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "TestCustomFilterWindow";
            this.BasePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
