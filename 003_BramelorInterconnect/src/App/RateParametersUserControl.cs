using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Bramelor.Interconnect.App.BusinessLogic;
using Bramelor.Interconnect.App.ObjectModel;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;

namespace Bramelor.Interconnect.App
{
    /// <summary>
    /// The parameters panel of the import window: the changes chosen in the change list in a
    /// property grid (a RatesChangesRowsPropWrapper writes each edit to all of them), the gateway
    /// group's default values (billing increment, charging type, from and till dates, the end dates
    /// by change type with the auto close date), kept through DefaultValueManager, and the buttons
    /// the window acts on: Save (SetClick), Check (ApplyClick) and Reset (ResetClick).
    /// </summary>
    public class RateParametersUserControl : UserControl
    {
        private PropertyGrid propertyGrid1;
        private Panel panel1;
        private CLabel cLabel1;
        private CLabel cLabel2;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private ComboEdit comboEdit1;
        private ComboEdit comboEdit2;
        private ComboEdit comboEdit3;
        private ComboEdit comboEdit4;
        private CButton cButton1;
        private OtherDatesControl otherDatesControl1;
        private Panel panel2;
        private CButton cButton2;
        private CButton cButton3;
        private CLinkLabel cLinkLabel1;

        private readonly DefaultValueManager _defaultValueManager = new DefaultValueManager(null);
        private RatesChangesRowsPropWrapper _wrapper;
        private ListController<RatesChangesDataSet.RATES_CHANGESRow> _controller;
        private bool _loading;

        /// <summary>
        /// Save the edited changes chosen in the list (the sender is the Save button).
        /// </summary>
        public event EventHandler SetClick;

        /// <summary>
        /// Check the changes again (the sender is the Check button).
        /// </summary>
        public event EventHandler ApplyClick;

        public event EventHandler ResetClick;

        public RateParametersUserControl()
        {
            InitializeComponent();

            var roundings = new DropDownListBehavior();
            foreach (Rounding rounding in RoundingManager.GetAllRoundings())
                roundings.SourceDictionary.Add(rounding.Description, rounding);
            comboEdit1.Behavior = roundings;

            var chargingTypes = new DropDownListBehavior();
            foreach (ChargingType chargingType in Enum.GetValues(typeof(ChargingType)))
                chargingTypes.SourceDictionary.Add(chargingType.ToString(), chargingType);
            comboEdit2.Behavior = chargingTypes;

            comboEdit1.ValueChanged += (x, y) => SaveDefault(ParameterType.BillingIncrement, "billing_increment",
                comboEdit1.Value == null ? null : ((Rounding)comboEdit1.Value).Id.ToString(CultureInfo.InvariantCulture));
            comboEdit2.ValueChanged += (x, y) => SaveDefault(ParameterType.ChargingType, "charging_type",
                comboEdit2.Value == null ? null : ((int)(ChargingType)comboEdit2.Value).ToString(CultureInfo.InvariantCulture));
            comboEdit3.ValueChanged += (x, y) => SaveDefault(ParameterType.FromDate, "start_date", DateText(comboEdit3.Value));
            comboEdit4.ValueChanged += (x, y) => SaveDefault(ParameterType.InitialDgtPeriod, "end_date", DateText(comboEdit4.Value));

            otherDatesControl1.DefaultManager = _defaultValueManager;
            otherDatesControl1.AutoCloseControlsVisible = true;

            cButton1.Click += (x, y) => ApplyDefaults();
            cButton2.Click += (x, y) =>
            {
                if (SetClick != null)
                    SetClick(cButton2, y);
            };
            cButton3.Click += (x, y) =>
            {
                if (ApplyClick != null)
                    ApplyClick(cButton3, y);
            };
            cLinkLabel1.LinkClicked += (x, y) =>
            {
                LoadDefaultParametr();
                if (ResetClick != null)
                    ResetClick(cLinkLabel1, y);
            };
        }

        /// <summary>
        /// The gateway group and direction (1 supplier, 0 client) the defaults belong to.
        /// </summary>
        public decimal GwgrId { get; set; }

        public decimal Direction { get; set; }

        /// <summary>
        /// Keeps the default values; its PropertyChanged also carries UpdateDefaultArgs when a
        /// default is set here and ApplyDefaultArgs when the defaults are applied to the chosen
        /// changes.
        /// </summary>
        public DefaultValueManager DefaultValueManager
        {
            get { return _defaultValueManager; }
        }

        /// <summary>
        /// Edits the selected changes of the list, or its current change when none is selected.
        /// </summary>
        public void Initialize(ListController<RatesChangesDataSet.RATES_CHANGESRow> controller)
        {
            _controller = controller;
            _wrapper = new RatesChangesRowsPropWrapper();
            _wrapper.ParentGrid = propertyGrid1;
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
            _wrapper.AddRange(rows.Select(x => x.RowValue).OfType<RatesChangesDataSet.RATES_CHANGESRow>()
                .Where(x => x.RowState != DataRowState.Deleted && x.RowState != DataRowState.Detached));
            _wrapper.EndLoadData();
            propertyGrid1.Refresh();
        }

        /// <summary>
        /// Shows the default values stored for GwgrId and Direction.
        /// </summary>
        public void LoadDefaultParametr()
        {
            _loading = true;
            try
            {
                string value = _defaultValueManager.GetDefaultValue(GwgrId, Direction, "billing_increment");
                comboEdit1.Value = value == null ? null
                    : RoundingManager.GetAllRoundings().FirstOrDefault(x => x.Id == decimal.Parse(value, CultureInfo.InvariantCulture));
                value = _defaultValueManager.GetDefaultValue(GwgrId, Direction, "charging_type");
                comboEdit2.Value = value == null ? null : (object)(ChargingType)int.Parse(value, CultureInfo.InvariantCulture);
                comboEdit3.Value = DateValue(_defaultValueManager.GetDefaultValue(GwgrId, Direction, "start_date"));
                comboEdit4.Value = DateValue(_defaultValueManager.GetDefaultValue(GwgrId, Direction, "end_date"));
            }
            finally
            {
                _loading = false;
            }

            otherDatesControl1.Gateway = GwgrId;
            otherDatesControl1.Direction = Direction;
            otherDatesControl1.LoadDataForProperty("end_date");
        }

        private void SaveDefault(ParameterType parameterType, string name, string value)
        {
            if (_loading)
                return;
            if (value == null)
                _defaultValueManager.RemoveValue(GwgrId, Direction, name);
            else
                _defaultValueManager.SetDefaultValue(GwgrId, Direction, name, value);
            if (_defaultValueManager.PropertyChanged != null)
                _defaultValueManager.PropertyChanged(this, new UpdateDefaultArgs { ParameterType = parameterType, DefaultValue = value });
        }

        /// <summary>
        /// Each default that has a value is written into the chosen changes.
        /// </summary>
        private void ApplyDefaults()
        {
            if (_defaultValueManager.PropertyChanged == null)
                return;
            if (comboEdit1.Value != null)
                _defaultValueManager.PropertyChanged(this, new ApplyDefaultArgs { ParameterType = ParameterType.BillingIncrement, Rounding = (Rounding)comboEdit1.Value });
            if (comboEdit2.Value != null)
                _defaultValueManager.PropertyChanged(this, new ApplyDefaultArgs { ParameterType = ParameterType.ChargingType, ChargingType = (ChargingType)comboEdit2.Value });
            if (comboEdit3.Value != null)
                _defaultValueManager.PropertyChanged(this, new ApplyDefaultArgs { ParameterType = ParameterType.FromDate, DateFrom = (DateTime)comboEdit3.Value });
            if (comboEdit4.Value != null)
                _defaultValueManager.PropertyChanged(this, new ApplyDefaultArgs { ParameterType = ParameterType.InitialDgtPeriod, DateTill = (DateTime)comboEdit4.Value });
        }

        /// <summary>
        /// Dates are kept as text in the short date pattern of WeekDaysTimeTable.RecommendCulture,
        /// as OtherDatesControl keeps them.
        /// </summary>
        private static string DateText(object value)
        {
            return value == null ? null : ((DateTime)value).ToString(WeekDaysTimeTable.RecommendCulture.DateTimeFormat.ShortDatePattern);
        }

        private static object DateValue(string text)
        {
            DateTime date;
            if (text != null && DateTime.TryParse(text, WeekDaysTimeTable.RecommendCulture.DateTimeFormat, DateTimeStyles.None, out date))
                return date;
            return null;
        }

        private void InitializeComponent()
        {
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cLabel1 = new Bramelor.UI.CLabel();
            this.cLabel2 = new Bramelor.UI.CLabel();
            this.cLabel3 = new Bramelor.UI.CLabel();
            this.cLabel4 = new Bramelor.UI.CLabel();
            this.comboEdit1 = new Bramelor.UI.Editors.ComboEdit();
            this.comboEdit2 = new Bramelor.UI.Editors.ComboEdit();
            this.comboEdit3 = new Bramelor.UI.Editors.ComboEdit();
            this.comboEdit4 = new Bramelor.UI.Editors.ComboEdit();
            this.cButton1 = new Bramelor.UI.CButton();
            this.otherDatesControl1 = new Bramelor.Interconnect.App.OtherDatesControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cButton2 = new Bramelor.UI.CButton();
            this.cButton3 = new Bramelor.UI.CButton();
            this.cLinkLabel1 = new Bramelor.UI.CLinkLabel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.HelpVisible = false;
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.TabIndex = 0;
            this.propertyGrid1.ToolbarVisible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cLabel1);
            this.panel1.Controls.Add(this.comboEdit1);
            this.panel1.Controls.Add(this.cLabel2);
            this.panel1.Controls.Add(this.comboEdit2);
            this.panel1.Controls.Add(this.cLabel3);
            this.panel1.Controls.Add(this.comboEdit3);
            this.panel1.Controls.Add(this.cLabel4);
            this.panel1.Controls.Add(this.comboEdit4);
            this.panel1.Controls.Add(this.cButton1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 128);
            this.panel1.TabIndex = 1;
            // 
            // cLabel1 .. cLabel4, comboEdit1 .. comboEdit4: the defaults
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Location = new System.Drawing.Point(4, 6);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Text = "Billing increment";
            this.comboEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboEdit1.Location = new System.Drawing.Point(110, 4);
            this.comboEdit1.Name = "comboEdit1";
            this.comboEdit1.Size = new System.Drawing.Size(186, 19);
            this.comboEdit1.TabIndex = 0;
            this.cLabel2.AutoSize = true;
            this.cLabel2.Location = new System.Drawing.Point(4, 30);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Text = "Charging type";
            this.comboEdit2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboEdit2.Location = new System.Drawing.Point(110, 28);
            this.comboEdit2.Name = "comboEdit2";
            this.comboEdit2.Size = new System.Drawing.Size(186, 19);
            this.comboEdit2.TabIndex = 1;
            this.cLabel3.AutoSize = true;
            this.cLabel3.Location = new System.Drawing.Point(4, 54);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Text = "From date";
            this.comboEdit3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboEdit3.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.Date;
            this.comboEdit3.Location = new System.Drawing.Point(110, 52);
            this.comboEdit3.Name = "comboEdit3";
            this.comboEdit3.Size = new System.Drawing.Size(186, 19);
            this.comboEdit3.TabIndex = 2;
            this.cLabel4.AutoSize = true;
            this.cLabel4.Location = new System.Drawing.Point(4, 78);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Text = "Till date";
            this.comboEdit4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboEdit4.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.Date;
            this.comboEdit4.Location = new System.Drawing.Point(110, 76);
            this.comboEdit4.Name = "comboEdit4";
            this.comboEdit4.Size = new System.Drawing.Size(186, 19);
            this.comboEdit4.TabIndex = 3;
            // 
            // cButton1
            // 
            this.cButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cButton1.Location = new System.Drawing.Point(176, 100);
            this.cButton1.Name = "cButton1";
            this.cButton1.Size = new System.Drawing.Size(120, 24);
            this.cButton1.TabIndex = 4;
            this.cButton1.Text = "Apply to selected";
            // 
            // otherDatesControl1
            // 
            this.otherDatesControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.otherDatesControl1.Name = "otherDatesControl1";
            this.otherDatesControl1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cButton2);
            this.panel2.Controls.Add(this.cButton3);
            this.panel2.Controls.Add(this.cLinkLabel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(300, 32);
            this.panel2.TabIndex = 3;
            // 
            // cButton2
            // 
            this.cButton2.Location = new System.Drawing.Point(4, 4);
            this.cButton2.Name = "cButton2";
            this.cButton2.Size = new System.Drawing.Size(90, 24);
            this.cButton2.TabIndex = 0;
            this.cButton2.Text = "Save";
            // 
            // cButton3
            // 
            this.cButton3.Location = new System.Drawing.Point(100, 4);
            this.cButton3.Name = "cButton3";
            this.cButton3.Size = new System.Drawing.Size(90, 24);
            this.cButton3.TabIndex = 1;
            this.cButton3.Text = "Check";
            // 
            // cLinkLabel1
            // 
            this.cLinkLabel1.AutoSize = true;
            this.cLinkLabel1.Location = new System.Drawing.Point(200, 8);
            this.cLinkLabel1.Name = "cLinkLabel1";
            this.cLinkLabel1.TabIndex = 2;
            this.cLinkLabel1.TabStop = true;
            this.cLinkLabel1.Text = "Reset";
            // 
            // RateParametersUserControl
            // 
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.otherDatesControl1);
            this.Controls.Add(this.panel2);
            this.Name = "RateParametersUserControl";
            this.Size = new System.Drawing.Size(300, 560);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// The default values the parameters panel keeps and applies.
    /// </summary>
    public enum ParameterType
    {
        [Description("Billing increment")]
        BillingIncrement,
        [Description("Time frames")]
        Time,
        [Description("Charging type")]
        ChargingType,
        [Description("From date")]
        FromDate,
        [Description("Till date")]
        InitialDgtPeriod
    }

    /// <summary>
    /// A default value to write into the chosen changes; the member of its ParameterType holds it.
    /// </summary>
    public class ApplyDefaultArgs : EventArgs
    {
        public ParameterType ParameterType { get; set; }
        public Rounding Rounding { get; set; }
        public WeekDaysTimeTable TimeScheduler { get; set; }
        public ChargingType ChargingType { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTill { get; set; }
    }

    /// <summary>
    /// A default value set (null: removed), as it is stored.
    /// </summary>
    public class UpdateDefaultArgs : EventArgs
    {
        public ParameterType ParameterType { get; set; }
        public string DefaultValue { get; set; }
    }
}
