/*
 * A dialog that collects one rates-synchronization task and appends it as a row to a shared
 * RatesSyncDataSet. Initialize must run before the dialog is used: it stores the data set, mode
 * and start date, opens a DbManager that is disposed with the form, loads every operator into the
 * carrier editor, and makes each carrier choice reload the product editor with that operator's
 * gateway groups. InitializeEditors can then preselect direction, carrier and product from an
 * existing row, using the editor behaviors Initialize installed. The add button validates the
 * fields, inserts the row and hides the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using System.Linq;
using Bramelor.Application;
using Bramelor.UI;


namespace Bramelor.Interconnect.App
{
    public partial class SynchronizeRatesAddTaskDialog : CustomDialog
    {
        /// <summary>
        /// Created in Initialize and used by the accessor that the carrier handler captures; the
        /// form's Disposed handler disposes it and sets it to null.
        /// </summary>
        private DbManager _dbManager;

        private DateTime _synchronizeFrom;
        /// <summary>
        /// 0 is shown as "From Old to New" and any other value as "From New to Old"; it is passed
        /// unchanged to InsertRow.
        /// </summary>
        private Int32 _mode;
        private RatesSyncDataSet _dataSet;

        #region component designer generated code

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        private Panel panel1;
        private CLabel cLabel6;
        private CLabel cLabel5;
        private CLabel cLabel4;
        private CLabel cLabel3;
        private CLabel cLabel1;
        private Bramelor.UI.Editors.ComboEdit comboEdit2;
        private Bramelor.UI.Editors.ComboEdit comboEdit1;
        private Panel panel2;
        private CRadioButton cRadioButton4;
        private CRadioButton cRadioButton3;
        private CLabel cLabel7;
        private CLabel cLabel2;
        private Panel panel4;
        private RichTextBox richTextBox1;
        private Panel panel3;
        private CLinkLabel cLinkLabel1;
        private CButton cButton1;
        private CSeparator cSeparator1;
        private CLabel cLabel9;
        private CLabel cLabel8;        

        public SynchronizeRatesAddTaskDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Text = "Synchronize rates";
        }

        private void cLinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.HideDialog();
        }

        private void cButton1_Click(object sender, EventArgs e)
        {
            if (!this.ValidateActiveContext(() =>
            {
                cButton1.ShowBalloon("Incorrect data in field(s)", "Please correct all errors and try again", ToolTipIcon.Error,
                                     AnchorStyles.Top, cButton1.ClientRectangle, 5000);
            }, () =>
            {
                cButton1.ShowBalloon("Required fields are empty", "Please fill in all required field marked in yellow color", ToolTipIcon.Error,
                                     AnchorStyles.Top, cButton1.ClientRectangle, 5000);
            }))
                return;

            // comboEdit2 is marked as a required field, so once validation passes its value is
            // expected to be a gateway group.
            var element = this.comboEdit2.Value as ImportRatesWindow.GatewayGroup;

            // Direction code: 1 for supplier rates, 0 for client rates, matching how
            // InitializeEditors reads DIRECTION back.
            Int32 can = cRadioButton3.Checked ? 1 : 0;

            _dataSet.InsertRow(_mode, element.Id, can, _synchronizeFrom);

            HideDialog();
        }

        /// <summary>
        /// Maps DIRECTION 0 to client rates and any other value to supplier rates. The carrier is
        /// matched by FactName against OPERATOR. The product is looked up with PRODUCT as a key in
        /// the dictionary that the carrier handler from Initialize fills. If no operator matches,
        /// both carrier and product stay unset.
        /// </summary>
        public void InitializeEditors(RatesSyncDataSet.RATES_SYNCRow row)
        {
            if (row.DIRECTION == 0)
                cRadioButton4.Checked = true;
            else
                cRadioButton3.Checked = true;

            var generalBehavior = comboEdit1.Behavior as Bramelor.UI.Editors.SearchSelectBehavior;
            string factName = row.OPERATOR;

            var op = generalBehavior.SourceList.Cast<ImportRatesWindow.Operator>().FirstOrDefault(x => x.FactName == factName);

            if (op != null)
            {
                comboEdit1.Value = op;

                var gwgrListBehavior = comboEdit2.Behavior as Bramelor.UI.Editors.DropDownListBehavior;

                if (gwgrListBehavior.SourceDictionary.ContainsKey(row.PRODUCT))
                    comboEdit2.Value = gwgrListBehavior.SourceDictionary[row.PRODUCT];
            }
        }


        public void Initialize(RatesSyncDataSet dataSet, Int32 mode, DateTime synchronizeFrom)
        {
            _dataSet = dataSet;

            _dbManager = new DbManager();

            this.Disposed += delegate
                {
                    if (_dbManager != null)
                    {
                        _dbManager.Dispose();
                        _dbManager = null;
                    }
                };

            this._mode = mode;
            cLabel8.Text = mode == 0 ? "From Old to New" : "From New to Old";

            _synchronizeFrom = synchronizeFrom;
            // Shows the second of the culture's general short-time ('g') renderings of the date.
            cLabel9.Text = synchronizeFrom.GetDateTimeFormats('g')[1];

            // Only cRadioButton4 is subscribed. Both buttons sit in panel2, so checking either one
            // changes cRadioButton4 and raises this event, and the direction label follows the
            // selection.
            cRadioButton4.CheckedChanged += delegate
                {
                    if (cRadioButton3.Checked)
                        cLabel6.Text = "Origination";
                    else
                        cLabel6.Text = "Termination";
                };
            // Set after the handler is attached, so the label switches to "Termination" for the
            // default client-rates choice.
            cRadioButton4.Checked = true;
            
            var generalBehavior = new Bramelor.UI.Editors.SearchSelectBehavior();
            generalBehavior.TextBoxImage = Properties.Resources._operator;

            DictionariesUtilsAccessor dictionariesAccessor = DataAccessor.CreateInstance<DictionariesUtilsAccessor>(_dbManager);

            using (var data = dictionariesAccessor.LoadAllOperators())
            {
                var list = new List<ImportRatesWindow.Operator>();
                DataWorker.FillList(list, data, dictionariesAccessor.GetOperatorsDefaultReaderColumnsMappging());

                generalBehavior.SourceList = list.Cast<object>().ToArray();
                generalBehavior.DisplayMember = "FactName";
            }
            
            var gwgrListBehavior = new Bramelor.UI.Editors.DropDownListBehavior();

            // Rebuilds the product list on each carrier change. Duplicate group names get a
            // numeric suffix starting at 2. For example, three groups named "A" become "A", "A:2"
            // and "A:3": for the third, the loop tries "A:2" (taken), then "A:3" (free).
            this.comboEdit1.ValueChanged += delegate(Object x, EventArgs y)
                {
                    var op = (x as Bramelor.UI.Editors.ComboEdit).Value as ImportRatesWindow.Operator;

                    if (op != null)
                    {
                        using (var data = dictionariesAccessor.LoadGatewayGroupsForOperator(op.Id))
                        {
                            var list = new List<ImportRatesWindow.GatewayGroup>();
                            DataWorker.FillList(list, data, dictionariesAccessor.GetGatewayGroupsDefaultReaderColumnsMappging());

                            gwgrListBehavior.SourceDictionary.Clear();

                            foreach (var item in list)
                            {
                                if (gwgrListBehavior.SourceDictionary.ContainsKey(item.Name))
                                {
                                    int i = 1;

                                    while (gwgrListBehavior.SourceDictionary.Contains(String.Format("{0}:{1}", item.Name, ++i)))
                                    { }

                                    gwgrListBehavior.SourceDictionary.Add(String.Format("{0}:{1}", item.Name, i), item);
                                }
                                else
                                    gwgrListBehavior.SourceDictionary.Add(item.Name, item);
                            }
                        }

                        // A single group is selected automatically; otherwise the product is
                        // cleared so the user must pick one.
                        this.comboEdit2.Value = gwgrListBehavior.SourceDictionary.Count == 1 ? gwgrListBehavior.SourceDictionary.Single().Value : null;
                    }
                    else
                    {
                        // Clearing the carrier also clears the product and its list.
                        this.comboEdit2.Value = null;
                        gwgrListBehavior.SourceDictionary.Clear();
                    }
                };

            // Behaviors are assigned last, after the operator list is built and the change handler
            // is wired.
            this.comboEdit1.Behavior = generalBehavior;
            this.comboEdit2.Behavior = gwgrListBehavior;
        }

        /// <summary> Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; _dbManager is released by the Disposed
            // handler added in Initialize.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code        
                
        /// <summary>
        /// Designer layout. cLabel8 and cLabel9 start with no text and are filled by Initialize,
        /// and the Cancel link and "Add task" button are wired to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.cSeparator1 = new Bramelor.UI.CSeparator();
            this.cLabel6 = new Bramelor.UI.CLabel();
            this.cLabel5 = new Bramelor.UI.CLabel();
            this.cLabel4 = new Bramelor.UI.CLabel();
            this.cLabel3 = new Bramelor.UI.CLabel();
            this.cLabel9 = new Bramelor.UI.CLabel();
            this.cLabel7 = new Bramelor.UI.CLabel();
            this.cLabel8 = new Bramelor.UI.CLabel();
            this.cLabel2 = new Bramelor.UI.CLabel();
            this.cLabel1 = new Bramelor.UI.CLabel();
            this.comboEdit2 = new Bramelor.UI.Editors.ComboEdit();
            this.comboEdit1 = new Bramelor.UI.Editors.ComboEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cRadioButton4 = new Bramelor.UI.CRadioButton();
            this.cRadioButton3 = new Bramelor.UI.CRadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cLinkLabel1 = new Bramelor.UI.CLinkLabel();
            this.cButton1 = new Bramelor.UI.CButton();
            this.panelGeneral.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.panel1);
            this.panelGeneral.Controls.Add(this.panel4);
            this.panelGeneral.Controls.Add(this.panel3);
            this.panelGeneral.Size = new System.Drawing.Size(447, 317);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cSeparator1);
            this.panel1.Controls.Add(this.cLabel6);
            this.panel1.Controls.Add(this.cLabel5);
            this.panel1.Controls.Add(this.cLabel4);
            this.panel1.Controls.Add(this.cLabel3);
            this.panel1.Controls.Add(this.cLabel9);
            this.panel1.Controls.Add(this.cLabel7);
            this.panel1.Controls.Add(this.cLabel8);
            this.panel1.Controls.Add(this.cLabel2);
            this.panel1.Controls.Add(this.cLabel1);
            this.panel1.Controls.Add(this.comboEdit2);
            this.panel1.Controls.Add(this.comboEdit1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(447, 214);
            this.panel1.TabIndex = 0;
            // 
            // cSeparator1
            // 
            this.cSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cSeparator1.Location = new System.Drawing.Point(0, 59);
            this.cSeparator1.Name = "cSeparator1";
            this.cSeparator1.Size = new System.Drawing.Size(447, 3);
            this.cSeparator1.TabIndex = 25;
            this.cSeparator1.Text = "cSeparator1";
            // 
            // cLabel6
            // 
            this.cLabel6.AutoSize = true;
            this.cLabel6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel6.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cLabel6.Location = new System.Drawing.Point(111, 171);
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.Size = new System.Drawing.Size(69, 15);
            this.cLabel6.TabIndex = 23;
            this.cLabel6.Text = "Origination";
            // 
            // cLabel5
            // 
            this.cLabel5.AutoSize = true;
            this.cLabel5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel5.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cLabel5.Location = new System.Drawing.Point(18, 171);
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.Size = new System.Drawing.Size(56, 15);
            this.cLabel5.TabIndex = 24;
            this.cLabel5.Text = "Direction";
            // 
            // cLabel4
            // 
            this.cLabel4.AutoSize = true;
            this.cLabel4.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel4.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cLabel4.Location = new System.Drawing.Point(18, 140);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(49, 15);
            this.cLabel4.TabIndex = 20;
            this.cLabel4.Text = "Product";
            // 
            // cLabel3
            // 
            this.cLabel3.AutoSize = true;
            this.cLabel3.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel3.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cLabel3.Location = new System.Drawing.Point(18, 105);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(45, 15);
            this.cLabel3.TabIndex = 16;
            this.cLabel3.Text = "Carrier";
            // 
            // cLabel9
            // 
            this.cLabel9.AutoSize = true;
            this.cLabel9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel9.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cLabel9.Location = new System.Drawing.Point(125, 36);
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.Size = new System.Drawing.Size(0, 15);
            this.cLabel9.TabIndex = 19;
            // 
            // cLabel7
            // 
            this.cLabel7.AutoSize = true;
            this.cLabel7.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel7.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cLabel7.Location = new System.Drawing.Point(18, 36);
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.Size = new System.Drawing.Size(101, 15);
            this.cLabel7.TabIndex = 19;
            this.cLabel7.Text = "Synchronize from";
            // 
            // cLabel8
            // 
            this.cLabel8.AutoSize = true;
            this.cLabel8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel8.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cLabel8.Location = new System.Drawing.Point(125, 9);
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.Size = new System.Drawing.Size(0, 15);
            this.cLabel8.TabIndex = 19;
            // 
            // cLabel2
            // 
            this.cLabel2.AutoSize = true;
            this.cLabel2.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel2.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cLabel2.Location = new System.Drawing.Point(18, 9);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(37, 15);
            this.cLabel2.TabIndex = 19;
            this.cLabel2.Text = "Mode";
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cLabel1.Location = new System.Drawing.Point(18, 75);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(40, 15);
            this.cLabel1.TabIndex = 19;
            this.cLabel1.Text = "Rates";
            // 
            // comboEdit2
            // 
            this.comboEdit2.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit2.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.None;
            this.comboEdit2.Location = new System.Drawing.Point(114, 136);
            this.comboEdit2.Name = "comboEdit2";
            this.comboEdit2.RequiredField = true;
            this.comboEdit2.Size = new System.Drawing.Size(303, 19);
            this.comboEdit2.TabIndex = 22;
            // 
            // comboEdit1
            // 
            this.comboEdit1.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownSearch;
            this.comboEdit1.Location = new System.Drawing.Point(114, 101);
            this.comboEdit1.Name = "comboEdit1";
            this.comboEdit1.RequiredField = true;
            this.comboEdit1.Size = new System.Drawing.Size(303, 19);
            this.comboEdit1.TabIndex = 21;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cRadioButton4);
            this.panel2.Controls.Add(this.cRadioButton3);
            this.panel2.Location = new System.Drawing.Point(114, 73);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(244, 19);
            this.panel2.TabIndex = 17;
            // 
            // cRadioButton4
            // 
            this.cRadioButton4.AutoSize = true;
            this.cRadioButton4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cRadioButton4.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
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
            this.cRadioButton3.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cRadioButton3.Location = new System.Drawing.Point(132, 0);
            this.cRadioButton3.Name = "cRadioButton3";
            this.cRadioButton3.Size = new System.Drawing.Size(102, 19);
            this.cRadioButton3.TabIndex = 2;
            this.cRadioButton3.TabStop = true;
            this.cRadioButton3.Text = "Supplier rates";
            this.cRadioButton3.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.richTextBox1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 214);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.panel4.Size = new System.Drawing.Size(447, 64);
            this.panel4.TabIndex = 22;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(237, 237, 237);
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(8, 8);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(431, 56);
            this.richTextBox1.TabIndex = 33;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = "";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cLinkLabel1);
            this.panel3.Controls.Add(this.cButton1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 278);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(447, 39);
            this.panel3.TabIndex = 23;
            // 
            // cLinkLabel1
            // 
            this.cLinkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cLinkLabel1.AutoSize = true;
            this.cLinkLabel1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cLinkLabel1.Location = new System.Drawing.Point(271, 14);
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
            this.cButton1.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cButton1.Location = new System.Drawing.Point(335, 8);
            this.cButton1.Name = "cButton1";
            this.cButton1.Size = new System.Drawing.Size(104, 25);
            this.cButton1.TabIndex = 19;
            this.cButton1.Text = "Add task";
            this.cButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cButton1.UseVisualStyleBackColor = true;
            this.cButton1.Click += new System.EventHandler(this.cButton1_Click);
            // 
            // SynchronizeRatesAddTaskDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SynchronizeRatesAddTaskDialog";
            this.Size = new System.Drawing.Size(471, 362);
            this.panelGeneral.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
