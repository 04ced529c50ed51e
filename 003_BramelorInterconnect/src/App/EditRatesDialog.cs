/*
 * A dialog that collects the parameters for editing rates: client or supplier side, operator,
 * gateway group, the date the rates are active on, and whether to include history. Initialize must
 * run first; it loads all operators from the database and wires the operator picker so that each
 * new operator reloads its gateway groups into the second picker. InitializeEditors can then
 * preselect stored values, because it searches the lists that Initialize built. The Edit button
 * validates and hides the dialog, while the Cancel link sets Canceled and hides it; callers then
 * read the public properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Application.Tests;
using Bramelor.Interconnect.Properties;
using Bramelor.UI;
using Bramelor.UI.Editors;
using System.Collections.Generic;

namespace Bramelor.Interconnect.App
{
    /// <summary>
    /// Places its controls on panelGeneral, which it inherits from CustomDialog, and shows a
    /// progress panel for a cancellable command.
    /// </summary>
    public class EditRatesDialog : CustomDialog
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose only forwards to the base
        /// class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. comboEdit3 and cRadioButton2 are disabled, and comboEdit7 with its
        /// label is hidden, so the user cannot change the import mode; it keeps whatever Initialize
        /// or InitializeEditors set.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.cancelOperationUserControl1 = new Bramelor.Application.CancelOperationUserControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cRadioButton4 = new Bramelor.UI.CRadioButton();
            this.cRadioButton3 = new Bramelor.UI.CRadioButton();
            this.cLabel10 = new Bramelor.UI.CLabel();
            this.comboEdit8 = new Bramelor.UI.Editors.ComboEdit();
            this.cCheckBox1 = new Bramelor.UI.CCheckBox();
            this.panelGeneral.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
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
            this.panelGeneral.Controls.Add(this.cancelOperationUserControl1);
            this.panelGeneral.Controls.Add(this.panel1);
            this.panelGeneral.Size = new System.Drawing.Size(432, 448);
            // 
            // cLabel6
            // 
            this.cLabel6.AutoSize = true;
            this.cLabel6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel6.Location = new System.Drawing.Point(123, 147);
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.Size = new System.Drawing.Size(69, 15);
            this.cLabel6.TabIndex = 34;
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
            this.cLabel9.TabIndex = 32;
            this.cLabel9.Text = "Mode";
            this.cLabel9.Visible = false;
            // 
            // cLabel5
            // 
            this.cLabel5.AutoSize = true;
            this.cLabel5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel5.Location = new System.Drawing.Point(19, 147);
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.Size = new System.Drawing.Size(56, 15);
            this.cLabel5.TabIndex = 35;
            this.cLabel5.Text = "Direction";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.richTextBox1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 248);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.panel4.Size = new System.Drawing.Size(432, 64);
            this.panel4.TabIndex = 43;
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
            this.panel2.Location = new System.Drawing.Point(0, 312);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(432, 39);
            this.panel2.TabIndex = 45;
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
            this.cButton1.Text = "Edit";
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
            this.cLabel4.TabIndex = 24;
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
            this.cLabel3.TabIndex = 27;
            this.cLabel3.Text = "Carrier";
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel1.Location = new System.Drawing.Point(3, 1);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(42, 15);
            this.cLabel1.TabIndex = 26;
            this.cLabel1.Text = "Import";
            // 
            // comboEdit3
            // 
            this.comboEdit3.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit3.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
            this.comboEdit3.Enabled = false;
            this.comboEdit3.Location = new System.Drawing.Point(126, 102);
            this.comboEdit3.Name = "comboEdit3";
            this.comboEdit3.Size = new System.Drawing.Size(303, 19);
            this.comboEdit3.TabIndex = 31;
            // 
            // comboEdit7
            // 
            this.comboEdit7.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit7.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
            this.comboEdit7.Location = new System.Drawing.Point(126, 248);
            this.comboEdit7.Name = "comboEdit7";
            this.comboEdit7.RequiredField = true;
            this.comboEdit7.Size = new System.Drawing.Size(298, 19);
            this.comboEdit7.TabIndex = 43;
            this.comboEdit7.Visible = false;
            // 
            // comboEdit2
            // 
            this.comboEdit2.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit2.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
            this.comboEdit2.Location = new System.Drawing.Point(126, 67);
            this.comboEdit2.Name = "comboEdit2";
            this.comboEdit2.RequiredField = true;
            this.comboEdit2.Size = new System.Drawing.Size(303, 19);
            this.comboEdit2.TabIndex = 29;
            // 
            // comboEdit1
            // 
            this.comboEdit1.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.SearchSelect;
            this.comboEdit1.Location = new System.Drawing.Point(126, 32);
            this.comboEdit1.Name = "comboEdit1";
            this.comboEdit1.RequiredField = true;
            this.comboEdit1.Size = new System.Drawing.Size(303, 19);
            this.comboEdit1.TabIndex = 28;
            // 
            // cRadioButton2
            // 
            this.cRadioButton2.Enabled = false;
            this.cRadioButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cRadioButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cRadioButton2.Location = new System.Drawing.Point(6, 100);
            this.cRadioButton2.Name = "cRadioButton2";
            this.cRadioButton2.Size = new System.Drawing.Size(18, 24);
            this.cRadioButton2.TabIndex = 30;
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
            this.cRadioButton1.TabIndex = 25;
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
            this.cLabel2.TabIndex = 22;
            this.cLabel2.Text = "selected list";
            // 
            // cancelOperationUserControl1
            // 
            this.cancelOperationUserControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cancelOperationUserControl1.Location = new System.Drawing.Point(0, 351);
            this.cancelOperationUserControl1.Name = "cancelOperationUserControl1";
            this.cancelOperationUserControl1.PerfomanceText = null;
            this.cancelOperationUserControl1.ProgressMessage = "";
            this.cancelOperationUserControl1.ProgressText = "";
            this.cancelOperationUserControl1.ProgressTime = "";
            this.cancelOperationUserControl1.ProgressValue = 0;
            this.cancelOperationUserControl1.Size = new System.Drawing.Size(432, 97);
            this.cancelOperationUserControl1.Start = new System.DateTime(((long)(0)));
            this.cancelOperationUserControl1.TabIndex = 46;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cRadioButton4);
            this.panel1.Controls.Add(this.cRadioButton3);
            this.panel1.Location = new System.Drawing.Point(126, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(244, 19);
            this.panel1.TabIndex = 23;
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
            // cLabel10
            // 
            this.cLabel10.AutoSize = true;
            this.cLabel10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel10.Location = new System.Drawing.Point(19, 179);
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.Size = new System.Drawing.Size(91, 15);
            this.cLabel10.TabIndex = 47;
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
            this.comboEdit8.TabIndex = 42;
            // 
            // cCheckBox1
            // 
            this.cCheckBox1.AutoSize = true;
            this.cCheckBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cCheckBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cCheckBox1.Location = new System.Drawing.Point(124, 216);
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.Size = new System.Drawing.Size(89, 19);
            this.cCheckBox1.TabIndex = 48;
            this.cCheckBox1.Text = "With history";
            this.cCheckBox1.UseVisualStyleBackColor = true;
            // 
            // EditRatesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EditRatesDialog";
            this.Size = new System.Drawing.Size(456, 493);
            this.panelGeneral.ResumeLayout(false);
            this.panelGeneral.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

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
        private Bramelor.Application.CancelOperationUserControl cancelOperationUserControl1;
        private System.Windows.Forms.Panel panel1;
        private Bramelor.UI.CRadioButton cRadioButton4;
        private Bramelor.UI.CRadioButton cRadioButton3;
        private Bramelor.UI.CLabel cLabel10;
        private Bramelor.UI.Editors.ComboEdit comboEdit8;
        private Bramelor.UI.CCheckBox cCheckBox1;

        /// <summary>
        /// The command whose CancelAsync the progress panel's cancel button calls; the handler in
        /// OnLoad does nothing while this is null.
        /// </summary>
        private IAsyncCommand _activeCommand;

        public EditRatesDialog()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Set to true only by the Cancel link, so it stays false when the dialog closes through
        /// Edit.
        /// </summary>
        public bool Canceled
        {
            get;
            private set;
        }

        /// <summary>
        /// Выбранные параметры загрузки
        /// </summary>
        public bool SupplierRates
        {
            get { return this.cRadioButton3.Checked; }
        }

        public ImportRatesWindow.Operator Operator
        {
            get { return this.comboEdit1.Value as ImportRatesWindow.Operator; }
        }
        /// <summary>
        /// Null until a gateway group is chosen; the operator handler also resets it to null.
        /// </summary>
        public ImportRatesWindow.GatewayGroup GatewayGroup
        {
            get { return this.comboEdit2.Value as ImportRatesWindow.GatewayGroup; }
        }

        public ImportRatesWindow.ImportMode ImportMode
        {
            // The cast unboxes the combo value, so it relies on comboEdit7 holding an ImportMode,
            // which Initialize guarantees by setting ChangesOnly.
            get { return (ImportRatesWindow.ImportMode)this.comboEdit7.Value; }
        }

        public DateTime RatesActiveOn
        {
            // The cast unboxes the combo value and relies on comboEdit8 holding a DateTime, which
            // Initialize sets from its argument.
            get { return (DateTime)this.comboEdit8.Value; }
        }

        public bool WithHistory
        {
            get { return cCheckBox1.Checked;  }
        }
        
        private BLToolkit.Data.DbManager _dbManager = null;

        private RatesDataSet.RATESDataTable _ratesTable = null;

        /// <summary>
        /// Must be called once before the dialog is shown. Calling it again would attach a second
        /// operator-change handler and a second radio handler.
        /// </summary>
        public void Initialize(BLToolkit.Data.DbManager dbManager, RatesDataSet.RATESDataTable ratesTable, DateTime ratesActiveOn)
        {
            _dbManager = dbManager;
            _ratesTable = ratesTable;

            //Read, initialize and bind to control Operators dictionary
            SearchSelectBehavior sb = new SearchSelectBehavior();
            sb.TextBoxImage = Resources._operator;
            {
                // The gateway-group handler captures this accessor and uses it again on every
                // operator change, so the DbManager must stay usable for as long as the dialog is
                // open.
                DictionariesUtilsAccessor dictionariesAccessor = BLToolkit.DataAccess.DataAccessor.CreateInstance<DictionariesUtilsAccessor>(_dbManager);
                using (IDataReader opReader = dictionariesAccessor.LoadAllOperators())
                {
                    // Read operators from database
                    List<ImportRatesWindow.Operator> opList = new List<ImportRatesWindow.Operator>();
                    // Maps the reader's columns onto Operator objects, using the accessor's
                    // default column mapping.
                    DataWorker.FillList(opList, opReader, dictionariesAccessor.GetOperatorsDefaultReaderColumnsMappging());

                    sb.SourceList = opList.Cast<Object>().ToArray();
                    //Bind read operators dictionary do control
                    sb.DisplayMember = "FactName";
                }

                DropDownListBehavior gwgrListBehavior = new DropDownListBehavior();
                // Registered before the behaviors are assigned, so that the gateway list behavior
                // exists when the first operator is picked.
                this.comboEdit1.ValueChanged += (sender, e) =>
                {
                    ImportRatesWindow.Operator op = ((ComboEdit)sender).Value as ImportRatesWindow.Operator;
                    if (op != null)
                    {
                        //Read from database all gateway groups that belongs to selected operator, and display it in Gateway Group selection drop down list
                        //if gw group name isn't unique, we add prefix to it
                        using (IDataReader gwgrReader = dictionariesAccessor.LoadGatewayGroupsForOperator(op.Id))
                        {
                            // Read gateway groups from database
                            List<ImportRatesWindow.GatewayGroup> gwgrList = new List<ImportRatesWindow.GatewayGroup>();
                            DataWorker.FillList(gwgrList, gwgrReader, dictionariesAccessor.GetGatewayGroupsDefaultReaderColumnsMappging());

                            // Cleared first so that the list holds only the groups of the newly
                            // selected operator.
                            gwgrListBehavior.SourceDictionary.Clear();
                            foreach (ImportRatesWindow.GatewayGroup gwgr in gwgrList)
                            {
                                // A repeated name is stored under a suffixed key. The loop probes
                                // "Name:2", "Name:3" and so on, and uses the first key that
                                // Contains reports as absent. For example, three groups named "A"
                                // become "A", "A:2" and "A:3".
                                if (gwgrListBehavior.SourceDictionary.ContainsKey(gwgr.Name))
                                {
                                    int i = 1;
                                    while (gwgrListBehavior.SourceDictionary.Contains(string.Format("{0}:{1}", gwgr.Name, ++i)) == true) ;
                                    gwgrListBehavior.SourceDictionary.Add(string.Format("{0}:{1}", gwgr.Name, i), gwgr);
                                }
                                else
                                {
                                    gwgrListBehavior.SourceDictionary.Add(gwgr.Name, gwgr);
                                }
                            }
                        }

                        // With exactly one group the dialog picks it automatically. Otherwise the
                        // value is cleared, and the RequiredField setting forces the user to
                        // choose.
                        comboEdit2.Value = gwgrListBehavior.SourceDictionary.Count == 1 ? gwgrListBehavior.SourceDictionary.Single().Value : null;
                    }
                    else
                    {
                        comboEdit2.Value = null;
                        gwgrListBehavior.SourceDictionary.Clear();
                    }
                };
                this.comboEdit1.Behavior = sb;
                this.comboEdit2.Behavior = gwgrListBehavior;
            }

            DropDownListBehavior importModeBehavior = new DropDownListBehavior();
            // The dictionary keys are the descriptions of the enum values, so the picker shows
            // that text and returns the enum.
            importModeBehavior.SourceDictionary.Add(ImportRatesWindow.ImportMode.FullAZ.GetDescription(), ImportRatesWindow.ImportMode.FullAZ);
            importModeBehavior.SourceDictionary.Add(ImportRatesWindow.ImportMode.Countries.GetDescription(), ImportRatesWindow.ImportMode.Countries);
            importModeBehavior.SourceDictionary.Add(ImportRatesWindow.ImportMode.ChangesOnly.GetDescription(), ImportRatesWindow.ImportMode.ChangesOnly);
            this.comboEdit7.Behavior = importModeBehavior;
            this.comboEdit7.Value = ImportRatesWindow.ImportMode.ChangesOnly;

            // When the supplier radio is checked, the direction label reads "Origination";
            // otherwise it reads "Termination". Selecting either radio changes radio4's Checked
            // state, so this one handler covers both.
            this.cRadioButton4.CheckedChanged += (mysender, args) =>
                {
                    if(this.cRadioButton3.Checked == true) this.cLabel6.Text = "Origination";
                    else this.cLabel6.Text = "Termination";
                };
            // Set after the handler is attached so that the handler fires and replaces the
            // designer's "Origination" with "Termination" for the default client side.
            this.cRadioButton4.Checked = true;

            this.comboEdit8.Value = ratesActiveOn;
        }

        /// <summary>
        /// Requires Initialize. Each First call throws InvalidOperationException when no operator
        /// or gateway group has the given id.
        /// </summary>
        public void InitializeEditors(int operatorId, int gwgrId, bool supplierRates, ImportRatesWindow.ImportMode importMode, bool withHistory)
        {
            {
                SearchSelectBehavior sb = this.comboEdit1.Behavior as SearchSelectBehavior;
                sb.TextBoxImage = Resources._operator;
                this.comboEdit1.Value = ((IEnumerable<Object>)sb.SourceList).Cast<ImportRatesWindow.Operator>().First(x => { return operatorId == x.Id; });
            }
            {
                // Searches the groups that the comboEdit1 ValueChanged handler loaded, so the
                // operator must be set first, as above.
                DropDownListBehavior gwgrListBehavior = this.comboEdit2.Behavior as DropDownListBehavior;
                this.comboEdit2.Value = gwgrListBehavior.SourceDictionary.Select(x => x.Value).First(x => { return gwgrId == (x as ImportRatesWindow.GatewayGroup).Id; });
            }

            if (supplierRates)
                this.cRadioButton3.Checked = true;
            else
                this.cRadioButton4.Checked = true;

            this.comboEdit7.Value = importMode;
            this.cCheckBox1.Checked = withHistory;
        }

        /// <summary>
        /// Applies only the client/supplier choice and leaves every other editor untouched.
        /// </summary>
        public void SetInitParamSupplierRates(bool supplierRates)
        {
            if (supplierRates)
                this.cRadioButton3.Checked = true;
            else
                this.cRadioButton4.Checked = true;
        }
    
        /// <summary>
        /// Hides the progress panel and shrinks the dialog by the panel's height minus 36 pixels.
        /// With the designer height of 97, the dialog ends up 61 pixels shorter.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.cancelOperationUserControl1.Visible = false;
            Height += 36;
            Height -= this.cancelOperationUserControl1.Height;

            this.Text = "Edit Rates";

            // Disables the button after the first request so that a second click does not cancel
            // the command again.
            cancelOperationUserControl1.CancelButton.Click += (x, y) =>
            {
                if (_activeCommand != null && cancelOperationUserControl1.CancelButton.Enabled)
                {
                    _activeCommand.CancelAsync();
                    cancelOperationUserControl1.CancelButton.Enabled = false;
                }
            };
        }

        /// <summary>
        /// Marks the dialog as cancelled so the caller can ignore the property values.
        /// </summary>
        private void cLinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Canceled = true;
            HideDialog();
        }

        private void cButton1_Click(object sender, EventArgs e)
        {
            // ValidateActiveContext receives two callbacks: the first shows a five-second balloon
            // for invalid field contents, the second shows one for empty required fields. When it
            // returns false, the dialog stays open.
            if (!this.ValidateActiveContext(() =>
            {
                cButton1.ShowBalloon("Incorrect data in field(s)", "Please correct all errors and try again", ToolTipIcon.Error, AnchorStyles.Top, cButton1.ClientRectangle, 5000);
            },
            () =>
            {
                cButton1.ShowBalloon("Required fields are empty", "Please fill in all required field marked in yellow color", ToolTipIcon.Error, AnchorStyles.Top, cButton1.ClientRectangle, 5000);
            }
            )) return;

            HideDialog();
        }
    }
}
