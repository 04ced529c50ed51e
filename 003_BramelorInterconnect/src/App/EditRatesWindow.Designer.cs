namespace Bramelor.Interconnect.App
{
    partial class EditRatesWindow
    {
        /// <summary>
        /// The window's controls: the choice of operator, gateway group and date at the top, the
        /// rate list (with its filters) and the change list as tabs, the history and message lists
        /// under them, the edit panel at the right and the merge settings above it, and Apply,
        /// Submit and Close at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.cSplitter1 = new Bramelor.UI.CSplitter();
            this.cSplitter2 = new Bramelor.UI.CSplitter();
            this.cSplitter3 = new Bramelor.UI.CSplitter();
            this.cTabControl1 = new Bramelor.UI.CTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this._rateListGrid = new Bramelor.UI.Grid.BramelorGrid();
            this._changesListGrid = new Bramelor.UI.Grid.BramelorGrid();
            this._historyListGrid = new Bramelor.UI.Grid.BramelorGrid();
            this._messageListGrid = new Bramelor.UI.Grid.BramelorGrid();
            this.groupPanel1 = new Bramelor.UI.ExpandPanel.GroupPanel();
            this.groupPanel2 = new Bramelor.UI.ExpandPanel.GroupPanel();
            this.rateParametersUserControl1 = new Bramelor.Interconnect.App.EditRatesUserControl();
            this.cLabel1 = new Bramelor.UI.CLabel();
            this.cLabel7 = new Bramelor.UI.CLinkLabel();
            this.cLabel6 = new Bramelor.UI.CLabel();
            this.cLabel10 = new Bramelor.UI.CLinkLabel();
            this.cLabel2 = new Bramelor.UI.CLabel();
            this.cLabel3 = new Bramelor.UI.CLabel();
            this.cLabel5 = new Bramelor.UI.CLabel();
            this.cLinkLabel4 = new Bramelor.UI.CLinkLabel();
            this.cLabel4 = new Bramelor.UI.CLabel();
            this.cLinkLabel3 = new Bramelor.UI.CLinkLabel();
            this.cLabel8 = new Bramelor.UI.CLabel();
            this.cCheckBox12 = new Bramelor.UI.CCheckBox();
            this.cRadioButton3 = new Bramelor.UI.CRadioButton();
            this.cCheckBox1 = new Bramelor.UI.CCheckBox();
            this.cCheckBox2 = new Bramelor.UI.CCheckBox();
            this.cCheckBox3 = new Bramelor.UI.CCheckBox();
            this.cRadioButton1 = new Bramelor.UI.CRadioButton();
            this.cCheckBox4 = new Bramelor.UI.CCheckBox();
            this.cCheckBox5 = new Bramelor.UI.CCheckBox();
            this.cCheckBox6 = new Bramelor.UI.CCheckBox();
            this.cCheckBox8 = new Bramelor.UI.CCheckBox();
            this.cCheckBox9 = new Bramelor.UI.CCheckBox();
            this.cCheckBox7 = new Bramelor.UI.CCheckBox();
            this.cCheckBox11 = new Bramelor.UI.CCheckBox();
            this.cRadioButton2 = new Bramelor.UI.CRadioButton();
            this.cLabel12 = new Bramelor.UI.CLabel();
            this.comboEdit1 = new Bramelor.UI.Editors.ComboEdit();
            this.goButton = new Bramelor.UI.CButton();
            this.clearButton = new Bramelor.UI.CButton();
            this.cButton5 = new Bramelor.UI.CButton();
            this.cButton2 = new Bramelor.UI.CButton();
            this.cLinkLabel2 = new Bramelor.UI.CLinkLabel();
            this.BasePanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.cTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add(this.panel1);
            this.BasePanel.Controls.Add(this.cSplitter1);
            this.BasePanel.Controls.Add(this.panel3);
            this.BasePanel.Controls.Add(this.panel8);
            this.BasePanel.Controls.Add(this.panel9);
            this.BasePanel.Size = new System.Drawing.Size(1000, 640);
            // 
            // panel1: the lists
            // 
            this.panel1.Controls.Add(this.cTabControl1);
            this.panel1.Controls.Add(this.cSplitter3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // cTabControl1
            // 
            this.cTabControl1.Controls.Add(this.tabPage1);
            this.cTabControl1.Controls.Add(this.tabPage3);
            this.cTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTabControl1.Name = "cTabControl1";
            this.cTabControl1.SelectedIndex = 0;
            this.cTabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this._rateListGrid);
            this.tabPage1.Controls.Add(this.groupPanel1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Rate list";
            // 
            // _rateListGrid
            // 
            this._rateListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rateListGrid.Name = "_rateListGrid";
            this._rateListGrid.TabIndex = 1;
            // 
            // groupPanel1: the rate list's filters
            // 
            this.groupPanel1.Body.Controls.Add(this.cRadioButton3);
            this.groupPanel1.Body.Controls.Add(this.cCheckBox1);
            this.groupPanel1.Body.Controls.Add(this.cCheckBox2);
            this.groupPanel1.Body.Controls.Add(this.cCheckBox3);
            this.groupPanel1.Body.Controls.Add(this.cRadioButton1);
            this.groupPanel1.Body.Controls.Add(this.cCheckBox4);
            this.groupPanel1.Body.Controls.Add(this.cCheckBox5);
            this.groupPanel1.Body.Controls.Add(this.cCheckBox6);
            this.groupPanel1.Body.Controls.Add(this.cCheckBox8);
            this.groupPanel1.Body.Controls.Add(this.cCheckBox9);
            this.groupPanel1.Body.Controls.Add(this.cCheckBox7);
            this.groupPanel1.Body.Controls.Add(this.cCheckBox11);
            this.groupPanel1.Body.Controls.Add(this.cRadioButton2);
            this.groupPanel1.Body.Controls.Add(this.cLabel12);
            this.groupPanel1.Body.Controls.Add(this.comboEdit1);
            this.groupPanel1.Body.Controls.Add(this.goButton);
            this.groupPanel1.Body.Controls.Add(this.clearButton);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(700, 128);
            this.groupPanel1.Text = "Filters";
            // 
            // cRadioButton3, cCheckBox1 .. cCheckBox3: the codes by date
            // 
            this.cRadioButton3.AutoSize = true;
            this.cRadioButton3.Location = new System.Drawing.Point(4, 4);
            this.cRadioButton3.Name = "cRadioButton3";
            this.cRadioButton3.Text = "Total codes";
            this.cCheckBox1.AutoSize = true;
            this.cCheckBox1.Location = new System.Drawing.Point(140, 4);
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.Text = "Active";
            this.cCheckBox2.AutoSize = true;
            this.cCheckBox2.Location = new System.Drawing.Point(240, 4);
            this.cCheckBox2.Name = "cCheckBox2";
            this.cCheckBox2.Text = "Inactive";
            this.cCheckBox3.AutoSize = true;
            this.cCheckBox3.Location = new System.Drawing.Point(340, 4);
            this.cCheckBox3.Name = "cCheckBox3";
            this.cCheckBox3.Text = "Upcoming";
            // 
            // cRadioButton1, cCheckBox4 .. cCheckBox11: the modified codes
            // 
            this.cRadioButton1.AutoSize = true;
            this.cRadioButton1.Location = new System.Drawing.Point(4, 28);
            this.cRadioButton1.Name = "cRadioButton1";
            this.cRadioButton1.Text = "Modified";
            this.cCheckBox4.AutoSize = true;
            this.cCheckBox4.Location = new System.Drawing.Point(140, 28);
            this.cCheckBox4.Name = "cCheckBox4";
            this.cCheckBox4.Text = "New";
            this.cCheckBox5.AutoSize = true;
            this.cCheckBox5.Location = new System.Drawing.Point(240, 28);
            this.cCheckBox5.Name = "cCheckBox5";
            this.cCheckBox5.Text = "Updated";
            this.cCheckBox6.AutoSize = true;
            this.cCheckBox6.Location = new System.Drawing.Point(340, 28);
            this.cCheckBox6.Name = "cCheckBox6";
            this.cCheckBox6.Text = "Closed";
            this.cCheckBox8.AutoSize = true;
            this.cCheckBox8.Location = new System.Drawing.Point(440, 28);
            this.cCheckBox8.Name = "cCheckBox8";
            this.cCheckBox8.Text = "Corrected";
            this.cCheckBox9.AutoSize = true;
            this.cCheckBox9.Location = new System.Drawing.Point(140, 50);
            this.cCheckBox9.Name = "cCheckBox9";
            this.cCheckBox9.Text = "Backdated";
            this.cCheckBox7.AutoSize = true;
            this.cCheckBox7.Location = new System.Drawing.Point(240, 50);
            this.cCheckBox7.Name = "cCheckBox7";
            this.cCheckBox7.Text = "New codes";
            this.cCheckBox11.AutoSize = true;
            this.cCheckBox11.Location = new System.Drawing.Point(340, 50);
            this.cCheckBox11.Name = "cCheckBox11";
            this.cCheckBox11.Text = "New ref codes";
            // 
            // cRadioButton2: the codes not modified
            // 
            this.cRadioButton2.AutoSize = true;
            this.cRadioButton2.Location = new System.Drawing.Point(4, 72);
            this.cRadioButton2.Name = "cRadioButton2";
            this.cRadioButton2.Text = "Unmodified";
            // 
            // cLabel12, comboEdit1, goButton, clearButton: the code filter
            // 
            this.cLabel12.AutoSize = true;
            this.cLabel12.Location = new System.Drawing.Point(140, 76);
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.Text = "Select codes";
            this.comboEdit1.Location = new System.Drawing.Point(260, 74);
            this.comboEdit1.Name = "comboEdit1";
            this.comboEdit1.Size = new System.Drawing.Size(240, 19);
            this.comboEdit1.TabIndex = 0;
            this.goButton.Location = new System.Drawing.Point(506, 72);
            this.goButton.Name = "goButton";
            this.goButton.Size = new System.Drawing.Size(50, 23);
            this.goButton.Text = "Go";
            this.clearButton.Location = new System.Drawing.Point(560, 72);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(50, 23);
            this.clearButton.Text = "Clear";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this._changesListGrid);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Rate change list";
            // 
            // _changesListGrid
            // 
            this._changesListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._changesListGrid.Name = "_changesListGrid";
            this._changesListGrid.TabIndex = 0;
            // 
            // cSplitter3
            // 
            this.cSplitter3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cSplitter3.Name = "cSplitter3";
            // 
            // panel2: the history and message lists
            // 
            this.panel2.Controls.Add(this._historyListGrid);
            this.panel2.Controls.Add(this.cSplitter2);
            this.panel2.Controls.Add(this._messageListGrid);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(700, 280);
            // 
            // _historyListGrid
            // 
            this._historyListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._historyListGrid.Name = "_historyListGrid";
            this._historyListGrid.TabIndex = 0;
            // 
            // cSplitter2
            // 
            this.cSplitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cSplitter2.Name = "cSplitter2";
            // 
            // _messageListGrid
            // 
            this._messageListGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._messageListGrid.Name = "_messageListGrid";
            this._messageListGrid.Size = new System.Drawing.Size(700, 120);
            this._messageListGrid.TabIndex = 1;
            // 
            // cSplitter1
            // 
            this.cSplitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.cSplitter1.Name = "cSplitter1";
            // 
            // panel3: the merge settings and the edit panel
            // 
            this.panel3.Controls.Add(this.rateParametersUserControl1);
            this.panel3.Controls.Add(this.groupPanel2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(300, 560);
            // 
            // rateParametersUserControl1
            // 
            this.rateParametersUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rateParametersUserControl1.Name = "rateParametersUserControl1";
            this.rateParametersUserControl1.TabIndex = 1;
            // 
            // groupPanel2: the merge settings
            // 
            this.groupPanel2.Body.Controls.Add(this.cLabel5);
            this.groupPanel2.Body.Controls.Add(this.cLinkLabel4);
            this.groupPanel2.Body.Controls.Add(this.cLabel4);
            this.groupPanel2.Body.Controls.Add(this.cLinkLabel3);
            this.groupPanel2.Body.Controls.Add(this.cLabel8);
            this.groupPanel2.Body.Controls.Add(this.cCheckBox12);
            this.groupPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(300, 100);
            this.groupPanel2.Text = "Merge";
            this.cLabel5.AutoSize = true;
            this.cLabel5.Location = new System.Drawing.Point(4, 4);
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.Text = "Merge with";
            this.cLabel5.Visible = false;
            this.cLinkLabel4.AutoSize = true;
            this.cLinkLabel4.Location = new System.Drawing.Point(110, 4);
            this.cLinkLabel4.Name = "cLinkLabel4";
            this.cLinkLabel4.Visible = false;
            this.cLabel4.AutoSize = true;
            this.cLabel4.Location = new System.Drawing.Point(4, 26);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Text = "Merge mode";
            this.cLabel4.Visible = false;
            this.cLinkLabel3.AutoSize = true;
            this.cLinkLabel3.Location = new System.Drawing.Point(110, 26);
            this.cLinkLabel3.Name = "cLinkLabel3";
            this.cLinkLabel3.Visible = false;
            this.cLabel8.AutoSize = true;
            this.cLabel8.Location = new System.Drawing.Point(4, 48);
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.Visible = false;
            this.cCheckBox12.AutoSize = true;
            this.cCheckBox12.Location = new System.Drawing.Point(110, 48);
            this.cCheckBox12.Name = "cCheckBox12";
            this.cCheckBox12.Text = "Auto update";
            this.cCheckBox12.Visible = false;
            // 
            // panel8: the operator, gateway group, mode and date the rates are shown for
            // 
            this.panel8.Controls.Add(this.cLabel1);
            this.panel8.Controls.Add(this.cLabel7);
            this.panel8.Controls.Add(this.cLabel6);
            this.panel8.Controls.Add(this.cLabel10);
            this.panel8.Controls.Add(this.cLabel2);
            this.panel8.Controls.Add(this.cLabel3);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1000, 44);
            this.cLabel1.AutoSize = true;
            this.cLabel1.Location = new System.Drawing.Point(4, 4);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Text = "Edit rates for";
            this.cLabel7.AutoSize = true;
            this.cLabel7.Location = new System.Drawing.Point(160, 4);
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.TabStop = true;
            this.cLabel7.Text = "<operator not specified>";
            this.cLabel6.AutoSize = true;
            this.cLabel6.Location = new System.Drawing.Point(4, 24);
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.Text = "Import mode";
            this.cLabel10.AutoSize = true;
            this.cLabel10.Location = new System.Drawing.Point(160, 24);
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.TabStop = true;
            this.cLabel10.Text = "<mode not specified>";
            this.cLabel2.AutoSize = true;
            this.cLabel2.Location = new System.Drawing.Point(480, 4);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Text = "Rates active on";
            this.cLabel3.AutoSize = true;
            this.cLabel3.Location = new System.Drawing.Point(600, 4);
            this.cLabel3.Name = "cLabel3";
            // 
            // panel9: Apply, Submit, Close
            // 
            this.panel9.Controls.Add(this.cButton5);
            this.panel9.Controls.Add(this.cButton2);
            this.panel9.Controls.Add(this.cLinkLabel2);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1000, 36);
            this.cButton5.Location = new System.Drawing.Point(4, 6);
            this.cButton5.Name = "cButton5";
            this.cButton5.Size = new System.Drawing.Size(100, 25);
            this.cButton5.Text = "Apply";
            this.cButton5.Click += new System.EventHandler(this.cButton5_Click);
            this.cButton2.Location = new System.Drawing.Point(110, 6);
            this.cButton2.Name = "cButton2";
            this.cButton2.Size = new System.Drawing.Size(100, 25);
            this.cButton2.Text = "Submit";
            this.cButton2.Click += new System.EventHandler(this.cButton2_Click);
            this.cLinkLabel2.AutoSize = true;
            this.cLinkLabel2.Location = new System.Drawing.Point(220, 10);
            this.cLinkLabel2.Name = "cLinkLabel2";
            this.cLinkLabel2.TabStop = true;
            this.cLinkLabel2.Text = "Close";
            this.cLinkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cLinkLabel2_LinkClicked);
            // 
            // EditRatesWindow
            // 
            this.Name = "EditRatesWindow";
            this.Size = new System.Drawing.Size(1000, 700);
            this.BasePanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.cTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
