using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Bramelor.Application;
using Bramelor.Excel.CSV;
using Bramelor.Interconnect.App.BusinessLogic;
using Bramelor.UI;
using Bramelor.UI.Editors;

namespace Bramelor.Interconnect.App
{
    /// <summary>
    /// What an export of rates holds: the gateway group and direction, the code descriptions, and
    /// a rate change notification, the rates valid on a date or those valid from one date to
    /// another. Next goes on to the mail message (the child window), whose sending saves the task
    /// with its file (SaveTask).
    /// </summary>
    public class ExportRatesWindow : ApplicationWindow
    {
        private CLabel titleLabel;
        private CLabel carrierLabel;
        private ComboEdit carrierComboEdit;
        private CLabel productLabel;
        private ComboEdit productComboEdit;
        private CLabel directionLabel;
        private Panel directionPanel;
        private CRadioButton clientRadioButton;
        private CRadioButton supplierRadioButton;
        private CLabel cscdLabel;
        private Panel cscdPanel;
        private CRadioButton referenceRadioButton;
        private CRadioButton carrierCodesRadioButton;
        private CLabel modeLabel;
        private Panel modePanel;
        private CRadioButton notificationRadioButton;
        private ComboEdit notificationComboEdit;
        private CRadioButton validOnRadioButton;
        private ComboEdit onComboEdit;
        private CRadioButton validFromRadioButton;
        private ComboEdit fromComboEdit;
        private CLabel toLabel;
        private ComboEdit toComboEdit;
        private CButton nextButton;
        private CLinkLabel cancelLabel;

        private List<ImportRatesWindow.Operator> _operators;
        private DropDownListBehavior _gatewayGroupsBehavior = new DropDownListBehavior();
        private DictionariesUtilsAccessor _dictionariesAccessor = BLToolkit.DataAccess.DataAccessor.CreateInstance<DictionariesUtilsAccessor>();
        private TaskManager _taskManager = new TaskManager(new BLToolkit.Data.DbManager());

        public ExportRatesWindow()
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.titleLabel = new Bramelor.UI.CLabel();
            this.carrierLabel = new Bramelor.UI.CLabel();
            this.carrierComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.productLabel = new Bramelor.UI.CLabel();
            this.productComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.directionLabel = new Bramelor.UI.CLabel();
            this.directionPanel = new System.Windows.Forms.Panel();
            this.clientRadioButton = new Bramelor.UI.CRadioButton();
            this.supplierRadioButton = new Bramelor.UI.CRadioButton();
            this.cscdLabel = new Bramelor.UI.CLabel();
            this.cscdPanel = new System.Windows.Forms.Panel();
            this.referenceRadioButton = new Bramelor.UI.CRadioButton();
            this.carrierCodesRadioButton = new Bramelor.UI.CRadioButton();
            this.modeLabel = new Bramelor.UI.CLabel();
            this.modePanel = new System.Windows.Forms.Panel();
            this.notificationRadioButton = new Bramelor.UI.CRadioButton();
            this.notificationComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.validOnRadioButton = new Bramelor.UI.CRadioButton();
            this.onComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.validFromRadioButton = new Bramelor.UI.CRadioButton();
            this.fromComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.toLabel = new Bramelor.UI.CLabel();
            this.toComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.nextButton = new Bramelor.UI.CButton();
            this.cancelLabel = new Bramelor.UI.CLinkLabel();
            this.BasePanel.SuspendLayout();
            this.directionPanel.SuspendLayout();
            this.cscdPanel.SuspendLayout();
            this.modePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add(this.titleLabel);
            this.BasePanel.Controls.Add(this.carrierLabel);
            this.BasePanel.Controls.Add(this.carrierComboEdit);
            this.BasePanel.Controls.Add(this.productLabel);
            this.BasePanel.Controls.Add(this.productComboEdit);
            this.BasePanel.Controls.Add(this.directionLabel);
            this.BasePanel.Controls.Add(this.directionPanel);
            this.BasePanel.Controls.Add(this.cscdLabel);
            this.BasePanel.Controls.Add(this.cscdPanel);
            this.BasePanel.Controls.Add(this.modeLabel);
            this.BasePanel.Controls.Add(this.modePanel);
            this.BasePanel.Controls.Add(this.cancelLabel);
            this.BasePanel.Controls.Add(this.nextButton);
            this.BasePanel.Size = new System.Drawing.Size(778, 441);
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.titleLabel.Location = new System.Drawing.Point(4, 1);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Text = "Export rates";
            // 
            // carrierLabel
            // 
            this.carrierLabel.AutoSize = true;
            this.carrierLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.carrierLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.carrierLabel.Location = new System.Drawing.Point(18, 36);
            this.carrierLabel.Name = "carrierLabel";
            this.carrierLabel.Text = "Carrier";
            // 
            // carrierComboEdit
            // 
            this.carrierComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.carrierComboEdit.Location = new System.Drawing.Point(124, 32);
            this.carrierComboEdit.Name = "carrierComboEdit";
            this.carrierComboEdit.RequiredField = true;
            this.carrierComboEdit.Size = new System.Drawing.Size(303, 19);
            this.carrierComboEdit.TabIndex = 1;
            this.carrierComboEdit.ValueChanged += new System.EventHandler(this.carrierComboEdit_ValueChanged);
            // 
            // productLabel
            // 
            this.productLabel.AutoSize = true;
            this.productLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.productLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.productLabel.Location = new System.Drawing.Point(18, 64);
            this.productLabel.Name = "productLabel";
            this.productLabel.Text = "Product";
            // 
            // productComboEdit
            // 
            this.productComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.productComboEdit.Location = new System.Drawing.Point(124, 60);
            this.productComboEdit.Name = "productComboEdit";
            this.productComboEdit.RequiredField = true;
            this.productComboEdit.Size = new System.Drawing.Size(303, 19);
            this.productComboEdit.TabIndex = 2;
            // 
            // directionLabel
            // 
            this.directionLabel.AutoSize = true;
            this.directionLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.directionLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.directionLabel.Location = new System.Drawing.Point(18, 92);
            this.directionLabel.Name = "directionLabel";
            this.directionLabel.Text = "Rates";
            // 
            // directionPanel
            // 
            this.directionPanel.Controls.Add(this.clientRadioButton);
            this.directionPanel.Controls.Add(this.supplierRadioButton);
            this.directionPanel.Location = new System.Drawing.Point(124, 90);
            this.directionPanel.Name = "directionPanel";
            this.directionPanel.Size = new System.Drawing.Size(303, 19);
            this.directionPanel.TabIndex = 3;
            // 
            // clientRadioButton
            // 
            this.clientRadioButton.AutoSize = true;
            this.clientRadioButton.Checked = true;
            this.clientRadioButton.Font = new System.Drawing.Font("Arial", 9F);
            this.clientRadioButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.clientRadioButton.Location = new System.Drawing.Point(3, 0);
            this.clientRadioButton.Name = "clientRadioButton";
            this.clientRadioButton.TabStop = true;
            this.clientRadioButton.Text = "Client rates";
            this.clientRadioButton.UseVisualStyleBackColor = true;
            // 
            // supplierRadioButton
            // 
            this.supplierRadioButton.AutoSize = true;
            this.supplierRadioButton.Font = new System.Drawing.Font("Arial", 9F);
            this.supplierRadioButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.supplierRadioButton.Location = new System.Drawing.Point(132, 0);
            this.supplierRadioButton.Name = "supplierRadioButton";
            this.supplierRadioButton.Text = "Supplier rates";
            this.supplierRadioButton.UseVisualStyleBackColor = true;
            // 
            // cscdLabel
            // 
            this.cscdLabel.AutoSize = true;
            this.cscdLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.cscdLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cscdLabel.Location = new System.Drawing.Point(18, 120);
            this.cscdLabel.Name = "cscdLabel";
            this.cscdLabel.Text = "CSCD";
            // 
            // cscdPanel
            // 
            this.cscdPanel.Controls.Add(this.referenceRadioButton);
            this.cscdPanel.Controls.Add(this.carrierCodesRadioButton);
            this.cscdPanel.Location = new System.Drawing.Point(124, 118);
            this.cscdPanel.Name = "cscdPanel";
            this.cscdPanel.Size = new System.Drawing.Size(460, 19);
            this.cscdPanel.TabIndex = 4;
            // 
            // referenceRadioButton
            // 
            this.referenceRadioButton.AutoSize = true;
            this.referenceRadioButton.Checked = true;
            this.referenceRadioButton.Font = new System.Drawing.Font("Arial", 9F);
            this.referenceRadioButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.referenceRadioButton.Location = new System.Drawing.Point(3, 0);
            this.referenceRadioButton.Name = "referenceRadioButton";
            this.referenceRadioButton.TabStop = true;
            this.referenceRadioButton.Text = "Reference code descriptions";
            this.referenceRadioButton.UseVisualStyleBackColor = true;
            // 
            // carrierCodesRadioButton
            // 
            this.carrierCodesRadioButton.AutoSize = true;
            this.carrierCodesRadioButton.Font = new System.Drawing.Font("Arial", 9F);
            this.carrierCodesRadioButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.carrierCodesRadioButton.Location = new System.Drawing.Point(210, 0);
            this.carrierCodesRadioButton.Name = "carrierCodesRadioButton";
            this.carrierCodesRadioButton.Text = "Carrier-specific code descriptions";
            this.carrierCodesRadioButton.UseVisualStyleBackColor = true;
            // 
            // modeLabel
            // 
            this.modeLabel.AutoSize = true;
            this.modeLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.modeLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.modeLabel.Location = new System.Drawing.Point(18, 150);
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.Text = "Export mode";
            // 
            // modePanel
            // 
            this.modePanel.Controls.Add(this.notificationRadioButton);
            this.modePanel.Controls.Add(this.notificationComboEdit);
            this.modePanel.Controls.Add(this.validOnRadioButton);
            this.modePanel.Controls.Add(this.onComboEdit);
            this.modePanel.Controls.Add(this.validFromRadioButton);
            this.modePanel.Controls.Add(this.fromComboEdit);
            this.modePanel.Controls.Add(this.toLabel);
            this.modePanel.Controls.Add(this.toComboEdit);
            this.modePanel.Location = new System.Drawing.Point(124, 148);
            this.modePanel.Name = "modePanel";
            this.modePanel.Size = new System.Drawing.Size(560, 84);
            this.modePanel.TabIndex = 5;
            // 
            // notificationRadioButton
            // 
            this.notificationRadioButton.AutoSize = true;
            this.notificationRadioButton.Checked = true;
            this.notificationRadioButton.Font = new System.Drawing.Font("Arial", 9F);
            this.notificationRadioButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.notificationRadioButton.Location = new System.Drawing.Point(3, 0);
            this.notificationRadioButton.Name = "notificationRadioButton";
            this.notificationRadioButton.TabStop = true;
            this.notificationRadioButton.Text = "Rate change notification";
            this.notificationRadioButton.UseVisualStyleBackColor = true;
            this.notificationRadioButton.CheckedChanged += new System.EventHandler(this.modeRadioButton_CheckedChanged);
            // 
            // notificationComboEdit
            // 
            this.notificationComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.notificationComboEdit.Location = new System.Drawing.Point(180, 0);
            this.notificationComboEdit.Name = "notificationComboEdit";
            this.notificationComboEdit.RequiredField = true;
            this.notificationComboEdit.Size = new System.Drawing.Size(150, 19);
            // 
            // validOnRadioButton
            // 
            this.validOnRadioButton.AutoSize = true;
            this.validOnRadioButton.Font = new System.Drawing.Font("Arial", 9F);
            this.validOnRadioButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.validOnRadioButton.Location = new System.Drawing.Point(3, 28);
            this.validOnRadioButton.Name = "validOnRadioButton";
            this.validOnRadioButton.Text = "Rates valid on";
            this.validOnRadioButton.UseVisualStyleBackColor = true;
            this.validOnRadioButton.CheckedChanged += new System.EventHandler(this.modeRadioButton_CheckedChanged);
            // 
            // onComboEdit
            // 
            this.onComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.onComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DateTimePicker;
            this.onComboEdit.Location = new System.Drawing.Point(180, 28);
            this.onComboEdit.Name = "onComboEdit";
            this.onComboEdit.RequiredField = true;
            this.onComboEdit.Size = new System.Drawing.Size(150, 19);
            // 
            // validFromRadioButton
            // 
            this.validFromRadioButton.AutoSize = true;
            this.validFromRadioButton.Font = new System.Drawing.Font("Arial", 9F);
            this.validFromRadioButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.validFromRadioButton.Location = new System.Drawing.Point(3, 56);
            this.validFromRadioButton.Name = "validFromRadioButton";
            this.validFromRadioButton.Text = "Rates valid from";
            this.validFromRadioButton.UseVisualStyleBackColor = true;
            this.validFromRadioButton.CheckedChanged += new System.EventHandler(this.modeRadioButton_CheckedChanged);
            // 
            // fromComboEdit
            // 
            this.fromComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.fromComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DateTimePicker;
            this.fromComboEdit.Location = new System.Drawing.Point(180, 56);
            this.fromComboEdit.Name = "fromComboEdit";
            this.fromComboEdit.RequiredField = true;
            this.fromComboEdit.Size = new System.Drawing.Size(150, 19);
            // 
            // toLabel
            // 
            this.toLabel.AutoSize = true;
            this.toLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.toLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.toLabel.Location = new System.Drawing.Point(340, 58);
            this.toLabel.Name = "toLabel";
            this.toLabel.Text = "to";
            // 
            // toComboEdit
            // 
            this.toComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.toComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DateTimePicker;
            this.toComboEdit.Location = new System.Drawing.Point(364, 56);
            this.toComboEdit.Name = "toComboEdit";
            this.toComboEdit.RequiredField = true;
            this.toComboEdit.Size = new System.Drawing.Size(150, 19);
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.nextButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.nextButton.Location = new System.Drawing.Point(699, 412);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 25);
            this.nextButton.TabIndex = 6;
            this.nextButton.Text = "Next ...";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // cancelLabel
            // 
            this.cancelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelLabel.AutoSize = true;
            this.cancelLabel.Location = new System.Drawing.Point(639, 417);
            this.cancelLabel.Name = "cancelLabel";
            this.cancelLabel.TabIndex = 7;
            this.cancelLabel.TabStop = true;
            this.cancelLabel.Text = "Cancel";
            this.cancelLabel.Click += new System.EventHandler(this.cancelLabel_Click);
            // 
            // ExportRatesWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExportRatesWindow";
            this.BasePanel.ResumeLayout(false);
            this.BasePanel.PerformLayout();
            this.directionPanel.ResumeLayout(false);
            this.directionPanel.PerformLayout();
            this.cscdPanel.ResumeLayout(false);
            this.cscdPanel.PerformLayout();
            this.modePanel.ResumeLayout(false);
            this.modePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Parameters

        public DateTime? DateTimeFrom
        {
            get { return (DateTime?)fromComboEdit.Value; }
            set { fromComboEdit.Value = value; }
        }

        public DateTime? DateTimeTo
        {
            get { return (DateTime?)toComboEdit.Value; }
            set { toComboEdit.Value = value; }
        }

        public DateTime? DateTimeOn
        {
            get { return (DateTime?)onComboEdit.Value; }
            set { onComboEdit.Value = value; }
        }

        /// <summary>
        /// 0 reference code descriptions, 1 the carrier's own.
        /// </summary>
        public int CSCD
        {
            get { return carrierCodesRadioButton.Checked ? 1 : 0; }
            set { carrierCodesRadioButton.Checked = value == 1; referenceRadioButton.Checked = value != 1; }
        }

        /// <summary>
        /// 0 rate change notification, 1 rates valid on a date, 2 rates valid from one date to another.
        /// </summary>
        public int ExportMode
        {
            get { return notificationRadioButton.Checked ? 0 : validOnRadioButton.Checked ? 1 : 2; }
            set
            {
                notificationRadioButton.Checked = value == 0;
                validOnRadioButton.Checked = value == 1;
                validFromRadioButton.Checked = value == 2;
            }
        }

        /// <summary>
        /// 0 client rates (termination), 1 supplier rates (origination).
        /// </summary>
        public int Direction
        {
            get { return supplierRadioButton.Checked ? 1 : 0; }
            set { supplierRadioButton.Checked = value == 1; clientRadioButton.Checked = value != 1; }
        }

        /// <summary>
        /// Setting it picks the group's carrier and then the group among the carrier's products.
        /// </summary>
        public int GwgrID
        {
            get { return ((ImportRatesWindow.GatewayGroup)productComboEdit.Value).Id; }
            set
            {
                carrierComboEdit.Value = _operators.FirstOrDefault(x => x.Id == _taskManager.GetOperatorIdByGatewayId(value));
                productComboEdit.Value = _gatewayGroupsBehavior.SourceDictionary.Values.Cast<ImportRatesWindow.GatewayGroup>().FirstOrDefault(x => x.Id == value);
            }
        }

        #endregion

        protected override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            base.InitializeWindowInfrastructure(infrastructure);

            infrastructure.CommandBarVisible = true;

            SearchSelectBehavior carrierBehavior = new SearchSelectBehavior();
            carrierBehavior.TextBoxImage = Properties.Resources._operator;
            using (IDataReader dataReader = _dictionariesAccessor.LoadAllOperators())
            {
                _operators = new List<ImportRatesWindow.Operator>();
                _operators.FillList(dataReader, _dictionariesAccessor.GetOperatorsDefaultReaderColumnsMappging());
                carrierBehavior.SourceList = _operators.Cast<object>().ToArray();
                carrierBehavior.DisplayMember = "FactName";
            }
            carrierComboEdit.Behavior = carrierBehavior;
            productComboEdit.Behavior = _gatewayGroupsBehavior;

            DropDownListBehavior notificationBehavior = new DropDownListBehavior();
            notificationBehavior.AllowSort = false;
            for (int i = 0; i < 3; i++)
                notificationBehavior.SourceDictionary.Add(RateChangeNotificationValues.GetString(i), i);
            notificationComboEdit.Behavior = notificationBehavior;
            notificationComboEdit.Value = 0;

            // The export can be opened for a gateway group, a carrier and a direction (the
            // command's OperatorId, GwgrId and SupplierRates).
            ExportRatesInfrastructure exportInfrastructure = infrastructure as ExportRatesInfrastructure;
            if (exportInfrastructure != null)
            {
                if (exportInfrastructure.InitParamGwgrId != null)
                    GwgrID = exportInfrastructure.InitParamGwgrId.Value;
                else if (exportInfrastructure.InitParamOperatorId != null)
                    carrierComboEdit.Value = _operators.FirstOrDefault(x => x.Id == exportInfrastructure.InitParamOperatorId.Value);
                if (exportInfrastructure.InitParamSupplierRates != null)
                    Direction = exportInfrastructure.InitParamSupplierRates.Value ? 1 : 0;
            }

            modeRadioButton_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The carrier's products; a repeated name is listed with a number, "Voice:2".
        /// </summary>
        private void carrierComboEdit_ValueChanged(object sender, EventArgs e)
        {
            ImportRatesWindow.Operator op = carrierComboEdit.Value as ImportRatesWindow.Operator;

            productComboEdit.Value = null;
            _gatewayGroupsBehavior.SourceDictionary.Clear();
            if (op == null)
                return;

            using (IDataReader data = _dictionariesAccessor.LoadGatewayGroupsForOperator(op.Id))
            {
                List<ImportRatesWindow.GatewayGroup> list = new List<ImportRatesWindow.GatewayGroup>();
                DataWorker.FillList(list, data, _dictionariesAccessor.GetGatewayGroupsDefaultReaderColumnsMappging());

                foreach (ImportRatesWindow.GatewayGroup item in list)
                {
                    string name = item.Name;
                    for (int i = 2; _gatewayGroupsBehavior.SourceDictionary.ContainsKey(name); i++)
                        name = String.Format("{0}:{1}", item.Name, i);
                    _gatewayGroupsBehavior.SourceDictionary.Add(name, item);
                }
            }

            if (_gatewayGroupsBehavior.SourceDictionary.Count == 1)
                productComboEdit.Value = _gatewayGroupsBehavior.SourceDictionary.Single().Value;
        }

        /// <summary>
        /// Only the editors of the chosen mode are open (and required).
        /// </summary>
        private void modeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            notificationComboEdit.Enabled = notificationRadioButton.Checked;
            onComboEdit.Enabled = validOnRadioButton.Checked;
            fromComboEdit.Enabled = toComboEdit.Enabled = validFromRadioButton.Checked;
        }

        /// <summary>
        /// Goes on to the mail message once every field needed is filled and the dates from and
        /// to are in order.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            if (!BasePanel.ValidateActiveContext(() =>
            {
                nextButton.ShowBalloon("Incorrect data in field(s)", "Please correct all errors and try again", ToolTipIcon.Error,
                                       AnchorStyles.Top, nextButton.ClientRectangle, 5000);
            }, () =>
            {
                nextButton.ShowBalloon("Required fields are empty", "Please fill in all required field marked in yellow color", ToolTipIcon.Error,
                                       AnchorStyles.Top, nextButton.ClientRectangle, 5000);
            }))
                return;

            if (ExportMode == 2 && DateTimeTo < DateTimeFrom)
            {
                toComboEdit.SetErrorString("The date \"to\" is before the date \"from\"");
                nextButton.ShowBalloon("Incorrect data in field(s)", "The date \"to\" is before the date \"from\"", ToolTipIcon.Error,
                                       AnchorStyles.Top, nextButton.ClientRectangle, 5000);
                return;
            }

            Infrastructure.Childs[0].Activate();
        }

        private void cancelLabel_Click(object sender, EventArgs e)
        {
            Infrastructure.Parent.Activate();
        }

        /// <summary>
        /// Exports the rates of the chosen gateway group and direction to a .csv file and saves the
        /// task with the mail that carries it and the file. A rate change notification is dated
        /// the day it is made, rates valid on a date have it as both dates. Returns the task's id.
        /// </summary>
        public int SaveTask(string mailFrom, string mailTo, string mailCc, string mailBcc, string mailSubject, string mailBody)
        {
            ImportRatesWindow.GatewayGroup gatewayGroup = (ImportRatesWindow.GatewayGroup)productComboEdit.Value;
            DateTime from = ExportMode == 0 ? DateTime.Today : ExportMode == 1 ? DateTimeOn.Value : DateTimeFrom.Value;
            DateTime to = ExportMode == 2 ? DateTimeTo.Value : from;
            int rcnMode = ExportMode == 0 ? (int)notificationComboEdit.Value : 0;

            DataTable table = ExportRatesManager.ExportTable(gatewayGroup.Id, Direction.ToString());
            string fileName = String.Format("{0} {1} rates {2:yyyy-MM-dd}.csv", ((ImportRatesWindow.Operator)carrierComboEdit.Value).FactName,
                gatewayGroup.Name, from);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                using (StreamWriter writer = new StreamWriter(path))
                    CsvWriter.WriteToStream(writer, table, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray(), true, false, ",");

                int? taskId = null;
                _taskManager.UpdateTask(ref taskId, gatewayGroup.Id, Direction, ExportMode, rcnMode, from, to, CSCD,
                    mailFrom, mailTo, mailCc, mailBcc, mailSubject, mailBody);
                _taskManager.UploadFile(path, fileName, taskId);
                return taskId.Value;
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
