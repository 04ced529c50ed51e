/*
 * Shows rate export tasks in a grid, narrows them with a carrier, date and hide-deleted filter,
 * and fills a detail panel from whichever row is current. The grid, its columns and the carrier
 * list are built once, when the window infrastructure is set up. After that, every filter control
 * rebuilds one row-filter expression on the shared task table's default view. A row can be marked
 * deleted, after which the list is reloaded from the data set. Double-clicking a row copies its
 * export settings into the first child window and activates it. A task's attachment can be
 * downloaded to a local file and opened in Excel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Bramelor.Application;
using Bramelor.UI;
using Bramelor.UI.Grid;
using Bramelor.UI.Editors;
using Bramelor.Interconnect.App.BusinessLogic;
using Bramelor.Excel;
using System.IO;
using System.Security.Principal;

namespace Bramelor.Interconnect.App
{
	public class ExportSummaryWindow : ApplicationWindow
    {
        private CButton exportButton;
        private CLinkLabel cancelLabel;
        private CLabel cLabel2;
        private BramelorGrid summaryBramelorGrid;
        private ComboEdit carrierComboEdit;
        private CLabel cLabel4;
        private ComboEdit tillComboEdit;
        private CLabel cLabel3;
        private ComboEdit fromComboEdit;
        private CLabel cLabel1;
        private CLabel cLabel6;
        private CRadioButton cRadioButton2;
        private CRadioButton cRadioButton1;
        private CRadioButton rateRadioButton;
        private Panel bottomPanel;
        private CLabel cLabel7;
        private CLabel cLabel10;
        private CLabel cLabel9;
        private CLabel cLabel8;
        private CLabel directionLabel;
        private CLabel productLabel;
        private CLabel carrierLabel;
        private CLabel modeValueLabel;
        private CLabel modeLabel;
        private CLabel cLabel17;
        private CLabel cLabel18;
        private CLabel sentToLabel;
        private CLabel sentFormLabel;
        private CLabel cLabel22;
        private CLabel cLabel23;
        private Panel exportPanel;
        private Panel topPanel;
        private CSplitter cSplitter1;
        private CLabel receivedOnLabel;
        private CLabel sentOnLabel;
        private CLabel cLabel26;
        private CLabel cLabel27;
        private ComboEdit messageComboEdit;
        private CLabel cLabel31;
        private CLabel cLabel30;
        private CLabel noneAttachmentLabel;
        private CLabel cLabel29;
        private CLabel cscdLabel;
        private CLabel cLabel16;
        private CLabel taskStatusLabel;
        private CLinkLabel noneAttachmentLinkLabel;
        private CCheckBox hideDeletedCheckBox;
        private CButton confirmButton;

        /// <summary>
        /// Controller the grid is bound to; its data source is swapped whenever the task list is
        /// reloaded.
        /// </summary>
        private ListController<RatesTasksDataSet.RATES_EXP_TASKSRow> _rates_lc;
       private IContainer components = null;

		private RatesTasksDataSet _dataSet = new RatesTasksDataSet();
		private RatesTaskTableSource _ratesDataSource = null;
		/// <summary>
		/// Table whose DefaultView.RowFilter holds the current filter built by
		/// GetRateListFilterExpression.
		/// </summary>
		private RatesTasksDataSet.RATES_EXP_TASKSDataTable _ratesTable = null;
		/// <summary>
		/// Stays false until InitializeSummaryBramelorGrid finishes, so the date handlers ignore
		/// the value set by SetDates while no table exists yet.
		/// </summary>
		private bool _initialized = false;
		/// <summary>
		/// Reads status-change dates, changes task status and downloads attachments for a task id.
		/// </summary>
		private TaskManager _taskManager = new TaskManager(new BLToolkit.Data.DbManager());


		public class RatesTaskTableSource : DataTableSource<RatesTasksDataSet.RATES_EXP_TASKSRow>
		{
			public RatesTaskTableSource(RatesTasksDataSet.RATES_EXP_TASKSDataTable source, bool useDefault)
				: base(source, useDefault)
			{ 
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Puts the title, date, carrier, mode and hide-deleted controls on BasePanel. Inside
		/// exportPanel, the grid fills topPanel above a splitter, with the detail panel docked
		/// below it. It also wires every event handler used further down.
		/// </summary>
		private void InitializeComponent()
		{
			this.exportButton = new Bramelor.UI.CButton();
			this.cancelLabel = new Bramelor.UI.CLinkLabel();
			this.cLabel2 = new Bramelor.UI.CLabel();
			this.summaryBramelorGrid = new Bramelor.UI.Grid.BramelorGrid();
			this.cLabel1 = new Bramelor.UI.CLabel();
			this.cLabel3 = new Bramelor.UI.CLabel();
			this.cLabel4 = new Bramelor.UI.CLabel();
			this.cLabel6 = new Bramelor.UI.CLabel();
			this.rateRadioButton = new Bramelor.UI.CRadioButton();
			this.cRadioButton1 = new Bramelor.UI.CRadioButton();
			this.cRadioButton2 = new Bramelor.UI.CRadioButton();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.confirmButton = new Bramelor.UI.CButton();
			this.noneAttachmentLinkLabel = new Bramelor.UI.CLinkLabel();
			this.taskStatusLabel = new Bramelor.UI.CLabel();
			this.cscdLabel = new Bramelor.UI.CLabel();
			this.cLabel16 = new Bramelor.UI.CLabel();
			this.messageComboEdit = new Bramelor.UI.Editors.ComboEdit();
			this.cLabel31 = new Bramelor.UI.CLabel();
			this.cLabel30 = new Bramelor.UI.CLabel();
			this.noneAttachmentLabel = new Bramelor.UI.CLabel();
			this.cLabel29 = new Bramelor.UI.CLabel();
			this.receivedOnLabel = new Bramelor.UI.CLabel();
			this.sentOnLabel = new Bramelor.UI.CLabel();
			this.cLabel26 = new Bramelor.UI.CLabel();
			this.cLabel27 = new Bramelor.UI.CLabel();
			this.sentToLabel = new Bramelor.UI.CLabel();
			this.sentFormLabel = new Bramelor.UI.CLabel();
			this.cLabel22 = new Bramelor.UI.CLabel();
			this.cLabel23 = new Bramelor.UI.CLabel();
			this.modeValueLabel = new Bramelor.UI.CLabel();
			this.modeLabel = new Bramelor.UI.CLabel();
			this.cLabel17 = new Bramelor.UI.CLabel();
			this.cLabel18 = new Bramelor.UI.CLabel();
			this.directionLabel = new Bramelor.UI.CLabel();
			this.productLabel = new Bramelor.UI.CLabel();
			this.carrierLabel = new Bramelor.UI.CLabel();
			this.cLabel10 = new Bramelor.UI.CLabel();
			this.cLabel9 = new Bramelor.UI.CLabel();
			this.cLabel8 = new Bramelor.UI.CLabel();
			this.cLabel7 = new Bramelor.UI.CLabel();
			this.exportPanel = new System.Windows.Forms.Panel();
			this.topPanel = new System.Windows.Forms.Panel();
			this.cSplitter1 = new Bramelor.UI.CSplitter();
			this.tillComboEdit = new Bramelor.UI.Editors.ComboEdit();
			this.fromComboEdit = new Bramelor.UI.Editors.ComboEdit();
			this.hideDeletedCheckBox = new Bramelor.UI.CCheckBox();
			this.carrierComboEdit = new Bramelor.UI.Editors.ComboEdit();
			this.BasePanel.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			this.exportPanel.SuspendLayout();
			this.topPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// BasePanel
			// 
			this.BasePanel.Controls.Add(this.hideDeletedCheckBox);
			this.BasePanel.Controls.Add(this.exportPanel);
			this.BasePanel.Controls.Add(this.cRadioButton2);
			this.BasePanel.Controls.Add(this.cRadioButton1);
			this.BasePanel.Controls.Add(this.rateRadioButton);
			this.BasePanel.Controls.Add(this.cLabel6);
			this.BasePanel.Controls.Add(this.carrierComboEdit);
			this.BasePanel.Controls.Add(this.cLabel4);
			this.BasePanel.Controls.Add(this.tillComboEdit);
			this.BasePanel.Controls.Add(this.cLabel3);
			this.BasePanel.Controls.Add(this.fromComboEdit);
			this.BasePanel.Controls.Add(this.cLabel1);
			this.BasePanel.Controls.Add(this.cLabel2);
			this.BasePanel.Controls.Add(this.cancelLabel);
			this.BasePanel.Controls.Add(this.exportButton);
			this.BasePanel.Size = new System.Drawing.Size(778, 441);
			// 
			// exportButton
			// 
			this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.exportButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.exportButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.exportButton.Location = new System.Drawing.Point(699, 412);
			this.exportButton.Name = "exportButton";
			this.exportButton.Size = new System.Drawing.Size(75, 25);
			this.exportButton.TabIndex = 1;
			this.exportButton.Text = "Export ...";
			this.exportButton.UseVisualStyleBackColor = true;
			this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
			// 
			// cancelLabel
			// 
			this.cancelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelLabel.AutoSize = true;
			this.cancelLabel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cancelLabel.Location = new System.Drawing.Point(639, 417);
			this.cancelLabel.Name = "cancelLabel";
			this.cancelLabel.Size = new System.Drawing.Size(58, 17);
			this.cancelLabel.TabIndex = 2;
			this.cancelLabel.TabStop = true;
			this.cancelLabel.Text = "Cancel";
			this.cancelLabel.Click += new System.EventHandler(this.cancelLabel_Click);
			// 
			// cLabel2
			// 
			this.cLabel2.AutoSize = true;
			this.cLabel2.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel2.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel2.Location = new System.Drawing.Point(4, 1);
			this.cLabel2.Name = "cLabel2";
			this.cLabel2.Size = new System.Drawing.Size(116, 17);
			this.cLabel2.TabIndex = 3;
			this.cLabel2.Text = "Export summary";
			// 
			// summaryBramelorGrid
			// 
			this.summaryBramelorGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.summaryBramelorGrid.HeaderText = "Header";
			this.summaryBramelorGrid.Location = new System.Drawing.Point(0, 0);
			this.summaryBramelorGrid.Name = "summaryBramelorGrid";
			this.summaryBramelorGrid.ShowFilterPanel = false;
			this.summaryBramelorGrid.Size = new System.Drawing.Size(768, 96);
			this.summaryBramelorGrid.TabIndex = 4;
			this.summaryBramelorGrid.Text = "bramelorGrid1";
			this.summaryBramelorGrid.GridDoubleClicked += new System.EventHandler(this.summaryBramelorGrid_GridDoubleClicked);
			this.summaryBramelorGrid.CurrentRowChanged += new System.EventHandler<Bramelor.UI.Grid.CurrentRowChangedEventArgs>(this.summaryBramelorGrid_CurrentRowChanged);
			this.summaryBramelorGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.summaryBramelorGrid_CellContentClick);
			// 
			// cLabel1
			// 
			this.cLabel1.AutoSize = true;
			this.cLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel1.Location = new System.Drawing.Point(4, 27);
			this.cLabel1.Name = "cLabel1";
			this.cLabel1.Size = new System.Drawing.Size(36, 15);
			this.cLabel1.TabIndex = 5;
			this.cLabel1.Text = "From";
			// 
			// cLabel3
			// 
			this.cLabel3.AutoSize = true;
			this.cLabel3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel3.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel3.Location = new System.Drawing.Point(194, 26);
			this.cLabel3.Name = "cLabel3";
			this.cLabel3.Size = new System.Drawing.Size(21, 15);
			this.cLabel3.TabIndex = 7;
			this.cLabel3.Text = "To";
			// 
			// cLabel4
			// 
			this.cLabel4.AutoSize = true;
			this.cLabel4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel4.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel4.Location = new System.Drawing.Point(372, 26);
			this.cLabel4.Name = "cLabel4";
			this.cLabel4.Size = new System.Drawing.Size(45, 15);
			this.cLabel4.TabIndex = 9;
			this.cLabel4.Text = "Carrier";
			// 
			// cLabel6
			// 
			this.cLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cLabel6.AutoSize = true;
			this.cLabel6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel6.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel6.Location = new System.Drawing.Point(544, 3);
			this.cLabel6.Name = "cLabel6";
			this.cLabel6.Size = new System.Drawing.Size(77, 15);
			this.cLabel6.TabIndex = 13;
			this.cLabel6.Text = "Export Mode ";
			// 
			// rateRadioButton
			// 
			this.rateRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rateRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.rateRadioButton.AutoSize = true;
			this.rateRadioButton.Checked = true;
			this.rateRadioButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.rateRadioButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.rateRadioButton.Location = new System.Drawing.Point(618, -2);
			this.rateRadioButton.Name = "rateRadioButton";
			this.rateRadioButton.Size = new System.Drawing.Size(50, 25);
			this.rateRadioButton.TabIndex = 14;
			this.rateRadioButton.TabStop = true;
			this.rateRadioButton.Text = "Rates";
			this.rateRadioButton.UseVisualStyleBackColor = true;
			// 
			// cRadioButton1
			// 
			this.cRadioButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cRadioButton1.Appearance = System.Windows.Forms.Appearance.Button;
			this.cRadioButton1.AutoSize = true;
			this.cRadioButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cRadioButton1.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cRadioButton1.Location = new System.Drawing.Point(667, -2);
			this.cRadioButton1.Name = "cRadioButton1";
			this.cRadioButton1.Size = new System.Drawing.Size(59, 25);
			this.cRadioButton1.TabIndex = 15;
			this.cRadioButton1.Text = "Targets";
			this.cRadioButton1.UseVisualStyleBackColor = true;
			// 
			// cRadioButton2
			// 
			this.cRadioButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cRadioButton2.Appearance = System.Windows.Forms.Appearance.Button;
			this.cRadioButton2.AutoSize = true;
			this.cRadioButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cRadioButton2.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cRadioButton2.Location = new System.Drawing.Point(724, -2);
			this.cRadioButton2.Name = "cRadioButton2";
			this.cRadioButton2.Size = new System.Drawing.Size(50, 25);
			this.cRadioButton2.TabIndex = 16;
			this.cRadioButton2.Text = "Offers";
			this.cRadioButton2.UseVisualStyleBackColor = true;
			// 
			// bottomPanel
			// 
			this.bottomPanel.AutoScroll = true;
			this.bottomPanel.AutoScrollMinSize = new System.Drawing.Size(0, 200);
			this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(237, 237, 237);
			this.bottomPanel.Controls.Add(this.confirmButton);
			this.bottomPanel.Controls.Add(this.noneAttachmentLinkLabel);
			this.bottomPanel.Controls.Add(this.taskStatusLabel);
			this.bottomPanel.Controls.Add(this.cscdLabel);
			this.bottomPanel.Controls.Add(this.cLabel16);
			this.bottomPanel.Controls.Add(this.messageComboEdit);
			this.bottomPanel.Controls.Add(this.cLabel31);
			this.bottomPanel.Controls.Add(this.cLabel30);
			this.bottomPanel.Controls.Add(this.noneAttachmentLabel);
			this.bottomPanel.Controls.Add(this.cLabel29);
			this.bottomPanel.Controls.Add(this.receivedOnLabel);
			this.bottomPanel.Controls.Add(this.sentOnLabel);
			this.bottomPanel.Controls.Add(this.cLabel26);
			this.bottomPanel.Controls.Add(this.cLabel27);
			this.bottomPanel.Controls.Add(this.sentToLabel);
			this.bottomPanel.Controls.Add(this.sentFormLabel);
			this.bottomPanel.Controls.Add(this.cLabel22);
			this.bottomPanel.Controls.Add(this.cLabel23);
			this.bottomPanel.Controls.Add(this.modeValueLabel);
			this.bottomPanel.Controls.Add(this.modeLabel);
			this.bottomPanel.Controls.Add(this.cLabel17);
			this.bottomPanel.Controls.Add(this.cLabel18);
			this.bottomPanel.Controls.Add(this.directionLabel);
			this.bottomPanel.Controls.Add(this.productLabel);
			this.bottomPanel.Controls.Add(this.carrierLabel);
			this.bottomPanel.Controls.Add(this.cLabel10);
			this.bottomPanel.Controls.Add(this.cLabel9);
			this.bottomPanel.Controls.Add(this.cLabel8);
			this.bottomPanel.Controls.Add(this.cLabel7);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(0, 101);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(768, 260);
			this.bottomPanel.TabIndex = 17;
			// 
			// confirmButton
			// 
			this.confirmButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.confirmButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.confirmButton.Location = new System.Drawing.Point(321, 225);
			this.confirmButton.Name = "confirmButton";
			this.confirmButton.Size = new System.Drawing.Size(75, 25);
			this.confirmButton.TabIndex = 31;
			this.confirmButton.Text = "Confirm";
			this.confirmButton.UseVisualStyleBackColor = true;
			this.confirmButton.Click += new System.EventHandler(this.confirmButton_Click);
			// 
			// noneAttachmentLinkLabel
			// 
			this.noneAttachmentLinkLabel.AutoSize = true;
			this.noneAttachmentLinkLabel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.noneAttachmentLinkLabel.Location = new System.Drawing.Point(395, 196);
			this.noneAttachmentLinkLabel.Name = "noneAttachmentLinkLabel";
			this.noneAttachmentLinkLabel.Size = new System.Drawing.Size(79, 17);
			this.noneAttachmentLinkLabel.TabIndex = 30;
			this.noneAttachmentLinkLabel.TabStop = true;
			this.noneAttachmentLinkLabel.Text = "Attachment";
			this.noneAttachmentLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.noneAttachmentLinkLabel_LinkClicked);
			// 
			// taskStatusLabel
			// 
			this.taskStatusLabel.AutoSize = true;
			this.taskStatusLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.taskStatusLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.taskStatusLabel.Location = new System.Drawing.Point(414, 96);
			this.taskStatusLabel.Name = "taskStatusLabel";
			this.taskStatusLabel.Size = new System.Drawing.Size(49, 15);
			this.taskStatusLabel.TabIndex = 29;
			this.taskStatusLabel.Text = "deleted";
			// 
			// cscdLabel
			// 
			this.cscdLabel.AutoSize = true;
			this.cscdLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cscdLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cscdLabel.Location = new System.Drawing.Point(90, 198);
			this.cscdLabel.Name = "cscdLabel";
			this.cscdLabel.Size = new System.Drawing.Size(44, 15);
			this.cscdLabel.TabIndex = 28;
			this.cscdLabel.Text = "Full AZ";
			// 
			// cLabel16
			// 
			this.cLabel16.AutoSize = true;
			this.cLabel16.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel16.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel16.Location = new System.Drawing.Point(2, 198);
			this.cLabel16.Name = "cLabel16";
			this.cLabel16.Size = new System.Drawing.Size(42, 15);
			this.cLabel16.TabIndex = 27;
			this.cLabel16.Text = "CSCD";
			// 
			// messageComboEdit
			// 
			this.messageComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.messageComboEdit.BackColor = System.Drawing.SystemColors.Window;
			this.messageComboEdit.Location = new System.Drawing.Point(621, 38);
			this.messageComboEdit.Name = "messageComboEdit";
			this.messageComboEdit.ReadOnly = true;
			this.messageComboEdit.Size = new System.Drawing.Size(225, 212);
			this.messageComboEdit.TabIndex = 26;
			this.messageComboEdit.Click += new System.EventHandler(this.messageComboEdit_Click);
			// 
			// cLabel31
			// 
			this.cLabel31.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cLabel31.AutoSize = true;
			this.cLabel31.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel31.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel31.Location = new System.Drawing.Point(618, 20);
			this.cLabel31.Name = "cLabel31";
			this.cLabel31.Size = new System.Drawing.Size(79, 15);
			this.cLabel31.TabIndex = 25;
			this.cLabel31.Text = "Message text";
			// 
			// cLabel30
			// 
			this.cLabel30.AutoSize = true;
			this.cLabel30.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel30.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel30.Location = new System.Drawing.Point(321, 96);
			this.cLabel30.Name = "cLabel30";
			this.cLabel30.Size = new System.Drawing.Size(42, 15);
			this.cLabel30.TabIndex = 23;
			this.cLabel30.Text = "Status";
			// 
			// noneAttachmentLabel
			// 
			this.noneAttachmentLabel.AutoSize = true;
			this.noneAttachmentLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.noneAttachmentLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.noneAttachmentLabel.Location = new System.Drawing.Point(413, 198);
			this.noneAttachmentLabel.Name = "noneAttachmentLabel";
			this.noneAttachmentLabel.Size = new System.Drawing.Size(49, 15);
			this.noneAttachmentLabel.TabIndex = 22;
			this.noneAttachmentLabel.Text = "<none>";
			this.noneAttachmentLabel.Visible = false;
			// 
			// cLabel29
			// 
			this.cLabel29.AutoSize = true;
			this.cLabel29.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel29.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel29.Location = new System.Drawing.Point(321, 198);
			this.cLabel29.Name = "cLabel29";
			this.cLabel29.Size = new System.Drawing.Size(68, 15);
			this.cLabel29.TabIndex = 21;
			this.cLabel29.Text = "Attachment";
			// 
			// receivedOnLabel
			// 
			this.receivedOnLabel.AutoSize = true;
			this.receivedOnLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.receivedOnLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.receivedOnLabel.Location = new System.Drawing.Point(413, 170);
			this.receivedOnLabel.Name = "receivedOnLabel";
			this.receivedOnLabel.Size = new System.Drawing.Size(131, 15);
			this.receivedOnLabel.TabIndex = 20;
			this.receivedOnLabel.Text = "recipient@mail.example";
			// 
			// sentOnLabel
			// 
			this.sentOnLabel.AutoSize = true;
			this.sentOnLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.sentOnLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.sentOnLabel.Location = new System.Drawing.Point(413, 141);
			this.sentOnLabel.Name = "sentOnLabel";
			this.sentOnLabel.Size = new System.Drawing.Size(82, 15);
			this.sentOnLabel.TabIndex = 19;
			this.sentOnLabel.Text = "sender@mail.example";
			// 
			// cLabel26
			// 
			this.cLabel26.AutoSize = true;
			this.cLabel26.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel26.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel26.Location = new System.Drawing.Point(321, 170);
			this.cLabel26.Name = "cLabel26";
			this.cLabel26.Size = new System.Drawing.Size(75, 15);
			this.cLabel26.TabIndex = 18;
			this.cLabel26.Text = "Received on";
			// 
			// cLabel27
			// 
			this.cLabel27.AutoSize = true;
			this.cLabel27.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel27.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel27.Location = new System.Drawing.Point(321, 141);
			this.cLabel27.Name = "cLabel27";
			this.cLabel27.Size = new System.Drawing.Size(49, 15);
			this.cLabel27.TabIndex = 17;
			this.cLabel27.Text = "Sent on";
			// 
			// sentToLabel
			// 
			this.sentToLabel.AutoSize = true;
			this.sentToLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.sentToLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.sentToLabel.Location = new System.Drawing.Point(412, 68);
			this.sentToLabel.Name = "sentToLabel";
			this.sentToLabel.Size = new System.Drawing.Size(131, 15);
			this.sentToLabel.TabIndex = 16;
			this.sentToLabel.Text = "recipient@mail.example";
			// 
			// sentFormLabel
			// 
			this.sentFormLabel.AutoSize = true;
			this.sentFormLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.sentFormLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.sentFormLabel.Location = new System.Drawing.Point(412, 41);
			this.sentFormLabel.Name = "sentFormLabel";
			this.sentFormLabel.Size = new System.Drawing.Size(82, 15);
			this.sentFormLabel.TabIndex = 15;
			this.sentFormLabel.Text = "sender@mail.example";
			// 
			// cLabel22
			// 
			this.cLabel22.AutoSize = true;
			this.cLabel22.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel22.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel22.Location = new System.Drawing.Point(320, 68);
			this.cLabel22.Name = "cLabel22";
			this.cLabel22.Size = new System.Drawing.Size(45, 15);
			this.cLabel22.TabIndex = 14;
			this.cLabel22.Text = "Sent to";
			// 
			// cLabel23
			// 
			this.cLabel23.AutoSize = true;
			this.cLabel23.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel23.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel23.Location = new System.Drawing.Point(320, 41);
			this.cLabel23.Name = "cLabel23";
			this.cLabel23.Size = new System.Drawing.Size(60, 15);
			this.cLabel23.TabIndex = 13;
			this.cLabel23.Text = "Sent from";
			// 
			// modeValueLabel
			// 
			this.modeValueLabel.AutoSize = true;
			this.modeValueLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.modeValueLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.modeValueLabel.Location = new System.Drawing.Point(91, 169);
			this.modeValueLabel.Name = "modeValueLabel";
			this.modeValueLabel.Size = new System.Drawing.Size(44, 15);
			this.modeValueLabel.TabIndex = 12;
			this.modeValueLabel.Text = "Full AZ";
			// 
			// modeLabel
			// 
			this.modeLabel.AutoSize = true;
			this.modeLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.modeLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.modeLabel.Location = new System.Drawing.Point(91, 140);
			this.modeLabel.Name = "modeLabel";
			this.modeLabel.Size = new System.Drawing.Size(144, 15);
			this.modeLabel.TabIndex = 11;
			this.modeLabel.Text = "Rate change notification";
			// 
			// cLabel17
			// 
			this.cLabel17.AutoSize = true;
			this.cLabel17.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel17.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel17.Location = new System.Drawing.Point(2, 169);
			this.cLabel17.Name = "cLabel17";
			this.cLabel17.Size = new System.Drawing.Size(72, 15);
			this.cLabel17.TabIndex = 9;
			this.cLabel17.Text = "Parameters";
			// 
			// cLabel18
			// 
			this.cLabel18.AutoSize = true;
			this.cLabel18.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel18.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel18.Location = new System.Drawing.Point(2, 140);
			this.cLabel18.Name = "cLabel18";
			this.cLabel18.Size = new System.Drawing.Size(33, 15);
			this.cLabel18.TabIndex = 8;
			this.cLabel18.Text = "Type";
			// 
			// directionLabel
			// 
			this.directionLabel.AutoSize = true;
			this.directionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.directionLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.directionLabel.Location = new System.Drawing.Point(90, 93);
			this.directionLabel.Name = "directionLabel";
			this.directionLabel.Size = new System.Drawing.Size(75, 15);
			this.directionLabel.TabIndex = 6;
			this.directionLabel.Text = "Termination";
			// 
			// productLabel
			// 
			this.productLabel.AutoSize = true;
			this.productLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.productLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.productLabel.Location = new System.Drawing.Point(90, 64);
			this.productLabel.Name = "productLabel";
			this.productLabel.Size = new System.Drawing.Size(67, 15);
			this.productLabel.TabIndex = 5;
			this.productLabel.Text = "Wholesale";
			// 
			// carrierLabel
			// 
			this.carrierLabel.AutoSize = true;
			this.carrierLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.carrierLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.carrierLabel.Location = new System.Drawing.Point(90, 37);
			this.carrierLabel.Name = "carrierLabel";
			this.carrierLabel.Size = new System.Drawing.Size(45, 15);
			this.carrierLabel.TabIndex = 4;
			this.carrierLabel.Text = "SampleTel";
			// 
			// cLabel10
			// 
			this.cLabel10.AutoSize = true;
			this.cLabel10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel10.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel10.Location = new System.Drawing.Point(2, 93);
			this.cLabel10.Name = "cLabel10";
			this.cLabel10.Size = new System.Drawing.Size(56, 15);
			this.cLabel10.TabIndex = 3;
			this.cLabel10.Text = "Direction";
			// 
			// cLabel9
			// 
			this.cLabel9.AutoSize = true;
			this.cLabel9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel9.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel9.Location = new System.Drawing.Point(2, 64);
			this.cLabel9.Name = "cLabel9";
			this.cLabel9.Size = new System.Drawing.Size(49, 15);
			this.cLabel9.TabIndex = 2;
			this.cLabel9.Text = "Product";
			// 
			// cLabel8
			// 
			this.cLabel8.AutoSize = true;
			this.cLabel8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel8.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel8.Location = new System.Drawing.Point(2, 37);
			this.cLabel8.Name = "cLabel8";
			this.cLabel8.Size = new System.Drawing.Size(45, 15);
			this.cLabel8.TabIndex = 1;
			this.cLabel8.Text = "Carrier";
			// 
			// cLabel7
			// 
			this.cLabel7.AutoSize = true;
			this.cLabel7.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel7.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cLabel7.Location = new System.Drawing.Point(2, 3);
			this.cLabel7.Name = "cLabel7";
			this.cLabel7.Size = new System.Drawing.Size(172, 17);
			this.cLabel7.TabIndex = 0;
			this.cLabel7.Text = "Client rates export details";
			// 
			// exportPanel
			// 
			this.exportPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.exportPanel.Controls.Add(this.topPanel);
			this.exportPanel.Controls.Add(this.cSplitter1);
			this.exportPanel.Controls.Add(this.bottomPanel);
			this.exportPanel.Location = new System.Drawing.Point(4, 48);
			this.exportPanel.Name = "exportPanel";
			this.exportPanel.Size = new System.Drawing.Size(768, 361);
			this.exportPanel.TabIndex = 18;
			this.exportPanel.SizeChanged += new System.EventHandler(this.exportPanel_SizeChanged);
			// 
			// topPanel
			// 
			this.topPanel.Controls.Add(this.summaryBramelorGrid);
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topPanel.Location = new System.Drawing.Point(0, 0);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(768, 96);
			this.topPanel.TabIndex = 18;
			// 
			// cSplitter1
			// 
			this.cSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.cSplitter1.Location = new System.Drawing.Point(0, 96);
			this.cSplitter1.Name = "cSplitter1";
			this.cSplitter1.TabIndex = 19;
			this.cSplitter1.TabStop = false;
			// 
			// tillComboEdit
			// 
			this.tillComboEdit.BackColor = System.Drawing.SystemColors.Window;
			this.tillComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DateTime;
			this.tillComboEdit.Location = new System.Drawing.Point(222, 23);
			this.tillComboEdit.Name = "tillComboEdit";
			this.tillComboEdit.Size = new System.Drawing.Size(131, 19);
			this.tillComboEdit.TabIndex = 8;
			this.tillComboEdit.ValueChanged += new System.EventHandler(this.tillComboEdit_ValueChanged);
			// 
			// fromComboEdit
			// 
			this.fromComboEdit.BackColor = System.Drawing.SystemColors.Window;
			this.fromComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DateTime;
			this.fromComboEdit.Location = new System.Drawing.Point(47, 24);
			this.fromComboEdit.Name = "fromComboEdit";
			this.fromComboEdit.Size = new System.Drawing.Size(131, 19);
			this.fromComboEdit.TabIndex = 6;
			this.fromComboEdit.ValueChanged += new System.EventHandler(this.fromComboEdit_ValueChanged);
			// 
			// hideDeletedCheckBox
			// 
			this.hideDeletedCheckBox.AutoSize = true;
			this.hideDeletedCheckBox.Checked = true;
			this.hideDeletedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.hideDeletedCheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.hideDeletedCheckBox.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.hideDeletedCheckBox.Location = new System.Drawing.Point(615, 24);
			this.hideDeletedCheckBox.Name = "hideDeletedCheckBox";
			this.hideDeletedCheckBox.Size = new System.Drawing.Size(159, 19);
			this.hideDeletedCheckBox.TabIndex = 19;
			this.hideDeletedCheckBox.Text = "Hide deleted messages";
			this.hideDeletedCheckBox.UseVisualStyleBackColor = true;
			this.hideDeletedCheckBox.CheckedChanged += new System.EventHandler(this.hideDeletedCheckBox_CheckedChanged);
			// 
			// carrierComboEdit
			// 
			this.carrierComboEdit.BackColor = System.Drawing.SystemColors.Window;
			this.carrierComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.SearchSelect;
			this.carrierComboEdit.Location = new System.Drawing.Point(420, 23);
			this.carrierComboEdit.Name = "carrierComboEdit";
			this.carrierComboEdit.Size = new System.Drawing.Size(168, 19);
			this.carrierComboEdit.TabIndex = 10;
			this.carrierComboEdit.ValueChanged += new System.EventHandler(this.carrierComboEdit_ValueChanged);
			// 
			// ExportSummaryWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ExportSummaryWindow";
			this.Size = new System.Drawing.Size(783, 541);
			this.BasePanel.ResumeLayout(false);
			this.BasePanel.PerformLayout();
			this.bottomPanel.ResumeLayout(false);
			this.bottomPanel.PerformLayout();
			this.exportPanel.ResumeLayout(false);
			this.topPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		public ExportSummaryWindow()
		{
			InitializeComponent();

			// The message box is switched to multiline with both scroll bars, and its width is set
			// here in place of the designer's value.
			messageComboEdit.GetTextBox().Multiline = true;
			messageComboEdit.GetTextBox().ScrollBars = ScrollBars.Both;
			messageComboEdit.Width = 147;
		}

		protected override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
		{
			base.InitializeWindowInfrastructure(infrastructure);

			// The command bar is made visible before the grid and filters are built.
			infrastructure.CommandBarVisible = true;

			InitializeSummaryBramelorGrid();
		}

		private void exportButton_Click(object sender, EventArgs e)
		{
			// Export is handled by the first child window; this only brings that window forward.
			Infrastructure.Childs[0].Activate();
		}

		private void cancelLabel_Click(object sender, EventArgs e)
		{
			// Closes the window tree this window belongs to.
			Infrastructure.Tree.Close();
		}

		private void exportPanel_SizeChanged(object sender, EventArgs e)
		{
		}

		public void InitializeSummaryBramelorGrid()
		{
			// Must run before the table exists: it sets the From date, and the _initialized guard
			// keeps that change from filtering.
			SetDates();

			// Loads the task rows; the grid schema and headers below are taken from this table's
			// columns.
			_dataSet.FillData();
			_ratesTable = _dataSet.RATES_EXP_TASKS;

            _rates_lc = new ListController<RatesTasksDataSet.RATES_EXP_TASKSRow>();
			
			summaryBramelorGrid.SourceController = _rates_lc;
			summaryBramelorGrid.Selectable = true;

			DataWorker.FillGridSchemaFromTable(summaryBramelorGrid, _ratesTable);

			DataWorker.SetColumnsHeaderText(summaryBramelorGrid, new KeyValuePair<string, string>[] {
				new KeyValuePair<string, string>("OPERATOR", "Carrier"),
				new KeyValuePair<string, string>("TASK_STATUS", "Status"),
				new KeyValuePair<string, string>("PRODUCT", "Product"),
				new KeyValuePair<string, string>("TASK_ID", "task id"),
				new KeyValuePair<string, string>("GWGR_ID", "gwgr id"),
				new KeyValuePair<string, string>("DIRECTION", "direction"),
				new KeyValuePair<string, string>(TablesStructure.RatesExpTasksTableColumns.EXP_MODE, "EXPORT MODE"),
				new KeyValuePair<string, string>(TablesStructure.RatesExpTasksTableColumns.EXP_RCN_MODE, "EXPORT RCN MODE"),
				new KeyValuePair<string, string>(TablesStructure.RatesExpTasksTableColumns.EXP_DATE_FROM, "EXPORT DATE FROM"),
				new KeyValuePair<string, string>(TablesStructure.RatesExpTasksTableColumns.EXP_DATE_TO, "EXPORT DATE TO"),
				new KeyValuePair<string, string>(TablesStructure.RatesExpTasksTableColumns.EXP_CSCD, "EXPORT CSCD"),
				new KeyValuePair<string, string>(TablesStructure.RatesExpTasksTableColumns.MAIL_TO, "E-mail"),
				new KeyValuePair<string, string>(TablesStructure.RatesExpTasksTableColumns.MAIL_CC, "Mail cc ( hide )"),
				new KeyValuePair<string, string>(TablesStructure.RatesExpTasksTableColumns.MAIL_BCC, "Mail bb ( hide )"),
				new KeyValuePair<string, string>(TablesStructure.RatesExpTasksTableColumns.MAIL_SUBJECT, "Subject"),
				new KeyValuePair<string, string>(TablesStructure.RatesExpTasksTableColumns.MAIL_BODY, "Message"),
				new KeyValuePair<string, string>(TablesStructure.RatesExpTasksTableColumns.MAIL_FROM, "User Account"),
				new KeyValuePair<string, string>(TablesStructure.RatesExpTasksTableColumns.UPDATED, "Updated"),
                new KeyValuePair<string, string>(TablesStructure.RatesExpTasksTableColumns.ATTACHMENT, "Attachment")
				}, 2);

			// First throws if no column is bound to OPERATOR or TASK_STATUS, so these names must
			// match the table.
			summaryBramelorGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "OPERATOR").Width = 150;
			summaryBramelorGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "TASK_STATUS").Width = 50;

			_ratesDataSource = new RatesTaskTableSource(_ratesTable, true);
            _rates_lc.DataSource = _ratesDataSource;

			summaryBramelorGrid.ShowHeaderPanel = false;

			// Fill goes to whichever column is last at this point, before the image column is
			// appended.
			summaryBramelorGrid.Columns[summaryBramelorGrid.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			// A single-image column showing the cancel icon; clicks on it are handled in
			// summaryBramelorGrid_CellContentClick as a delete request.
			BramelorGridImageColumn imageColumn = new BramelorGridImageColumn();
			imageColumn.Images = new List<Image>() { Properties.Resources.Cancel };
			imageColumn.DataPropertyName = "ImageIndex";
			imageColumn.Width = 20;
			imageColumn.Resizable = DataGridViewTriState.False;
			imageColumn.ImageAlignment = DataGridViewContentAlignment.MiddleCenter;

			summaryBramelorGrid.Columns.Add(imageColumn);

			DataWorker.HideColumns(summaryBramelorGrid, new string[] { "ImageIndex", "TASK_ID", "GWGR_ID", "MAIL_CC", "MAIL_BCC",
                TablesStructure.RatesExpTasksTableColumns.EXP_MODE, TablesStructure.RatesExpTasksTableColumns.EXP_RCN_MODE,
                    TablesStructure.RatesExpTasksTableColumns.EXP_DATE_FROM, TablesStructure.RatesExpTasksTableColumns.EXP_DATE_TO,
                    TablesStructure.RatesExpTasksTableColumns.EXP_CSCD
            });

			SearchSelectBehavior carrierBehavior = new SearchSelectBehavior();
			carrierBehavior.TextBoxImage = Properties.Resources._operator;

			// The operator list feeds the carrier search box; GetRateListFilterExpression later
			// casts the selected value back to ImportRatesWindow.Operator.
			DictionariesUtilsAccessor queryAccessor = BLToolkit.DataAccess.DataAccessor.CreateInstance<DictionariesUtilsAccessor>(DbManager);

			// The reader is disposed as soon as the list has been filled from it.
			using (System.Data.IDataReader dataReader = queryAccessor.LoadAllOperators())
			{
				List<ImportRatesWindow.Operator> operatorList = new List<ImportRatesWindow.Operator>();
				operatorList.FillList(dataReader, queryAccessor.GetOperatorsDefaultReaderColumnsMappging());

				carrierBehavior.SourceList = operatorList.Cast<object>().ToArray();
				carrierBehavior.DisplayMember = "FactName";
			}

			carrierComboEdit.Behavior = carrierBehavior;
			
			// Applies the default filter (hide deleted, plus the From date) before the window is
			// used.
			ApplyFilter();

			summaryBramelorGrid.ImportanceProperty = "ImportanceProperty";

			_initialized = true;
		}

		public void UpdateData()
		{
			// The controller is detached first so the grid doesn't read from the old source while
			// the data set is refilled.
			_rates_lc.DataSource = null;
			
			_dataSet.FillData();
			var newTable = _dataSet.RATES_EXP_TASKS;
			_ratesDataSource = new RatesTaskTableSource(newTable, true);
			_rates_lc.DataSource = _ratesDataSource;
		}

		private void summaryBramelorGrid_CurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
		{
			if (summaryBramelorGrid.CurrentRow != null)
			{
				RatesTasksDataSet.RATES_EXP_TASKSRow row = (RatesTasksDataSet.RATES_EXP_TASKSRow)summaryBramelorGrid.CurrentRow.RowValue;

				carrierLabel.Text = Convert.ToString(row["Operator"]);
				productLabel.Text = Convert.ToString(row["Product"]);
				
				// The double cast unboxes a decimal column value first, so the column must hold
				// decimals or the cast throws. A value of 0 shows Termination, and anything else
				// shows Origination.
				directionLabel.Text = (decimal)row["Direction"] == 0 ? "Termination" : "Origination";
				messageComboEdit.Text = Convert.ToString(row[TablesStructure.RatesExpTasksTableColumns.MAIL_BODY]);
				taskStatusLabel.Text = Convert.ToString(row[TablesStructure.RatesExpTasksTableColumns.TASK_STATUS]);
				
				sentFormLabel.Text = Convert.ToString(row[TablesStructure.RatesExpTasksTableColumns.MAIL_FROM]);
				sentToLabel.Text = Convert.ToString(row[TablesStructure.RatesExpTasksTableColumns.MAIL_TO]);
				
				// 0 selects reference descriptions; any other value selects carrier-specific ones.
				cscdLabel.Text = (decimal)row[TablesStructure.RatesExpTasksTableColumns.EXP_CSCD] == 0 ? "Reference code descriptions" : "Carrier-specific code descriptions";

				// Mode 0 shows the notification kind, 1 a single date, and 2 a from-to range. Any
				// other value leaves both mode labels with their previous text.
				switch ((int)(decimal)row[TablesStructure.RatesExpTasksTableColumns.EXP_MODE])
				{
					case 0:
						modeLabel.Text = "Rate change notification";
						modeValueLabel.Text = RateChangeNotificationValues.GetString((int)(decimal)row[TablesStructure.RatesExpTasksTableColumns.EXP_RCN_MODE]);
						break;
					case 1:
						modeLabel.Text = "Rates valid on";
						modeValueLabel.Text = ((DateTime)row[TablesStructure.RatesExpTasksTableColumns.EXP_DATE_FROM]).ToShortDateString();
						break;
					case 2:
						modeLabel.Text = "Rates valid from";
						modeValueLabel.Text = Convert.ToString(row[TablesStructure.RatesExpTasksTableColumns.EXP_DATE_FROM]) + "-" + Convert.ToString(row[TablesStructure.RatesExpTasksTableColumns.EXP_DATE_TO]);
						break;
				}

                string attach = Convert.ToString(row[TablesStructure.RatesExpTasksTableColumns.ATTACHMENT]);
                if (String.IsNullOrEmpty(attach))
                {
                    noneAttachmentLinkLabel.Visible = false;
                    noneAttachmentLabel.Visible = true;
                }
                else
                {
                    noneAttachmentLinkLabel.Visible = true;
                    noneAttachmentLinkLabel.Text = attach;
                    noneAttachmentLabel.Visible = false;
                }
                
				// Sent and received times are the dates on which the task reached the "new" and
				// "deleted" statuses.
				sentOnLabel.Text = Convert.ToString(_taskManager.GetStatusChangesDate((int)(decimal)row[TablesStructure.RatesExpTasksTableColumns.TASK_ID], "new"));
				receivedOnLabel.Text = Convert.ToString(_taskManager.GetStatusChangesDate((int)(decimal)row[TablesStructure.RatesExpTasksTableColumns.TASK_ID], "deleted"));
			}
			else
			{
				sentFormLabel.Text = sentToLabel.Text = carrierLabel.Text = productLabel.Text = directionLabel.Text = taskStatusLabel.Text = cscdLabel.Text = modeLabel.Text = modeValueLabel.Text = sentOnLabel.Text = receivedOnLabel.Text = "<none>";
				
				messageComboEdit.Text = null;
				
                noneAttachmentLinkLabel.Visible = false;
                noneAttachmentLabel.Visible = true;
			}
		}

		private void summaryBramelorGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Only clicks in the image column act; other cells are ignored.
			if (summaryBramelorGrid.Columns[e.ColumnIndex] is BramelorGridImageColumn)
			{
				// The task id is read before the dialog opens, so the callback uses the row that
				// was clicked even if the grid changes meanwhile.
				int taskId = Convert.ToInt32(((RatesTasksDataSet.RATES_EXP_TASKSRow)(((ControllerBase)_rates_lc)[e.RowIndex].RowValue))[TablesStructure.RatesExpTasksTableColumns.TASK_ID]);
				MessageBoxEventArgs args = new MessageBoxEventArgs(ModalLevel.WindowModal, MessageBoxIcon.Exclamation, DialogButtons.YesNo, "Zentatia Carrier Suite", "Are you sure you want to remove this task ?", null, null, null);
				this.MessageBoxShow(args, x => 
				{
					if (x == DialogPushedButton.Yes)
					{
						// On Yes the task's status becomes "deleted" and the whole list is
						// reloaded, so a checked hide-deleted filter removes it from view.
						_taskManager.ChangeStatus(taskId, "deleted");
						UpdateData();
					}
				});
			}
		}


		private void summaryBramelorGrid_GridDoubleClicked(object sender, EventArgs e)
		{
			RatesTasksDataSet.RATES_EXP_TASKSRow row = (RatesTasksDataSet.RATES_EXP_TASKSRow)summaryBramelorGrid.CurrentRow.RowValue;

			// The first child is assumed to be an ExportRatesWindow; the cast throws otherwise.
			ExportRatesWindow exportRatesWindow = (ExportRatesWindow)Infrastructure.Childs[0].UIWindow;

			// All three dates are cleared first, so only the ones the row's mode needs end up set.
			exportRatesWindow.DateTimeFrom = exportRatesWindow.DateTimeTo = exportRatesWindow.DateTimeOn = null;
			exportRatesWindow.CSCD = (int)(decimal)row[TablesStructure.RatesExpTasksTableColumns.EXP_CSCD];
			exportRatesWindow.ExportMode = (int)(decimal)row[TablesStructure.RatesExpTasksTableColumns.EXP_MODE];
			exportRatesWindow.Direction = (int)(decimal)row[TablesStructure.RatesExpTasksTableColumns.DIRECTION];
			exportRatesWindow.GwgrID = (int)(decimal)row[TablesStructure.RatesExpTasksTableColumns.GWGR_ID];

			// Mode 1 passes the From date as the single valid-on date, and mode 2 passes both ends
			// of the range.
			switch ((int)(decimal)row[TablesStructure.RatesExpTasksTableColumns.EXP_MODE])
			{
				case 0:
					modeLabel.Text = "Rate change notification";
					modeValueLabel.Text = RateChangeNotificationValues.GetString((int)(decimal)row[TablesStructure.RatesExpTasksTableColumns.EXP_RCN_MODE]);
					break;
				case 1:
					exportRatesWindow.DateTimeOn = (DateTime)row[TablesStructure.RatesExpTasksTableColumns.EXP_DATE_FROM];
					break;
				case 2:
					exportRatesWindow.DateTimeFrom = (DateTime)row[TablesStructure.RatesExpTasksTableColumns.EXP_DATE_FROM];
					exportRatesWindow.DateTimeTo = (DateTime)row[TablesStructure.RatesExpTasksTableColumns.EXP_DATE_TO];
					break;
			}

			// The export window opens already filled with this task's settings.
			Infrastructure.Childs[0].Activate();
		}

        private void noneAttachmentLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RatesTasksDataSet.RATES_EXP_TASKSRow row = (RatesTasksDataSet.RATES_EXP_TASKSRow)summaryBramelorGrid.CurrentRow.RowValue;
            // Every download goes to the same file name in the user's application data folder.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Download_Attachment.xlsx");

            _taskManager.DownLoadFile((int)(decimal)row[TablesStructure.RatesExpTasksTableColumns.TASK_ID], path);

            FileInfo F = new FileInfo(path);
            
            // Assigning the attributes replaces them all with ReadOnly before the file is opened.
            F.Attributes = FileAttributes.ReadOnly;
         
            OpenExcelFile(path);
        }
        public void OpenExcelFile(string filename)
        {
            // Starts a new Excel instance, shows it, and opens the given workbook in it.
            Bramelor.Excel.Interop.Application excel = new Bramelor.Excel.Interop.ApplicationClass() as Bramelor.Excel.Interop.Application;
            excel.Visible = true;
            excel.Activate();
            excel.Workbooks.Open(filename);
        }

		private void messageComboEdit_Click(object sender, EventArgs e)
		{
		}

		#region Filter
		/// <summary>
		/// Builds a DataView row-filter expression from each filter control that has a value. One
		/// condition is used as it is. Several are each wrapped in parentheses and joined with
		/// "and", for example "(Operator = 'X') and (TASK_STATUS &lt;&gt; 'deleted')". With none,
		/// the result is an empty string, which clears the filter.
		/// </summary>
		private string GetRateListFilterExpression()
		{
			string result = string.Empty;

			List<string> conditions = new List<string>();
			
			if (carrierComboEdit.Value != null)
			{
				// Single quotes in the carrier name are doubled so the name stays one string
				// literal in the expression; a null name is matched as an empty string.
				conditions.Add(string.Format("Operator = '{0}'", (((ImportRatesWindow.Operator)carrierComboEdit.Value).FactName ?? string.Empty).Replace("'", "''")));
			}

			if (hideDeletedCheckBox.Checked)
			{
				conditions.Add("TASK_STATUS <> 'deleted'");
			}

			if (fromComboEdit.Value != null)
			{
				// Both date bounds are strict, so rows updated exactly at the From or To value are
				// excluded.
				conditions.Add(string.Format("UPDATED > '{0}'", (DateTime)fromComboEdit.Value));
			}

			if (tillComboEdit.Value != null)
			{
				conditions.Add(string.Format("UPDATED < '{0}'", (DateTime)tillComboEdit.Value));
			}

			if (conditions.Count == 1)
				result = conditions[0];
			else
				result = String.Join(" and ", conditions.Select(x => String.Format("({0})", x)).ToArray());

			return result;
		}

		private void carrierComboEdit_ValueChanged(object sender, EventArgs e)
		{
			ApplyFilter();
		}

		private void hideDeletedCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			ApplyFilter();
		}

		private void ApplyFilter()
		{
			// Filtering works on the table's default view, so the rows stay in the table and only
			// the visible set changes.
			_ratesTable.DefaultView.RowFilter = GetRateListFilterExpression();
		}

		private void SetDates()
		{
			fromComboEdit.Value = GetStepBackDateTime(DateTime.Now);
		}

		/// <summary>
		/// Returns the first day of the month before the given date. For a March value it gives
		/// February 1 of the same year. For January the month reaches 0 and wraps to December of
		/// the previous year.
		/// </summary>
		private DateTime GetStepBackDateTime(DateTime dateTime)
		{
			int year = dateTime.Year;
			int month = dateTime.Month;

			if ((month = month - 1) == 0)
			{
				month = 12;
				year--;
			}

			return new DateTime(year, month, 1);
		}

		private void fromComboEdit_ValueChanged(object sender, EventArgs e)
		{
			// SetDates assigns fromComboEdit before the table and filter exist, so this handler
			// must not filter until InitializeSummaryBramelorGrid has finished.
			if (!_initialized)
				return;
			ApplyFilter();
		}

		private void tillComboEdit_ValueChanged(object sender, EventArgs e)
		{
			// Ignored until the grid and table have been set up, as for the From date.
			if (!_initialized)
				return;
			ApplyFilter();
		}
		#endregion

		private void confirmButton_Click(object sender, EventArgs e)
		{
			// Shows the export summary dialog modally over this window; the callback returns at
			// once when the dialog was canceled.
			ExportSummaryDialog esd = new ExportSummaryDialog();
			esd.ShowDialog(this, (x, y) =>
			{
				if (esd.Canceled)
					return;
			});
		}
	}
}
