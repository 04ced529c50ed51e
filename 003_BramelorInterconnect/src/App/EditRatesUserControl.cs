using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Bramelor.Interconnect.App.BusinessLogic;
using Bramelor.Interconnect.Rates;
using Bramelor.UI.Grid;

namespace Bramelor.Interconnect.App
{
    /// <summary>
    /// The edit panel of the rate editor: the rates chosen in the history list in a property grid,
    /// where a RatesRowsPropWrapper writes each edit to all of them, and the gateway group's default
    /// start dates by change type.
    /// </summary>
    public class EditRatesUserControl : UserControl
    {
        private PropertyGrid propertyGrid1;
        private OtherDatesControl otherDatesControl1;

        private RatesRowsPropWrapper _wrapper;
        private ListController<RatesDataSet.RATESRow> _controller;
        private RatesDataSet _dataSet;

        public event EventHandler BeginEdit;
        public event EventHandler EndEdit;

        public EditRatesUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The gateway group and direction (1 supplier, 0 client) the defaults belong to.
        /// </summary>
        public decimal GwgrId { get; set; }

        public decimal Direction { get; set; }

        /// <summary>
        /// Edits the selected rows of the list, or its current row when none is selected.
        /// </summary>
        public void Initialize(ListController<RatesDataSet.RATESRow> controller, RatesDataSet dataSet)
        {
            _controller = controller;
            _dataSet = dataSet;

            _wrapper = new RatesRowsPropWrapper();
            _wrapper.ParentGrid = propertyGrid1;
            _wrapper.BeginEdit += (x, y) =>
            {
                if (BeginEdit != null)
                    BeginEdit(this, y);
            };
            _wrapper.EndEdit += (x, y) =>
            {
                if (EndEdit != null)
                    EndEdit(this, y);
            };
            propertyGrid1.SelectedObject = _wrapper;

            _controller.CurrentRowChanged += (x, y) => ShowRows();
            _controller.SelectedRowsChanged += (x, y) => ShowRows();
            _controller.DataSourceChanged += (x, y) => ShowRows();
        }

        private void ShowRows()
        {
            ControllerBase controller = _controller;
            RowContext[] rows = controller.SelectedRows.Count > 0 ? controller.SelectedRows.ToArray()
                : controller.CurrentRow == null ? new RowContext[0] : new[] { controller.CurrentRow };

            _wrapper.Clear();
            _wrapper.BeginLoadData();
            _wrapper.AddRange(rows.Select(x => x.RowValue).OfType<RatesDataSet.RATESRow>()
                .Where(x => x.RowState != DataRowState.Deleted && x.RowState != DataRowState.Detached));
            _wrapper.EndLoadData();
            propertyGrid1.Refresh();
        }

        /// <summary>
        /// Shows the default start dates stored for GwgrId and Direction.
        /// </summary>
        public void LoadDefaultParametr()
        {
            otherDatesControl1.DefaultManager = new DefaultValueManager(_dataSet.CurrentDbManeger);
            otherDatesControl1.Gateway = GwgrId;
            otherDatesControl1.Direction = Direction;
            otherDatesControl1.LoadDataForProperty("start_date");
        }

        private void InitializeComponent()
        {
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.otherDatesControl1 = new Bramelor.Interconnect.App.OtherDatesControl();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.HelpVisible = false;
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.TabIndex = 0;
            // 
            // otherDatesControl1
            // 
            this.otherDatesControl1.AutoCloseControlsVisible = false;
            this.otherDatesControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.otherDatesControl1.Name = "otherDatesControl1";
            this.otherDatesControl1.TabIndex = 1;
            // 
            // EditRatesUserControl
            // 
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.otherDatesControl1);
            this.Name = "EditRatesUserControl";
            this.Size = new System.Drawing.Size(300, 400);
            this.ResumeLayout(false);
        }
    }
}
