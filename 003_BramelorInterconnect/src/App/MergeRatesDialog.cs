/*
 * Collects the settings for merging rates: client or supplier side, an operator, one of that
 * operator's gateway groups, a merge mode, an active date and two flags. Initialize must run
 * first; it loads operators through the data accessor, hooks the operator combo so each pick
 * reloads that operator's gateway groups, fills the merge modes and sets defaults.
 * InitializeEditors can then preselect stored values from the lists Initialize built. Once the
 * dialog hides, the caller checks Canceled and then reads the read-only properties, which come
 * straight from the editors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BLToolkit.Data;
using BLToolkit.Reflection;
using BLToolkit.DataAccess;

using Bramelor.Application;
using Bramelor.UI;
using Bramelor.UI.Editors;


namespace Bramelor.Interconnect.App
{
    public class MergeRatesDialog : CustomDialog
    {
        private Bramelor.UI.CLabel cLabel10;
        private Bramelor.UI.Editors.ComboEdit comboEdit8;
        private Bramelor.UI.CLabel cLabel6;
        private Bramelor.UI.CLabel cLabel9;
        private Bramelor.UI.CLabel cLabel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Panel panel2;
        private Bramelor.UI.CLinkLabel cLinkLabel1;
        private Bramelor.UI.CButton cButton1;
        private Bramelor.UI.CLabel cLabel4;
        private Bramelor.UI.CLabel cLabel3;
        private Bramelor.UI.CLabel cLabel1;
        private Bramelor.UI.Editors.ComboEdit comboEdit3;
        private Bramelor.UI.Editors.ComboEdit comboEdit7;
        private Bramelor.UI.Editors.ComboEdit comboEdit2;
        private Bramelor.UI.Editors.ComboEdit comboEdit1;
        private Bramelor.UI.CRadioButton cRadioButton2;
        private Bramelor.UI.CRadioButton cRadioButton1;
        private Bramelor.UI.CLabel cLabel2;
        private System.Windows.Forms.Panel panel1;
        private Bramelor.UI.CRadioButton cRadioButton4;
        private Bramelor.UI.CRadioButton cRadioButton3;
        private Bramelor.UI.CCheckBox cCheckBox2;
        private Bramelor.UI.CCheckBox cCheckBox1;

        private System.ComponentModel.IContainer components = null;

        private DbManager _dbManager;
        private RatesDataSet.RATESDataTable _ratesTable;
        private bool _canceled;

        public MergeRatesDialog()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The "selected list" radio button, its label and comboEdit3 start
        /// disabled, and cRadioButton1 starts checked, so only the carrier/product path can be
        /// chosen. panelGeneral comes from the base dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.cLabel10 = new Bramelor.UI.CLabel();
            this.comboEdit8 = new Bramelor.UI.Editors.ComboEdit();
            this.cLabel6 = new Bramelor.UI.CLabel();
            this.cLabel9 = new Bramelor.UI.CLabel();
            this.cLabel5 = new Bramelor.UI.CLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cLinkLabel1 = new Bramelor.UI.CLinkLabel();
            this.cButton1 = new Bramelor.UI.CButton();
            this.cLabel4 = new Bramelor.UI.CLabel();
            this.cLabel3 = new Bramelor.UI.CLabel();
            this.cLabel1 = new Bramelor.UI.CLabel();
            this.comboEdit3 = new Bramelor.UI.Editors.ComboEdit();
            this.comboEdit7 = new Bramelor.UI.Editors.ComboEdit();
            this.comboEdit2 = new Bramelor.UI.Editors.ComboEdit();
            this.comboEdit1 = new Bramelor.UI.Editors.ComboEdit();
            this.cRadioButton2 = new Bramelor.UI.CRadioButton();
            this.cRadioButton1 = new Bramelor.UI.CRadioButton();
            this.cLabel2 = new Bramelor.UI.CLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cRadioButton4 = new Bramelor.UI.CRadioButton();
            this.cRadioButton3 = new Bramelor.UI.CRadioButton();
            this.cCheckBox1 = new Bramelor.UI.CCheckBox();
            this.cCheckBox2 = new Bramelor.UI.CCheckBox();
            this.panelGeneral.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.cCheckBox2);
            this.panelGeneral.Controls.Add(this.cCheckBox1);
            this.panelGeneral.Controls.Add(this.cLabel10);
            this.panelGeneral.Controls.Add(this.comboEdit8);
            this.panelGeneral.Controls.Add(this.cLabel6);
            this.panelGeneral.Controls.Add(this.cLabel9);
            this.panelGeneral.Controls.Add(this.cLabel5);
            this.panelGeneral.Controls.Add(this.panel4);
            this.panelGeneral.Controls.Add(this.panel2);
            this.panelGeneral.Controls.Add(this.cLabel4);
            this.panelGeneral.Controls.Add(this.cLabel3);
            this.panelGeneral.Controls.Add(this.cLabel1);
            this.panelGeneral.Controls.Add(this.comboEdit3);
            this.panelGeneral.Controls.Add(this.comboEdit7);
            this.panelGeneral.Controls.Add(this.comboEdit2);
            this.panelGeneral.Controls.Add(this.comboEdit1);
            this.panelGeneral.Controls.Add(this.cRadioButton2);
            this.panelGeneral.Controls.Add(this.cRadioButton1);
            this.panelGeneral.Controls.Add(this.cLabel2);
            this.panelGeneral.Controls.Add(this.panel1);
            this.panelGeneral.Size = new System.Drawing.Size(432, 432);
            // 
            // cLabel10
            // 
            this.cLabel10.AutoSize = true;
            this.cLabel10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel10.Location = new System.Drawing.Point(19, 179);
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.Size = new System.Drawing.Size(91, 15);
            this.cLabel10.TabIndex = 66;
            this.cLabel10.Text = "Rates active on";
            // 
            // comboEdit8
            // 
            this.comboEdit8.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit8.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.Date;
            this.comboEdit8.Location = new System.Drawing.Point(126, 179);
            this.comboEdit8.Name = "comboEdit8";
            this.comboEdit8.RequiredField = true;
            this.comboEdit8.Size = new System.Drawing.Size(298, 19);
            this.comboEdit8.TabIndex = 62;
            // 
            // cLabel6
            // 
            this.cLabel6.AutoSize = true;
            this.cLabel6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel6.Location = new System.Drawing.Point(123, 147);
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.Size = new System.Drawing.Size(69, 15);
            this.cLabel6.TabIndex = 60;
            this.cLabel6.Text = "Origination";
            // 
            // cLabel9
            // 
            this.cLabel9.AutoSize = true;
            this.cLabel9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel9.Location = new System.Drawing.Point(19, 248);
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.Size = new System.Drawing.Size(37, 15);
            this.cLabel9.TabIndex = 59;
            this.cLabel9.Text = "Mode";
            // 
            // cLabel5
            // 
            this.cLabel5.AutoSize = true;
            this.cLabel5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel5.Location = new System.Drawing.Point(19, 147);
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.Size = new System.Drawing.Size(56, 15);
            this.cLabel5.TabIndex = 61;
            this.cLabel5.Text = "Direction";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.richTextBox1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 329);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.panel4.Size = new System.Drawing.Size(432, 64);
            this.panel4.TabIndex = 63;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(8, 8);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(416, 56);
            this.richTextBox1.TabIndex = 33;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cLinkLabel1);
            this.panel2.Controls.Add(this.cButton1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 393);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(432, 39);
            this.panel2.TabIndex = 65;
            // 
            // cLinkLabel1
            // 
            this.cLinkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cLinkLabel1.AutoSize = true;
            this.cLinkLabel1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cLinkLabel1.Location = new System.Drawing.Point(256, 14);
            this.cLinkLabel1.Name = "cLinkLabel1";
            this.cLinkLabel1.Size = new System.Drawing.Size(58, 17);
            this.cLinkLabel1.TabIndex = 20;
            this.cLinkLabel1.TabStop = true;
            this.cLinkLabel1.Text = "Cancel";
            this.cLinkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cLinkLabel1_LinkClicked);
            // 
            // cButton1
            // 
            this.cButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cButton1.Location = new System.Drawing.Point(320, 8);
            this.cButton1.Name = "cButton1";
            this.cButton1.Size = new System.Drawing.Size(104, 25);
            this.cButton1.TabIndex = 19;
            this.cButton1.Text = "Merge";
            this.cButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cButton1.UseVisualStyleBackColor = true;
            this.cButton1.Click += new System.EventHandler(this.cButton1_Click);
            // 
            // cLabel4
            // 
            this.cLabel4.AutoSize = true;
            this.cLabel4.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel4.Location = new System.Drawing.Point(30, 71);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(49, 15);
            this.cLabel4.TabIndex = 51;
            this.cLabel4.Text = "Product";
            // 
            // cLabel3
            // 
            this.cLabel3.AutoSize = true;
            this.cLabel3.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel3.Location = new System.Drawing.Point(30, 36);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(45, 15);
            this.cLabel3.TabIndex = 54;
            this.cLabel3.Text = "Carrier";
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel1.Location = new System.Drawing.Point(3, 1);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(41, 15);
            this.cLabel1.TabIndex = 53;
            this.cLabel1.Text = "Merge";
            // 
            // comboEdit3
            // 
            this.comboEdit3.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit3.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
            this.comboEdit3.Enabled = false;
            this.comboEdit3.Location = new System.Drawing.Point(126, 102);
            this.comboEdit3.Name = "comboEdit3";
            this.comboEdit3.Size = new System.Drawing.Size(303, 19);
            this.comboEdit3.TabIndex = 58;
            // 
            // comboEdit7
            // 
            this.comboEdit7.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit7.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
            this.comboEdit7.Location = new System.Drawing.Point(126, 248);
            this.comboEdit7.Name = "comboEdit7";
            this.comboEdit7.RequiredField = true;
            this.comboEdit7.Size = new System.Drawing.Size(298, 19);
            this.comboEdit7.TabIndex = 64;
            // 
            // comboEdit2
            // 
            this.comboEdit2.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit2.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
            this.comboEdit2.Location = new System.Drawing.Point(126, 67);
            this.comboEdit2.Name = "comboEdit2";
            this.comboEdit2.RequiredField = true;
            this.comboEdit2.Size = new System.Drawing.Size(303, 19);
            this.comboEdit2.TabIndex = 56;
            // 
            // comboEdit1
            // 
            this.comboEdit1.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.SearchSelect;
            this.comboEdit1.Location = new System.Drawing.Point(126, 32);
            this.comboEdit1.Name = "comboEdit1";
            this.comboEdit1.RequiredField = true;
            this.comboEdit1.Size = new System.Drawing.Size(303, 19);
            this.comboEdit1.TabIndex = 55;
            // 
            // cRadioButton2
            // 
            this.cRadioButton2.Enabled = false;
            this.cRadioButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cRadioButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cRadioButton2.Location = new System.Drawing.Point(6, 100);
            this.cRadioButton2.Name = "cRadioButton2";
            this.cRadioButton2.Size = new System.Drawing.Size(18, 24);
            this.cRadioButton2.TabIndex = 57;
            this.cRadioButton2.TabStop = true;
            this.cRadioButton2.UseVisualStyleBackColor = true;
            // 
            // cRadioButton1
            // 
            this.cRadioButton1.Checked = true;
            this.cRadioButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cRadioButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cRadioButton1.Location = new System.Drawing.Point(6, 31);
            this.cRadioButton1.Name = "cRadioButton1";
            this.cRadioButton1.Size = new System.Drawing.Size(18, 24);
            this.cRadioButton1.TabIndex = 52;
            this.cRadioButton1.TabStop = true;
            this.cRadioButton1.UseVisualStyleBackColor = true;
            // 
            // cLabel2
            // 
            this.cLabel2.AutoSize = true;
            this.cLabel2.Enabled = false;
            this.cLabel2.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel2.Location = new System.Drawing.Point(30, 105);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(73, 15);
            this.cLabel2.TabIndex = 49;
            this.cLabel2.Text = "selected list";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cRadioButton4);
            this.panel1.Controls.Add(this.cRadioButton3);
            this.panel1.Location = new System.Drawing.Point(126, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(244, 19);
            this.panel1.TabIndex = 50;
            // 
            // cRadioButton4
            // 
            this.cRadioButton4.AutoSize = true;
            this.cRadioButton4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cRadioButton4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cRadioButton4.Location = new System.Drawing.Point(3, 0);
            this.cRadioButton4.Name = "cRadioButton4";
            this.cRadioButton4.Size = new System.Drawing.Size(88, 19);
            this.cRadioButton4.TabIndex = 1;
            this.cRadioButton4.TabStop = true;
            this.cRadioButton4.Text = "Client rates";
            this.cRadioButton4.UseVisualStyleBackColor = true;
            // 
            // cRadioButton3
            // 
            this.cRadioButton3.AutoSize = true;
            this.cRadioButton3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cRadioButton3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cRadioButton3.Location = new System.Drawing.Point(132, 0);
            this.cRadioButton3.Name = "cRadioButton3";
            this.cRadioButton3.Size = new System.Drawing.Size(102, 19);
            this.cRadioButton3.TabIndex = 2;
            this.cRadioButton3.TabStop = true;
            this.cRadioButton3.Text = "Supplier rates";
            this.cRadioButton3.UseVisualStyleBackColor = true;
            // 
            // cCheckBox1
            // 
            this.cCheckBox1.AutoSize = true;
            this.cCheckBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cCheckBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cCheckBox1.Location = new System.Drawing.Point(20, 211);
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.Size = new System.Drawing.Size(290, 19);
            this.cCheckBox1.TabIndex = 67;
            this.cCheckBox1.Text = "Adjust all start dates according to the agreement";
            this.cCheckBox1.UseVisualStyleBackColor = true;
            // 
            // cCheckBox2
            // 
            this.cCheckBox2.AutoSize = true;
            this.cCheckBox2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cCheckBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cCheckBox2.Location = new System.Drawing.Point(20, 277);
            this.cCheckBox2.Name = "cCheckBox2";
            this.cCheckBox2.Size = new System.Drawing.Size(242, 19);
            this.cCheckBox2.TabIndex = 68;
            this.cCheckBox2.Text = "Auto update on base rates are changed";
            this.cCheckBox2.UseVisualStyleBackColor = true;
            // 
            // MergeRatesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MergeRatesDialog";
            this.Size = new System.Drawing.Size(456, 477);
            this.panelGeneral.ResumeLayout(false);
            this.panelGeneral.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Becomes true only through the Cancel link. The Merge path leaves it as it is.
        /// </summary>
        public bool Canceled
        {
            get { return _canceled; }
            private set { _canceled = value; }
        }

        public bool SupplierRates { get { return cRadioButton3.Checked; } }
        /// <summary>
        /// Uses an `as` cast, so this is null when no operator is selected.
        /// </summary>
        public ImportRatesWindow.Operator Operator { get { return comboEdit1.Value as ImportRatesWindow.Operator; } }
        public ImportRatesWindow.GatewayGroup GatewayGroup { get { return comboEdit2.Value as ImportRatesWindow.GatewayGroup; } }
        /// <summary>
        /// Unboxes directly, so it throws if the combo holds no value. The same holds for
        /// RatesActiveOn.
        /// </summary>
        public MergeMode MergeMode { get { return (MergeMode)comboEdit7.Value; } }
        public DateTime RatesActiveOn { get { return (DateTime)comboEdit8.Value; } }
        public bool AdjustAllStartDates { get { return cCheckBox1.Checked; } }
        public bool AutoUpdate { get { return cCheckBox2.Checked; } }

        private void cLinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _canceled = true;
            HideDialog();
        }

        private void cButton1_Click(object sender, EventArgs e)
        {
            // ValidateActiveContext gets two callbacks. The first shows a balloon for invalid
            // values and the second for empty required fields. On failure the method returns here,
            // so the dialog stays open.
            if (!this.ValidateActiveContext(
                () => cButton1.ShowBalloon("Incorrect data in field(s)", "Please correct all errors and try again", ToolTipIcon.Error, AnchorStyles.Top, cButton1.ClientRectangle, 5000),
                () => cButton1.ShowBalloon("Required fields are empty", "Please fill in all required field marked in yellow color", ToolTipIcon.Error, AnchorStyles.Top, cButton1.ClientRectangle, 5000)))
                return;

            HideDialog();
        }

        public void Initialize(DbManager dbManager, RatesDataSet.RATESDataTable ratesTable, DateTime ratesActiveOn)
        {
            _dbManager = dbManager;
            _ratesTable = ratesTable;

            // The operator list is built once per Initialize call. The reader is disposed as soon
            // as FillList has copied its rows, and items are shown by FactName.
            SearchSelectBehavior operListBehavior = new SearchSelectBehavior();
            operListBehavior.TextBoxImage = global::Bramelor.Interconnect.Properties.Resources._operator;
            var dictionariesAccessor = DataAccessor.CreateInstance<DictionariesUtilsAccessor>(_dbManager);
            using (var operReader = dictionariesAccessor.LoadAllOperators())
            {
                List<ImportRatesWindow.Operator> operators = new List<ImportRatesWindow.Operator>();
                DataWorker.FillList<ImportRatesWindow.Operator>(operators, operReader, dictionariesAccessor.GetOperatorsDefaultReaderColumnsMappging());

                operListBehavior.SourceList = operators.Cast<object>().ToArray();
                operListBehavior.DisplayMember = "FactName";
            }
            
            var gwgrListBehavior = new DropDownListBehavior();

            // Each operator change queries that operator's gateway groups by op.Id and rebuilds
            // the shared gwgrListBehavior in place, so comboEdit2 always lists only the current
            // operator's groups.
            comboEdit1.ValueChanged += (object x, EventArgs y) =>
            {
                ImportRatesWindow.Operator op = (x as ComboEdit).Value as ImportRatesWindow.Operator;
                if (op != null)
                {
                    using (var gwgReader = dictionariesAccessor.LoadGatewayGroupsForOperator(op.Id))
                    {
                        List<ImportRatesWindow.GatewayGroup> gwgList = new List<ImportRatesWindow.GatewayGroup>();
                        DataWorker.FillList<ImportRatesWindow.GatewayGroup>(gwgList, gwgReader, dictionariesAccessor.GetGatewayGroupsDefaultReaderColumnsMappging());

                        // Cleared before refilling, so groups from the previous operator never
                        // remain.
                        gwgrListBehavior.SourceDictionary.Clear();
                        foreach (var gwg in gwgList)
                        {
                            // Gateway group names are display keys and must be unique. On a clash
                            // the suffix starts at 2 and rises while Contains reports the suffixed
                            // name present. For example, a second group named "Trunk" is added as
                            // "Trunk:2".
                            if (gwgrListBehavior.SourceDictionary.ContainsKey(gwg.Name))
                            {
                                int i = 1;
                                do
                                {
                                    i++;
                                } while (gwgrListBehavior.SourceDictionary.Contains(string.Format("{0}:{1}", gwg.Name, i)));
                                gwgrListBehavior.SourceDictionary.Add(string.Format("{0}:{1}", gwg.Name, i), gwg);
                            }
                            else
                            {
                                gwgrListBehavior.SourceDictionary.Add(gwg.Name, gwg);
                            }
                        }
                    }

                    // With exactly one group it is preselected. With zero or several groups the
                    // selection is cleared, so the user must choose and the required-field check
                    // can catch an empty choice.
                    comboEdit2.Value = gwgrListBehavior.SourceDictionary.Count == 1 ? gwgrListBehavior.SourceDictionary.Single().Value : null;
                }
                else
                {
                    // With no operator the dependent gateway group choice is emptied as well.
                    comboEdit2.Value = null;
                    gwgrListBehavior.SourceDictionary.Clear();
                }
            };

            comboEdit1.Behavior = operListBehavior;
            comboEdit2.Behavior = gwgrListBehavior;

            var tagetListBehavior = new DropDownListBehavior();
            // The enum descriptions are the display keys and the enum values are the stored
            // values. ByCountry is the default.
            tagetListBehavior.SourceDictionary.Add(MergeMode.ByCountry.GetDescription(), MergeMode.ByCountry);
            tagetListBehavior.SourceDictionary.Add(MergeMode.ByCode.GetDescription(), MergeMode.ByCode);
            comboEdit7.Behavior = tagetListBehavior;
            comboEdit7.Value = MergeMode.ByCountry;

            // Only cRadioButton4 has a handler. Both buttons share panel1 as one radio group, so
            // checking either one flips cRadioButton4 and raises this handler. Supplier rates show
            // "Origination" and client rates show "Termination".
            cRadioButton4.CheckedChanged += (object x, EventArgs y) =>
            {
                if(cRadioButton3.Checked)
                    cLabel6.Text = "Origination";
                else
                    cLabel6.Text = "Termination";
            };
            // cRadioButton4 starts unchecked, so this raises the handler above and changes the
            // designer caption "Origination" to "Termination" for the default client side.
            cRadioButton4.Checked = true;

            comboEdit8.Value = ratesActiveOn;
        }

        public void InitializeEditors(int operatorId, int gwgrId, bool supplierRates,
            MergeMode mergeMode, bool adjustAllStartDates, bool autoUpdate)
        {
            // Relies on the behaviors set by Initialize; if Initialize has not run, the `as` cast
            // yields null and the next line throws. First throws InvalidOperationException when no
            // operator has the given operatorId.
            SearchSelectBehavior operListBehavior = comboEdit1.Behavior as SearchSelectBehavior;
            operListBehavior.TextBoxImage = global::Bramelor.Interconnect.Properties.Resources._operator;
            comboEdit1.Value = operListBehavior.SourceList.Cast<ImportRatesWindow.Operator>()
                .First(x => operatorId == x.Id);

            DropDownListBehavior gatewayListBehavior = comboEdit2.Behavior as DropDownListBehavior;
            // Searches the gateway groups loaded when comboEdit1.Value was set above. If none
            // matches gwgrId, First throws.
            comboEdit2.Value = gatewayListBehavior.SourceDictionary.Select(x => x.Value).First(x => gwgrId == (x as ImportRatesWindow.GatewayGroup).Id);

            if (supplierRates)
                cRadioButton3.Checked = true;
            else
                cRadioButton4.Checked = true;

            comboEdit7.Value = mergeMode;
            cCheckBox1.Checked = adjustAllStartDates;
            cCheckBox2.Checked = autoUpdate;
        }

        /// <summary>
        /// Only switches the radio group; the caption update comes from the CheckedChanged handler
        /// set in Initialize.
        /// </summary>
        public void SetInitParamSupplierRates(bool supplierRates)
        {
            if (supplierRates)
                cRadioButton3.Checked = true;
            else
                cRadioButton4.Checked = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.Text = "Merge Rates";
        }
    }
}
