using System;
using System.Data;

namespace Bramelor.Interconnect.Demo
{
	/// <summary>
	/// The parameters of the Excel services while Excel runs: MappingTable holds one row per
	/// workbook (TableName is the workbook's name) with the ranges chosen on the mapping pages.
	/// </summary>
	[Serializable]
	public class ServicesDataSet : DataSet
	{
		private static ServicesDataSet _instance;

		private MappingTableDataTable _tableMappingTable;

		public static ServicesDataSet GetInstance()
		{
			if (_instance == null)
				_instance = new ServicesDataSet();
			return _instance;
		}

		public ServicesDataSet()
		{
			DataSetName = "ServicesDataSet";
			_tableMappingTable = new MappingTableDataTable();
			Tables.Add(_tableMappingTable);
		}

		public MappingTableDataTable MappingTable
		{
			get { return _tableMappingTable; }
		}

		public class MappingTableDataTable : TypedTableBase<MappingTableRow>
		{
			/// <summary>
			/// Columns that hold a Range (or, in the copy written for RawDataManager, the text or
			/// value taken from it).
			/// </summary>
			internal static readonly string[] RangeColumns = new string[] {
				"Data_on_sheet", "Dial_code", "Description", "CSCD_country", "CSCD_region", "CSCD_type",
				"Currency_code", "Billing_increment", "Start_date", "End_date", "Change_type",
				"In_rows_price", "Price1_in_column", "Price2_in_column", "Price3_in_column", "Price4_in_column",
				"Price5_in_column", "Price_in_rows_column", "Day_and_time_in_row",
				"Price1_day_and_time_in_column", "Price2_day_and_time_in_column", "Price3_day_and_time_in_column",
				"Price4_day_and_time_in_column", "Price5_day_and_time_in_column",
				"Start_date_same", "Start_date_increase", "Start_date_decrease", "Start_date_new", "Start_date_close",
				"End_date_same", "End_date_increase", "End_date_decrease", "End_date_new",
				"Same", "Increase", "Decrease", "New", "Close",
				"Price1_in_row_marker", "Price2_in_row_marker", "Price3_in_row_marker", "Price4_in_row_marker",
				"Price5_in_row_marker", "PrimaryColumn" };

			internal static readonly string[] FlagColumns = new string[] {
				"Start_date_changes_markers", "End_date_changes_markers", "IsPrices_in_columns" };

			public MappingTableDataTable()
			{
				TableName = "MappingTable";
				DataColumn id = Columns.Add("Id", typeof(int));
				id.AutoIncrement = true;
				id.AutoIncrementSeed = 1;
				id.AllowDBNull = false;
				PrimaryKey = new DataColumn[] { id };
				Columns.Add("TableName", typeof(string));
				Columns.Add("Direction", typeof(string));
				foreach (string name in RangeColumns)
					Columns.Add(name, typeof(object));
				foreach (string name in FlagColumns)
					Columns.Add(name, typeof(bool)).DefaultValue = false;
			}

			public MappingTableRow FindById(int Id)
			{
				return (MappingTableRow)Rows.Find(new object[] { Id });
			}

			public MappingTableRow NewMappingTableRow()
			{
				return (MappingTableRow)NewRow();
			}

			public void AddMappingTableRow(MappingTableRow row)
			{
				Rows.Add(row);
			}

			protected override DataTable CreateInstance()
			{
				return new MappingTableDataTable();
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new MappingTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(MappingTableRow);
			}
		}

		public class MappingTableRow : DataRow
		{
			internal MappingTableRow(DataRowBuilder rb)
				: base(rb)
			{
			}

			public int Id
			{
				get { return (int)this["Id"]; }
				set { this["Id"] = value; }
			}

			public string TableName
			{
				get { return this["TableName"] as string; }
				set { this["TableName"] = value; }
			}

			/// <summary>
			/// The mapping page's direction: "1" supplier rates, "0" client rates.
			/// </summary>
			public string Direction
			{
				get { return this["Direction"] as string; }
				set { this["Direction"] = value; }
			}

			public object Data_on_sheet
			{
				get { return IsNull("Data_on_sheet") ? null : this["Data_on_sheet"]; }
				set { this["Data_on_sheet"] = value ?? DBNull.Value; }
			}

			public bool Start_date_changes_markers
			{
				get { return (bool)this["Start_date_changes_markers"]; }
				set { this["Start_date_changes_markers"] = value; }
			}

			public bool End_date_changes_markers
			{
				get { return (bool)this["End_date_changes_markers"]; }
				set { this["End_date_changes_markers"] = value; }
			}

			public bool IsPrices_in_columns
			{
				get { return (bool)this["IsPrices_in_columns"]; }
				set { this["IsPrices_in_columns"] = value; }
			}
		}
	}
}
