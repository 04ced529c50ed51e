using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Bramelor.Application;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;

namespace Bramelor.Interconnect.App
{
    /// <summary>
    /// The rate synchronisation tasks (RATES_SYNC). Add task asks for the gateway group and
    /// direction of a new one (SynchronizeRatesAddTaskDialog), synchronised in the mode and from
    /// the date chosen here, starting from the current task's.
    /// </summary>
    public class SynchronizeRatesWindow : ApplicationWindow
    {
        private CLabel titleLabel;
        private CLabel modeLabel;
        private Panel modePanel;
        private CRadioButton oldToNewRadioButton;
        private CRadioButton newToOldRadioButton;
        private CLabel fromLabel;
        private ComboEdit fromComboEdit;
        private BramelorGrid syncBramelorGrid;
        private CButton addTaskButton;

        private RatesSyncDataSet _dataSet = new RatesSyncDataSet();
        private ListController<RatesSyncDataSet.RATES_SYNCRow> _sync_lc;

        public SynchronizeRatesWindow()
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.titleLabel = new Bramelor.UI.CLabel();
            this.modeLabel = new Bramelor.UI.CLabel();
            this.modePanel = new System.Windows.Forms.Panel();
            this.oldToNewRadioButton = new Bramelor.UI.CRadioButton();
            this.newToOldRadioButton = new Bramelor.UI.CRadioButton();
            this.fromLabel = new Bramelor.UI.CLabel();
            this.fromComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.syncBramelorGrid = new Bramelor.UI.Grid.BramelorGrid();
            this.addTaskButton = new Bramelor.UI.CButton();
            this.BasePanel.SuspendLayout();
            this.modePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add(this.titleLabel);
            this.BasePanel.Controls.Add(this.modeLabel);
            this.BasePanel.Controls.Add(this.modePanel);
            this.BasePanel.Controls.Add(this.fromLabel);
            this.BasePanel.Controls.Add(this.fromComboEdit);
            this.BasePanel.Controls.Add(this.syncBramelorGrid);
            this.BasePanel.Controls.Add(this.addTaskButton);
            this.BasePanel.Size = new System.Drawing.Size(778, 441);
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.titleLabel.Location = new System.Drawing.Point(4, 1);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Text = "Synchronize rates";
            // 
            // modeLabel
            // 
            this.modeLabel.AutoSize = true;
            this.modeLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.modeLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.modeLabel.Location = new System.Drawing.Point(4, 27);
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.Text = "Mode";
            // 
            // modePanel
            // 
            this.modePanel.Controls.Add(this.oldToNewRadioButton);
            this.modePanel.Controls.Add(this.newToOldRadioButton);
            this.modePanel.Location = new System.Drawing.Point(44, 25);
            this.modePanel.Name = "modePanel";
            this.modePanel.Size = new System.Drawing.Size(270, 19);
            this.modePanel.TabIndex = 1;
            // 
            // oldToNewRadioButton
            // 
            this.oldToNewRadioButton.AutoSize = true;
            this.oldToNewRadioButton.Checked = true;
            this.oldToNewRadioButton.Font = new System.Drawing.Font("Arial", 9F);
            this.oldToNewRadioButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.oldToNewRadioButton.Location = new System.Drawing.Point(3, 0);
            this.oldToNewRadioButton.Name = "oldToNewRadioButton";
            this.oldToNewRadioButton.TabStop = true;
            this.oldToNewRadioButton.Text = "From Old to New";
            this.oldToNewRadioButton.UseVisualStyleBackColor = true;
            // 
            // newToOldRadioButton
            // 
            this.newToOldRadioButton.AutoSize = true;
            this.newToOldRadioButton.Font = new System.Drawing.Font("Arial", 9F);
            this.newToOldRadioButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.newToOldRadioButton.Location = new System.Drawing.Point(132, 0);
            this.newToOldRadioButton.Name = "newToOldRadioButton";
            this.newToOldRadioButton.Text = "From New to Old";
            this.newToOldRadioButton.UseVisualStyleBackColor = true;
            // 
            // fromLabel
            // 
            this.fromLabel.AutoSize = true;
            this.fromLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.fromLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.fromLabel.Location = new System.Drawing.Point(330, 27);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Text = "Synchronize from";
            // 
            // fromComboEdit
            // 
            this.fromComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.fromComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DateTimePicker;
            this.fromComboEdit.Location = new System.Drawing.Point(440, 25);
            this.fromComboEdit.Name = "fromComboEdit";
            this.fromComboEdit.RequiredField = true;
            this.fromComboEdit.Size = new System.Drawing.Size(150, 19);
            this.fromComboEdit.TabIndex = 2;
            // 
            // syncBramelorGrid
            // 
            this.syncBramelorGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.syncBramelorGrid.HeaderText = "Header";
            this.syncBramelorGrid.Location = new System.Drawing.Point(4, 52);
            this.syncBramelorGrid.Name = "syncBramelorGrid";
            this.syncBramelorGrid.ShowFilterPanel = false;
            this.syncBramelorGrid.Size = new System.Drawing.Size(770, 354);
            this.syncBramelorGrid.TabIndex = 3;
            // 
            // addTaskButton
            // 
            this.addTaskButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addTaskButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.addTaskButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.addTaskButton.Location = new System.Drawing.Point(670, 412);
            this.addTaskButton.Name = "addTaskButton";
            this.addTaskButton.Size = new System.Drawing.Size(104, 25);
            this.addTaskButton.TabIndex = 4;
            this.addTaskButton.Text = "Add task ...";
            this.addTaskButton.UseVisualStyleBackColor = true;
            this.addTaskButton.Click += new System.EventHandler(this.addTaskButton_Click);
            // 
            // SynchronizeRatesWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SynchronizeRatesWindow";
            this.BasePanel.ResumeLayout(false);
            this.BasePanel.PerformLayout();
            this.modePanel.ResumeLayout(false);
            this.modePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        protected override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            base.InitializeWindowInfrastructure(infrastructure);

            infrastructure.CommandBarVisible = true;

            fromComboEdit.Value = DateTime.Today;

            _dataSet.FillData();

            _sync_lc = new ListController<RatesSyncDataSet.RATES_SYNCRow>();
            syncBramelorGrid.SourceController = _sync_lc;
            syncBramelorGrid.Selectable = true;
            syncBramelorGrid.ShowHeaderPanel = false;

            DataWorker.FillGridSchemaFromTable(syncBramelorGrid, _dataSet.RATES_SYNC);
            DataWorker.SetColumnsHeaderText(syncBramelorGrid, new KeyValuePair<string, string>[] {
                new KeyValuePair<string, string>("OPERATOR", "Carrier"),
                new KeyValuePair<string, string>("PRODUCT", "Product"),
                new KeyValuePair<string, string>("DIRECTION", "Direction"),
                new KeyValuePair<string, string>("SYNC_MODE", "Mode"),
                new KeyValuePair<string, string>("SYNC_FROM", "Synchronize from"),
                new KeyValuePair<string, string>("UPDATED", "Updated")
            }, 0);
            DataWorker.HideColumns(syncBramelorGrid, new string[] { "SYNC_ID", "GWGR_ID" });

            _sync_lc.DataSource = new DataTableSource<RatesSyncDataSet.RATES_SYNCRow>(_dataSet.RATES_SYNC, true);
        }

        protected override void OnRefresh(EventArgs e)
        {
            _dataSet.FillData();
        }

        private void addTaskButton_Click(object sender, EventArgs e)
        {
            if (!BasePanel.ValidateActiveContext(null, () =>
            {
                addTaskButton.ShowBalloon("Required fields are empty", "Please fill in all required field marked in yellow color", ToolTipIcon.Error,
                                          AnchorStyles.Top, addTaskButton.ClientRectangle, 5000);
            }))
                return;

            SynchronizeRatesAddTaskDialog dialog = new SynchronizeRatesAddTaskDialog();
            dialog.Initialize(_dataSet, oldToNewRadioButton.Checked ? 0 : 1, (DateTime)fromComboEdit.Value);
            if (syncBramelorGrid.CurrentRow != null)
                dialog.InitializeEditors((RatesSyncDataSet.RATES_SYNCRow)syncBramelorGrid.CurrentRow.RowValue);
            dialog.ShowDialog(this, delegate { });
        }
    }
}
