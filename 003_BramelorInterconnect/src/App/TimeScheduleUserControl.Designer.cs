using Bramelor.UI.Grid;
namespace Bramelor.Interconnect.App {
    partial class TimeScheduleUserControl {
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.timeSceduleGrid = new Bramelor.UI.Grid.BramelorGrid();
            this.bramelorGridColorTextColumn1 = new Bramelor.UI.Grid.BramelorGridColorTextColumn();
            this.bramelorGrigComboEditColumn1 = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
            this.SuspendLayout();
            // 
            // timeSceduleGrid
            // 
            this.timeSceduleGrid.Columns.AddRange(new Bramelor.UI.Grid.BramelorGridColumnBase[] {
            this.bramelorGridColorTextColumn1,
            this.bramelorGrigComboEditColumn1});
            this.timeSceduleGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeSceduleGrid.FilterEditorType = typeof(Bramelor.UI.Grid.FilterFormBase);
            this.timeSceduleGrid.FrozenColumnsCount = 0;
            this.timeSceduleGrid.FrozenTotals = false;
            this.timeSceduleGrid.GridMode = Bramelor.UI.Grid.GridMode.EditFilter;
            this.timeSceduleGrid.HeaderText = "Header";
            this.timeSceduleGrid.ImportanceProperty = "";
            this.timeSceduleGrid.Location = new System.Drawing.Point(0, 0);
            this.timeSceduleGrid.Name = "bramelorGrid1";
            this.timeSceduleGrid.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.timeSceduleGrid.Selectable = false;
            this.timeSceduleGrid.SettingsKey = null;
            this.timeSceduleGrid.ShowCommandsInToolbar = true;
            this.timeSceduleGrid.ShowFilterPanel = false;
            this.timeSceduleGrid.ShowHeaders = true;
            this.timeSceduleGrid.ShowHorizontalFrames = true;
            this.timeSceduleGrid.ShowVerticalFrames = true;
            this.timeSceduleGrid.Size = new System.Drawing.Size(313, 250);
            this.timeSceduleGrid.SourceController = null;
            this.timeSceduleGrid.TabIndex = 6;
            this.timeSceduleGrid.Text = "bramelorGrid1";
            this.timeSceduleGrid.TotalProperty = "";
            // 
            // bramelorGridColorTextColumn1
            // 
            this.bramelorGridColorTextColumn1.DataPropertyName = "ColoredText";
            this.bramelorGridColorTextColumn1.DefaultCellStyle = null;
            this.bramelorGridColorTextColumn1.Font = null;
            this.bramelorGridColorTextColumn1.Format = null;
            this.bramelorGridColorTextColumn1.HeaderText = "Time frame";
            this.bramelorGridColorTextColumn1.MinimumWidth = 14;
            this.bramelorGridColorTextColumn1.Name = "bramelorGridColorTextColumn1";
            this.bramelorGridColorTextColumn1.Owner = this.timeSceduleGrid.Columns;
            this.bramelorGridColorTextColumn1.ReadOnly = true;
            this.bramelorGridColorTextColumn1.Searchable = false;
            this.bramelorGridColorTextColumn1.Sortable = false;
            this.bramelorGridColorTextColumn1.Width = 100;
            // 
            // bramelorGrigComboEditColumn1
            // 
            this.bramelorGrigComboEditColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.bramelorGrigComboEditColumn1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
            this.bramelorGrigComboEditColumn1.DataPropertyName = "Time";
            this.bramelorGrigComboEditColumn1.DefaultCellStyle = null;
            this.bramelorGrigComboEditColumn1.Font = null;
            this.bramelorGrigComboEditColumn1.Format = null;
            this.bramelorGrigComboEditColumn1.HeaderText = "Time";
            this.bramelorGrigComboEditColumn1.MinimumWidth = 14;
            this.bramelorGrigComboEditColumn1.Name = "bramelorGrigComboEditColumn1";
            this.bramelorGrigComboEditColumn1.Owner = this.timeSceduleGrid.Columns;
            this.bramelorGrigComboEditColumn1.ReadOnly = true;
            this.bramelorGrigComboEditColumn1.Searchable = false;
            this.bramelorGrigComboEditColumn1.Sortable = false;
            // 
            // TimeScheduleUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.timeSceduleGrid);
            this.Name = "TimeScheduleUserControl";
            this.Size = new System.Drawing.Size(313, 250);
            this.ResumeLayout(false);

        }

        #endregion

        private Bramelor.UI.Grid.BramelorGrid timeSceduleGrid;
        private BramelorGridColorTextColumn bramelorGridColorTextColumn1;
        private BramelorGrigComboEditColumn bramelorGrigComboEditColumn1;
    }
}
