namespace Bramelor.Interconnect.App
{
    partial class ImportRatesWindow
    {
        /// <summary>
        /// The window's controls: what is imported (operator, direction, files, mode, time zone) at
        /// the top, the change list with its filters and the message list under it, the parameters
        /// panel at the right, and Apply, Edit rates and Close at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.cSplitter1 = new Bramelor.UI.CSplitter();
            this.cSplitter2 = new Bramelor.UI.CSplitter();
            this.bramelorGrid1 = new Bramelor.UI.Grid.BramelorGrid();
            this.messageListGrid = new Bramelor.UI.Grid.BramelorGrid();
            this.rateParametersUserControl1 = new Bramelor.Interconnect.App.RateParametersUserControl();
            this.cLabel1 = new Bramelor.UI.CLabel();
            this.cLabel3 = new Bramelor.UI.CLabel();
            this.cLabel7 = new Bramelor.UI.CLinkLabel();
            this.cLabel4 = new Bramelor.UI.CLabel();
            this.cLabel8 = new Bramelor.UI.CLinkLabel();
            this.cLabel5 = new Bramelor.UI.CLabel();
            this.cLabel9 = new Bramelor.UI.CLinkLabel();
            this.cLabel6 = new Bramelor.UI.CLabel();
            this.cLabel10 = new Bramelor.UI.CLinkLabel();
            this.cLabel11 = new Bramelor.UI.CLabel();
            this.comboEdit5 = new Bramelor.UI.Editors.ComboEdit();
            this.comboEdit6 = new Bramelor.UI.Editors.ComboEdit();
            this.cRadioButton3 = new Bramelor.UI.CRadioButton();
            this.cCheckBox1 = new Bramelor.UI.CCheckBox();
            this.cButton3 = new Bramelor.UI.CButton();
            this.cCheckBox2 = new Bramelor.UI.CCheckBox();
            this.cButton4 = new Bramelor.UI.CButton();
            this.cCheckBox3 = new Bramelor.UI.CCheckBox();
            this.cButton6 = new Bramelor.UI.CButton();
            this.cCheckBox4 = new Bramelor.UI.CCheckBox();
            this.cCheckBox5 = new Bramelor.UI.CCheckBox();
            this.cButton7 = new Bramelor.UI.CButton();
            this.cCheckBox6 = new Bramelor.UI.CCheckBox();
            this.cButton8 = new Bramelor.UI.CButton();
            this.cRadioButton4 = new Bramelor.UI.CRadioButton();
            this.cCheckBox7 = new Bramelor.UI.CCheckBox();
            this.cCheckBox8 = new Bramelor.UI.CCheckBox();
            this.cCheckBox9 = new Bramelor.UI.CCheckBox();
            this.cRadioButton5 = new Bramelor.UI.CRadioButton();
            this.cCheckBox10 = new Bramelor.UI.CCheckBox();
            this.cCheckBox11 = new Bramelor.UI.CCheckBox();
            this.cLabel12 = new Bramelor.UI.CLabel();
            this.comboEdit1 = new Bramelor.UI.Editors.ComboEdit();
            this.goButton = new Bramelor.UI.CButton();
            this.clearButton = new Bramelor.UI.CButton();
            this.cSeparator1 = new Bramelor.UI.CSeparator();
            this.cButton5 = new Bramelor.UI.CButton();
            this.cButton2 = new Bramelor.UI.CButton();
            this.cButton9 = new Bramelor.UI.CButton();
            this.cLinkLabel2 = new Bramelor.UI.CLinkLabel();
            this.BasePanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add(this.panel1);
            this.BasePanel.Controls.Add(this.cSplitter1);
            this.BasePanel.Controls.Add(this.panel5);
            this.BasePanel.Controls.Add(this.panel8);
            this.BasePanel.Controls.Add(this.panel9);
            this.BasePanel.Size = new System.Drawing.Size(1000, 640);
            // 
            // panel1: the change and message lists
            // 
            this.panel1.Controls.Add(this.bramelorGrid1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.cSplitter2);
            this.panel1.Controls.Add(this.messageListGrid);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // bramelorGrid1
            // 
            this.bramelorGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramelorGrid1.GridMode = Bramelor.UI.Grid.GridMode.CellEdit;
            this.bramelorGrid1.Name = "bramelorGrid1";
            this.bramelorGrid1.TabIndex = 1;
            // 
            // panel2: the change list's filters
            // 
            this.panel2.Controls.Add(this.cRadioButton3);
            this.panel2.Controls.Add(this.cCheckBox1);
            this.panel2.Controls.Add(this.cButton3);
            this.panel2.Controls.Add(this.cCheckBox2);
            this.panel2.Controls.Add(this.cButton4);
            this.panel2.Controls.Add(this.cCheckBox3);
            this.panel2.Controls.Add(this.cButton6);
            this.panel2.Controls.Add(this.cCheckBox4);
            this.panel2.Controls.Add(this.cCheckBox5);
            this.panel2.Controls.Add(this.cButton7);
            this.panel2.Controls.Add(this.cCheckBox6);
            this.panel2.Controls.Add(this.cButton8);
            this.panel2.Controls.Add(this.cRadioButton4);
            this.panel2.Controls.Add(this.cCheckBox7);
            this.panel2.Controls.Add(this.cCheckBox8);
            this.panel2.Controls.Add(this.cCheckBox9);
            this.panel2.Controls.Add(this.cRadioButton5);
            this.panel2.Controls.Add(this.cCheckBox10);
            this.panel2.Controls.Add(this.cCheckBox11);
            this.panel2.Controls.Add(this.cLabel12);
            this.panel2.Controls.Add(this.comboEdit1);
            this.panel2.Controls.Add(this.goButton);
            this.panel2.Controls.Add(this.clearButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(700, 100);
            // 
            // cRadioButton3, cCheckBox1 .. cCheckBox6 with their type menus (cButton3 .. cButton8)
            // 
            this.cRadioButton3.AutoSize = true;
            this.cRadioButton3.Location = new System.Drawing.Point(4, 4);
            this.cRadioButton3.Name = "cRadioButton3";
            this.cRadioButton3.Text = "Total changes";
            this.cCheckBox1.AutoSize = true;
            this.cCheckBox1.Location = new System.Drawing.Point(150, 4);
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.Text = "same";
            this.cButton3.Location = new System.Drawing.Point(232, 4);
            this.cButton3.Name = "cButton3";
            this.cButton3.Size = new System.Drawing.Size(16, 16);
            this.cCheckBox2.AutoSize = true;
            this.cCheckBox2.Location = new System.Drawing.Point(254, 4);
            this.cCheckBox2.Name = "cCheckBox2";
            this.cCheckBox2.Text = "increase";
            this.cButton4.Location = new System.Drawing.Point(346, 4);
            this.cButton4.Name = "cButton4";
            this.cButton4.Size = new System.Drawing.Size(16, 16);
            this.cCheckBox3.AutoSize = true;
            this.cCheckBox3.Location = new System.Drawing.Point(368, 4);
            this.cCheckBox3.Name = "cCheckBox3";
            this.cCheckBox3.Text = "decrease";
            this.cButton6.Location = new System.Drawing.Point(460, 4);
            this.cButton6.Name = "cButton6";
            this.cButton6.Size = new System.Drawing.Size(16, 16);
            this.cCheckBox4.AutoSize = true;
            this.cCheckBox4.Location = new System.Drawing.Point(150, 26);
            this.cCheckBox4.Name = "cCheckBox4";
            this.cCheckBox4.Text = "new";
            this.cCheckBox5.AutoSize = true;
            this.cCheckBox5.Location = new System.Drawing.Point(254, 26);
            this.cCheckBox5.Name = "cCheckBox5";
            this.cCheckBox5.Text = "close";
            this.cButton7.Location = new System.Drawing.Point(346, 26);
            this.cButton7.Name = "cButton7";
            this.cButton7.Size = new System.Drawing.Size(16, 16);
            this.cCheckBox6.AutoSize = true;
            this.cCheckBox6.Location = new System.Drawing.Point(368, 26);
            this.cCheckBox6.Name = "cCheckBox6";
            this.cCheckBox6.Text = "changed";
            this.cButton8.Location = new System.Drawing.Point(460, 26);
            this.cButton8.Name = "cButton8";
            this.cButton8.Size = new System.Drawing.Size(16, 16);
            // 
            // cRadioButton4, cCheckBox7 .. cCheckBox9: the valid changes
            // 
            this.cRadioButton4.AutoSize = true;
            this.cRadioButton4.Location = new System.Drawing.Point(4, 48);
            this.cRadioButton4.Name = "cRadioButton4";
            this.cRadioButton4.Text = "Valid changes";
            this.cCheckBox7.AutoSize = true;
            this.cCheckBox7.Location = new System.Drawing.Point(150, 48);
            this.cCheckBox7.Name = "cCheckBox7";
            this.cCheckBox7.Text = "with warnings";
            this.cCheckBox8.AutoSize = true;
            this.cCheckBox8.Location = new System.Drawing.Point(290, 48);
            this.cCheckBox8.Name = "cCheckBox8";
            this.cCheckBox8.Text = "ok";
            this.cCheckBox9.AutoSize = true;
            this.cCheckBox9.Location = new System.Drawing.Point(368, 48);
            this.cCheckBox9.Name = "cCheckBox9";
            this.cCheckBox9.Text = "applied to rates";
            // 
            // cRadioButton5, cCheckBox10, cCheckBox11: the invalid changes
            // 
            this.cRadioButton5.AutoSize = true;
            this.cRadioButton5.Location = new System.Drawing.Point(4, 70);
            this.cRadioButton5.Name = "cRadioButton5";
            this.cRadioButton5.Text = "Invalid changes";
            this.cCheckBox10.AutoSize = true;
            this.cCheckBox10.Location = new System.Drawing.Point(150, 70);
            this.cCheckBox10.Name = "cCheckBox10";
            this.cCheckBox10.Text = "with errors";
            this.cCheckBox11.AutoSize = true;
            this.cCheckBox11.Location = new System.Drawing.Point(290, 70);
            this.cCheckBox11.Name = "cCheckBox11";
            this.cCheckBox11.Text = "not checked";
            // 
            // cLabel12, comboEdit1, goButton, clearButton: the code filter
            // 
            this.cLabel12.AutoSize = true;
            this.cLabel12.Location = new System.Drawing.Point(500, 6);
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.Text = "Select codes";
            this.comboEdit1.Location = new System.Drawing.Point(500, 26);
            this.comboEdit1.Name = "comboEdit1";
            this.comboEdit1.Size = new System.Drawing.Size(180, 19);
            this.comboEdit1.TabIndex = 0;
            this.comboEdit1.TextChanged += new System.EventHandler(this.comboEdit1_TextChanged);
            this.goButton.Enabled = false;
            this.goButton.Location = new System.Drawing.Point(500, 50);
            this.goButton.Name = "goButton";
            this.goButton.Size = new System.Drawing.Size(60, 23);
            this.goButton.Text = "Go";
            this.goButton.Click += new System.EventHandler(this.goButton_Click);
            this.clearButton.Enabled = false;
            this.clearButton.Location = new System.Drawing.Point(566, 50);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(60, 23);
            this.clearButton.Text = "Clear";
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // cSplitter2
            // 
            this.cSplitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cSplitter2.Name = "cSplitter2";
            // 
            // messageListGrid
            // 
            this.messageListGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.messageListGrid.Name = "messageListGrid";
            this.messageListGrid.Size = new System.Drawing.Size(700, 160);
            this.messageListGrid.TabIndex = 2;
            // 
            // cSplitter1
            // 
            this.cSplitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.cSplitter1.Name = "cSplitter1";
            // 
            // panel5: the parameters panel
            // 
            this.panel5.Controls.Add(this.rateParametersUserControl1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(300, 560);
            this.rateParametersUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rateParametersUserControl1.Name = "rateParametersUserControl1";
            // 
            // panel8: what is imported
            // 
            this.panel8.Controls.Add(this.cLabel1);
            this.panel8.Controls.Add(this.cLabel3);
            this.panel8.Controls.Add(this.cLabel7);
            this.panel8.Controls.Add(this.cLabel4);
            this.panel8.Controls.Add(this.cLabel8);
            this.panel8.Controls.Add(this.cLabel5);
            this.panel8.Controls.Add(this.cLabel9);
            this.panel8.Controls.Add(this.cLabel6);
            this.panel8.Controls.Add(this.cLabel10);
            this.panel8.Controls.Add(this.cLabel11);
            this.panel8.Controls.Add(this.comboEdit5);
            this.panel8.Controls.Add(this.comboEdit6);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1000, 66);
            this.cLabel1.AutoSize = true;
            this.cLabel1.Location = new System.Drawing.Point(4, 4);
            this.cLabel1.Name = "cLabel1";
            this.cLabel3.AutoSize = true;
            this.cLabel3.Location = new System.Drawing.Point(4, 24);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Text = "Carrier";
            this.cLabel7.AutoSize = true;
            this.cLabel7.Location = new System.Drawing.Point(90, 24);
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.TabStop = true;
            this.cLabel4.AutoSize = true;
            this.cLabel4.Location = new System.Drawing.Point(4, 44);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Text = "Direction";
            this.cLabel8.AutoSize = true;
            this.cLabel8.Location = new System.Drawing.Point(90, 44);
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.TabStop = true;
            this.cLabel5.AutoSize = true;
            this.cLabel5.Location = new System.Drawing.Point(360, 24);
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.Text = "File(s)";
            this.cLabel9.AutoSize = true;
            this.cLabel9.Location = new System.Drawing.Point(440, 24);
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.TabStop = true;
            this.cLabel6.AutoSize = true;
            this.cLabel6.Location = new System.Drawing.Point(360, 44);
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.Text = "Import mode";
            this.cLabel10.AutoSize = true;
            this.cLabel10.Location = new System.Drawing.Point(440, 44);
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.TabStop = true;
            this.cLabel11.AutoSize = true;
            this.cLabel11.Location = new System.Drawing.Point(700, 24);
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.Text = "Time zone";
            this.comboEdit5.Location = new System.Drawing.Point(780, 22);
            this.comboEdit5.Name = "comboEdit5";
            this.comboEdit5.Size = new System.Drawing.Size(100, 19);
            this.comboEdit6.Location = new System.Drawing.Point(886, 22);
            this.comboEdit6.Name = "comboEdit6";
            this.comboEdit6.Size = new System.Drawing.Size(100, 19);
            // 
            // panel9: Apply, Edit rates, Close
            // 
            this.panel9.Controls.Add(this.cSeparator1);
            this.panel9.Controls.Add(this.cButton5);
            this.panel9.Controls.Add(this.cButton2);
            this.panel9.Controls.Add(this.cButton9);
            this.panel9.Controls.Add(this.cLinkLabel2);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1000, 36);
            this.cSeparator1.Dock = System.Windows.Forms.DockStyle.Top;
            this.cSeparator1.Name = "cSeparator1";
            this.cSeparator1.Size = new System.Drawing.Size(1000, 2);
            this.cButton5.Location = new System.Drawing.Point(4, 7);
            this.cButton5.Name = "cButton5";
            this.cButton5.Size = new System.Drawing.Size(100, 25);
            this.cButton5.Text = "Apply";
            this.cButton5.Click += new System.EventHandler(this.cButton5_Click_1);
            this.cButton2.Location = new System.Drawing.Point(110, 7);
            this.cButton2.Name = "cButton2";
            this.cButton2.Size = new System.Drawing.Size(100, 25);
            this.cButton2.Click += new System.EventHandler(this.cButton2_Click);
            this.cButton9.Location = new System.Drawing.Point(216, 7);
            this.cButton9.Name = "cButton9";
            this.cButton9.Size = new System.Drawing.Size(100, 25);
            this.cButton9.Text = "Edit rates";
            this.cButton9.Click += new System.EventHandler(this.cButton9_Click);
            this.cLinkLabel2.AutoSize = true;
            this.cLinkLabel2.Location = new System.Drawing.Point(330, 11);
            this.cLinkLabel2.Name = "cLinkLabel2";
            this.cLinkLabel2.TabStop = true;
            this.cLinkLabel2.Text = "Close";
            this.cLinkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cLinkLabel2_LinkClicked);
            // 
            // ImportRatesWindow
            // 
            this.Name = "ImportRatesWindow";
            this.Size = new System.Drawing.Size(1000, 700);
            this.BasePanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
