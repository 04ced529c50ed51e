using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.UI.Editors;

namespace Bramelor.Interconnect.Demo
{
	/// <summary>
	/// A page of the mapping service: each field takes a range of the rate sheet (or a flag) and is
	/// kept in the workbook's row of ServicesDataSet.MappingTable, under the column of its name.
	/// Page is the direction the page belongs to ("1" supplier rates, "0" client rates).
	/// </summary>
	public class MappingPageUserControl : UserControl, IPageLoadSaveParams
	{
		private readonly Dictionary<string, Control> _fields = new Dictionary<string, Control>();
		private int _y = 10;

		public MappingPageUserControl()
		{
			Name = GetType().Name;
			AutoScroll = true;
		}

		protected void AddRange(string column, string caption)
		{
			var field = new ComboEdit();
			ExpandCodesServiceUserControl.AddField(this, caption, field, ref _y);
			_fields.Add(column, field);
		}

		protected void AddFlag(string column, string caption)
		{
			var field = new CCheckBox();
			ExpandCodesServiceUserControl.AddField(this, caption, field, ref _y);
			_fields.Add(column, field);
		}

		public string Page { get; set; }

		/// <summary>
		/// The workbook's row; a missing one is added when create is set.
		/// </summary>
		private ServicesDataSet.MappingTableRow GetRow(bool create)
		{
			var name = (ParentForm as ExcelToolFormBase).Workbook.Name;
			var dt = ServicesDataSet.GetInstance().MappingTable;
			var row = dt.Rows.Cast<ServicesDataSet.MappingTableRow>().FirstOrDefault(x => x.RowState != DataRowState.Deleted && x.TableName == name);
			if (row == null && create)
			{
				if (string.IsNullOrEmpty(Page) || Page == "-1")
					throw new NotSupportedException();
				row = dt.NewMappingTableRow();
				row.TableName = name;
				row.Direction = Page;
				dt.AddMappingTableRow(row);
			}
			return row;
		}

		/// <summary>
		/// The range fields pick ranges of the form's workbook.
		/// </summary>
		private void AttachRefEdit()
		{
			var behavior = (ParentForm as ExcelServiceForm).DefaultRefeditBehavior;
			foreach (var field in _fields.Values.OfType<ComboEdit>().Where(x => x.Behavior != behavior))
				field.Behavior = behavior;
		}

		public void LoadPageParams()
		{
			AttachRefEdit();
			var row = GetRow(false);
			if (row == null)
				return;
			foreach (var field in _fields)
			{
				if (field.Value is ComboEdit)
					(field.Value as ComboEdit).Value = row.IsNull(field.Key) ? null : row[field.Key];
				else
					(field.Value as CheckBox).Checked = (bool)row[field.Key];
			}
		}

		public void SavePageParams()
		{
			AttachRefEdit();
			var row = GetRow(true);
			foreach (var field in _fields)
			{
				object value;
				if (field.Value is ComboEdit)
					row[field.Key] = (field.Value as ComboEdit).TryGetValue(out value) && value != null ? value : DBNull.Value;
				else
					row[field.Key] = (field.Value as CheckBox).Checked;
			}
			row.AcceptChanges();
		}
	}

	public class CodesMappingUserControl : MappingPageUserControl
	{
		public CodesMappingUserControl()
		{
			AddRange("Dial_code", "Code");
			AddRange("Description", "Description");
			AddRange("CSCD_country", "Country");
			AddRange("CSCD_region", "Area");
			AddRange("CSCD_type", "Type");
		}
	}

	public class PricesMappingUserControl : MappingPageUserControl
	{
		public PricesMappingUserControl()
		{
			AddFlag("IsPrices_in_columns", "Prices in columns");
			for (int i = 1; i <= 5; i++)
			{
				AddRange("Price" + i + "_in_column", "Price " + i + " column");
				AddRange("Price" + i + "_day_and_time_in_column", "Price " + i + " day & time");
			}
			AddRange("In_rows_price", "Price in rows");
			AddRange("Price_in_rows_column", "Price column (in rows)");
			AddRange("Day_and_time_in_row", "Day & time (in rows)");
			for (int i = 1; i <= 5; i++)
				AddRange("Price" + i + "_in_row_marker", "Price " + i + " marker (in rows)");
		}
	}

	public class CurrencyMappingUserControl : MappingPageUserControl
	{
		public CurrencyMappingUserControl()
		{
			AddRange("Currency_code", "Currency");
		}
	}

	public class BillingIncrementMappingUserControl : MappingPageUserControl
	{
		public BillingIncrementMappingUserControl()
		{
			AddRange("Billing_increment", "Billing increment");
		}
	}

	public class EffectiveDatesMappingUserControl : MappingPageUserControl
	{
		public EffectiveDatesMappingUserControl()
		{
			AddRange("Start_date", "Start date");
			AddRange("End_date", "End date");
			AddFlag("Start_date_changes_markers", "Start date by change markers");
			foreach (var change in new[] { "same", "increase", "decrease", "new", "close" })
				AddRange("Start_date_" + change, "Start date: " + change);
			AddFlag("End_date_changes_markers", "End date by change markers");
			foreach (var change in new[] { "same", "increase", "decrease", "new" })
				AddRange("End_date_" + change, "End date: " + change);
		}
	}

	public class ChangesMappingUserControl : MappingPageUserControl
	{
		public ChangesMappingUserControl()
		{
			AddRange("Change_type", "Change type");
			foreach (var marker in new[] { "Same", "Increase", "Decrease", "New", "Close" })
				AddRange(marker, marker + " marker");
		}
	}
}
