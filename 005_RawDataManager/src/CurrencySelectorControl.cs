/*
 * Lets the user pick where the currency code comes from for one imported table and one direction,
 * and stores that choice in the shared mapping table. OnLoad gives one editor two drop-down
 * behaviors: a fixed list of names, and the column names of the table named by the selected
 * window's first init parameter. RefreshData loads the matching mapping row into the editor, and
 * SaveData writes it back, creating the row if none exists. Both modes share one stored field and
 * are told apart by single quotes around values saved in column mode.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RawDataManager;
using Bramelor;
using Bramelor.UI;

public sealed class CurrencySelectorControl : UserControl, IBindingHost
{
	private System.ComponentModel.IContainer components = null;

	private BindingSource dataSource;

	/// <summary>
	/// Serves as the Direction key that picks this control's row in the mapping table. An empty
	/// caption or "IDLE" cannot create a new row.
	/// </summary>
	private string caption;

	public BindingSource GetDataSource()
	{
		return dataSource;
	}

	public void SetDataSource(BindingSource value)
	{
		dataSource = value;
	}

	public string GetCaption()
	{
		return caption;
	}

	public void SetCaption(string value)
	{
		caption = value;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		// OnLoad, RefreshData and SaveData all take the table name from the first init parameter
		// of the selected window. If that parameter is not a string, the name is null.
		var tableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;
		var tables = DataImporter.GetInstance().GetContainer().Tables;
		var table1 = tables[tableName];
		multiEditorControl2.RadioButton1Image = (global::System.Drawing.Image)ImageResources.vq();
		multiEditorControl2.RadioButton2Image = (global::System.Drawing.Image)ImageResources.vg();
		var combobehave1 = new Bramelor.UI.Editors.DropDownListBehavior();
		{
			multiEditorControl2.Behavior1 = combobehave1;
			combobehave1.AllowSort = false;
			// Some names are offered only outside the ETS environment. With AllowSort off, the
			// names keep the order they are added in.
			if (!EnvironmenEtextension.IsETSEnvironment)
			{
				combobehave1.SourceDictionary.Add("UnknownRecord", "UnknownRecord");
				combobehave1.SourceDictionary.Add("VCP", "VCP");
				combobehave1.SourceDictionary.Add("Acoustech", "Acoustech");
				combobehave1.SourceDictionary.Add("Transact99.5", "Transact99.5");
				combobehave1.SourceDictionary.Add("Transact05", "Transact05");
				combobehave1.SourceDictionary.Add("AlohaPOSCSV", "AlohaPOSCSV");
				combobehave1.SourceDictionary.Add("AlohaParsedPOS", "AlohaParsedPOS");
				combobehave1.SourceDictionary.Add("PrimeCashSCCOrL2", "PrimeCashSCCOrL2");
				combobehave1.SourceDictionary.Add("PrimeCashSCCs", "PrimeCashSCCs");
			}
			combobehave1.SourceDictionary.Add("PrimeCashFloats", "PrimeCashFloats");
			combobehave1.SourceDictionary.Add("AlohaBillRates", "AlohaBillRates");
			combobehave1.SourceDictionary.Add("AxiumV5_DevSens", "AxiumV5_DevSens");
			combobehave1.SourceDictionary.Add("AxiumV5_FloatKeys", "AxiumV5_FloatKeys");
			combobehave1.SourceDictionary.Add("AxiumV5_CashierCounts", "AxiumV5_CashierCounts");
			combobehave1.SourceDictionary.Add("AxiumV5_CashierReconcilation", "AxiumV5_CashierReconcilation");
			combobehave1.SourceDictionary.Add("AxiumV5_CashierDrops", "AxiumV5_CashierDrops");
			combobehave1.SourceDictionary.Add("AxiumV5_Journal", "AxiumV5_Journal");
			combobehave1.SourceDictionary.Add("AxiumV5_ReceiptLog", "AxiumV5_ReceiptLog");
			combobehave1.SourceDictionary.Add("AxiumV5_BillCount", "AxiumV5_BillCount");
			combobehave1.SourceDictionary.Add("AxiumV5_Cashier", "AxiumV5_Cashier");
			combobehave1.SourceDictionary.Add("AxiumV5_Fills", "AxiumV5_Fills");
			combobehave1.SourceDictionary.Add("AxiumV5_Denominations", "AxiumV5_Denominations");
			combobehave1.SourceDictionary.Add("AxiumV5_BannerFees", "AxiumV5_BannerFees");
			combobehave1.SourceDictionary.Add("AxiumV5_FloatDetails", "AxiumV5_FloatDetails");
			combobehave1.SourceDictionary.Add("AxiumV5_Zones", "AxiumV5_Zones");
			combobehave1.SourceDictionary.Add("AxiumV5_Escrow", "AxiumV5_Escrow");
			combobehave1.SourceDictionary.Add("AxiumV5_JumpOperation", "AxiumV5_JumpOperation");
			combobehave1.SourceDictionary.Add("AxiumV5_FantailNSF", "AxiumV5_FantailNSF");
			combobehave1.SourceDictionary.Add("AxiumV5_FantailUnknown", "AxiumV5_FantailUnknown");
			if (!EnvironmenEtextension.IsETSEnvironment)
			{
				combobehave1.SourceDictionary.Add("Acoustech", "Acoustech");
			}
		}
		var combobehave2 = new Bramelor.UI.Editors.DropDownListBehavior();
		{
			combobehave2.DropButtonImage = (global::System.Drawing.Image)ImageResources.vh();
			multiEditorControl2.Behavior2 = combobehave2;
			// The second behavior offers every column of the chosen table, using each column name
			// as both key and shown text.
			foreach (DataColumn dataColumn in table1.Columns)
			{
				combobehave2.SourceDictionary.Add(dataColumn.ColumnName, dataColumn.ColumnName);
			}
		}
		// The editor starts in fixed-list mode, and RefreshData may switch it.
		multiEditorControl2.UsedFirstBehavior = true;
	}

	public void RefreshData()
	{
		var tableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;
		RawDataContainer.MappingTableDataTable tbl = DataImporter.GetInstance().GetContainer().MappingTable;
		// Deleted and detached rows are skipped. A row matches only if it has this table name and
		// this control's caption as Direction.
		var rawRow = tbl.Rows.Cast<RawDataContainer.MappingTableRow>().FirstOrDefault(p =>
			p.RowState != System.Data.DataRowState.Deleted &&
			p.RowState != System.Data.DataRowState.Detached &&
			p.TableName == tableName &&
			p.Direction == GetCaption());

		if (rawRow != null)
		{
			// A leading quote marks a value saved in column mode. For example, "'Amount'" switches
			// to column mode with value Amount, while "USD" stays in list mode unchanged. Trim
			// removes every leading and trailing quote.
			multiEditorControl2.UsedFirstBehavior = !rawRow.Currency_code.StartsWith("'");
			multiEditorControl2.ComboEdit.Value = multiEditorControl2.UsedFirstBehavior ? rawRow.Currency_code : rawRow.Currency_code != null ? rawRow.Currency_code.Trim('\'') : null;
		}

		// This check also runs when no row was found, so an empty editor falls back to column
		// mode.
		if (string.IsNullOrEmpty(multiEditorControl2.ComboEdit.Value as string))
			multiEditorControl2.UsedFirstBehavior = false;
	}

	public void SaveData()
	{
		RawDataContainer.MappingTableDataTable tbl = DataImporter.GetInstance().GetContainer().MappingTable;

		var tableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;
		var row = tbl.Cast<RawDataContainer.MappingTableRow>().Where(p =>
												 p.RowState != System.Data.DataRowState.Deleted &&
												 p.RowState != System.Data.DataRowState.Detached &&
												 p.TableName == tableName);
		var rawRow = row.FirstOrDefault(c=>c.Direction==GetCaption());

			// The caption is checked before Rows.Add, so if it throws, the new row is never added
			// to the table.
			if (rawRow == null)
			{
				rawRow = tbl.NewMappingTableRow();
				rawRow.TableName = tableName;
				if (string.IsNullOrEmpty(GetCaption()) || GetCaption() == "IDLE")
					throw new NotSupportedException();
				tbl.Rows.Add(rawRow);
			}

			rawRow.Direction = GetCaption();
			object value;
			// This mirrors RefreshData. List mode stores the value as it is, and column mode wraps
			// it in quotes, so Amount becomes 'Amount'. If no value can be read, null is stored.
			rawRow.Currency_code = multiEditorControl2.UsedFirstBehavior ? (multiEditorControl2.ComboEdit.TryGetValue(out value) ? (string)value : null) : (multiEditorControl2.ComboEdit.TryGetValue(out value) && value != null ? String.Format("'{0}'", value) : null);

	}

	private void UpdateDialogCaption(string text)
	{
		// Expects the dialog exactly four parents up. With any other nesting, dialog is null.
		var dialog = this.Parent.Parent.Parent.Parent as ImportMappingDialog;
		dialog.SetHintLabel(text);
	}

	private void multiEditorControl2_Enter(object sender, EventArgs e)
	{
		var control = sender as Control;
		var name = control.Name;
		// Only focus on the currency editor updates the dialog's hint text.
		if (name == "multiEditorControl2")
			UpdateDialogCaption(ImageResources.xg());
	}

	public CurrencySelectorControl()
	{
		InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (this.components != null))
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.cSeparator1 = new Bramelor.UI.CSeparator();
		this.TableLay = new Bramelor.UI.CLabel();
		this.multiEditorControl2 = new Bramelor.UI.MultiEditorControl();
		this.cLabel1 = new Bramelor.UI.CLabel();
		this.SuspendLayout();
		// 
		// cSeparator1
		// 
		this.cSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.cSeparator1.Location = new System.Drawing.Point(0, 27);
		this.cSeparator1.Name = "cSeparator1";
		this.cSeparator1.Size = new System.Drawing.Size(337, 3);
		this.cSeparator1.TabIndex = 13;
		this.cSeparator1.Text = "cSeparator1";
		// 
		// TableLay
		// 
		this.TableLay.AutoSize = true;
		this.TableLay.Font = new System.Drawing.Font("Arial", 12.75F);
		this.TableLay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
		this.TableLay.Location = new System.Drawing.Point(3, 3);
		this.TableLay.Name = "TableLay";
		this.TableLay.Size = new System.Drawing.Size(73, 21);
		this.TableLay.TabIndex = 12;
		this.TableLay.Text = "cLabel2";
		// 
		// multiEditorControl2
		// 
		this.multiEditorControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.multiEditorControl2.Behavior1 = null;
		this.multiEditorControl2.Behavior2 = null;
		this.multiEditorControl2.Location = new System.Drawing.Point(154, 36);
		this.multiEditorControl2.MaximumSize = new System.Drawing.Size(1000, 21);
		this.multiEditorControl2.MinimumSize = new System.Drawing.Size(0, 21);
		this.multiEditorControl2.Name = "multiEditorControl2";
		this.multiEditorControl2.RadioButton1Image = null;
		this.multiEditorControl2.RadioButton2Image = null;
		this.multiEditorControl2.Size = new System.Drawing.Size(172, 21);
		this.multiEditorControl2.TabIndex = 14;
		this.multiEditorControl2.Enter += new System.EventHandler(this.multiEditorControl2_Enter);
		// 
		// cLabel1
		// 
		this.cLabel1.AutoSize = true;
		this.cLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
		this.cLabel1.Location = new System.Drawing.Point(6, 38);
		this.cLabel1.Name = "cLabel1";
		this.cLabel1.Size = new System.Drawing.Size(56, 15);
		this.cLabel1.TabIndex = 15;
		this.cLabel1.Text = "cLabel2";
		// 
		// CurrencySelectorControl
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.cLabel1);
		this.Controls.Add(this.multiEditorControl2);
		this.Controls.Add(this.cSeparator1);
		this.Controls.Add(this.TableLay);
		this.Name = "DetailsForm";
		this.Size = new System.Drawing.Size(337, 77);
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	private Bramelor.UI.CSeparator cSeparator1;
	private Bramelor.UI.CLabel TableLay;
	private Bramelor.UI.MultiEditorControl multiEditorControl2;
	private Bramelor.UI.CLabel cLabel1;
}
