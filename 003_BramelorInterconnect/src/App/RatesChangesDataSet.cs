// The typed DataSet of the changes an import stages (ImportRatesWindow, ImportRatesDialog and the
// panels over them): RATES_CHANGES with the columns of the table rates_changes, which fills it by
// "select *", RATES_CHANGES_MESSAGES with the columns the messages query reads, and the import
// file read into RATES_CHANGES.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using Bramelor.Excel.CSV;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Bramelor.Interconnect.App
{
    public partial class RatesChangesDataSet : DataSet
    {
        private RATES_CHANGESDataTable tableRATES_CHANGES;

        private RATES_CHANGES_MESSAGESDataTable tableRATES_CHANGES_MESSAGES;

        public RatesChangesDataSet()
        {
            this.DataSetName = "RatesChangesDataSet";
            this.tableRATES_CHANGES = new RATES_CHANGESDataTable();
            base.Tables.Add(this.tableRATES_CHANGES);
            this.tableRATES_CHANGES_MESSAGES = new RATES_CHANGES_MESSAGESDataTable();
            base.Tables.Add(this.tableRATES_CHANGES_MESSAGES);
        }

        public RATES_CHANGESDataTable RATES_CHANGES
        {
            get { return this.tableRATES_CHANGES; }
        }

        public RATES_CHANGES_MESSAGESDataTable RATES_CHANGES_MESSAGES
        {
            get { return this.tableRATES_CHANGES_MESSAGES; }
        }

        /// <summary>
        /// Reads an import file into RATES_CHANGES as new changes: a .csv file, or a .zcsv file,
        /// the same text deflated (DeflaterOutputStream). Its first line names the columns as
        /// rates_changes names them, in any case (a name it lacks stays unread); the fields are
        /// separated by the list separator of WeekDaysTimeTable.RecommendCulture and written in its
        /// number and date forms, an empty field is no value. Each row gets a negative CHANGE_ID,
        /// as a row added in the window.
        /// </summary>
        public void LoadRates_ChangesFromFile(string path)
        {
            CultureInfo culture = Bramelor.WeekDaysTimeTable.RecommendCulture ?? CultureInfo.CurrentCulture;
            using (Stream file = File.OpenRead(path))
            using (Stream data = string.Equals(Path.GetExtension(path), ".zcsv", StringComparison.OrdinalIgnoreCase) ? new InflaterInputStream(file) : file)
            using (CsvReader csv = new CsvReader(new StreamReader(data, Encoding.Default), true, culture.TextInfo.ListSeparator[0]))
            {
                string[] headers = csv.GetFieldHeaders();
                DataColumn[] columns = new DataColumn[headers.Length];
                for (int i = 0; i < headers.Length; i++)
                    columns[i] = RATES_CHANGES.Columns[headers[i].Trim()];

                string[] fields = new string[headers.Length];
                while (csv.ReadNextRecord())
                {
                    csv.CopyCurrentRecordTo(fields);
                    RATES_CHANGESRow row = RATES_CHANGES.NewRATES_CHANGESRow();
                    row.CHANGE_ID = -(RATES_CHANGES.Count + 1);
                    for (int i = 0; i < fields.Length; i++)
                    {
                        if (columns[i] != null && columns[i] != RATES_CHANGES.CHANGE_IDColumn && fields[i].Length > 0)
                            row[columns[i]] = Convert.ChangeType(fields[i], columns[i].DataType, culture);
                    }
                    RATES_CHANGES.AddRATES_CHANGESRow(row);
                }
            }
        }

        private static void AddColumns(DataTable table, Type type, params string[] names)
        {
            foreach (string name in names)
                table.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RATES_CHANGESDataTable : TypedTableBase<RATES_CHANGESRow>
        {
            public RATES_CHANGESDataTable()
            {
                this.TableName = "RATES_CHANGES";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn CHANGE_IDColumn
            {
                get { return base.Columns["CHANGE_ID"]; }
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public RATES_CHANGESRow this[int index]
            {
                get { return (RATES_CHANGESRow)this.Rows[index]; }
            }

            public RATES_CHANGESRow NewRATES_CHANGESRow()
            {
                return (RATES_CHANGESRow)this.NewRow();
            }

            public void AddRATES_CHANGESRow(RATES_CHANGESRow row)
            {
                this.Rows.Add(row);
            }

            public RATES_CHANGESRow FindByCHANGE_ID(decimal CHANGE_ID)
            {
                return (RATES_CHANGESRow)this.Rows.Find(new object[] { CHANGE_ID });
            }

            protected override DataTable CreateInstance()
            {
                return new RATES_CHANGESDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RATES_CHANGESRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(RATES_CHANGESRow);
            }

            private void InitClass()
            {
                AddColumns(this, typeof(decimal), "CHANGE_ID", "GWGR_ID", "DIRECTION", "DIAL_CODE");
                AddColumns(this, typeof(string), "REF_DESCRIPTION", "CS_DESCRIPTION", "CELL_ORIGIN", "CURRENCY_CODE");
                AddColumns(this, typeof(decimal), "BILLING_INCREMENT", "CONNECTION_FEE", "APPLICABLE_TAXES", "CHARGING_TYPE");
                AddColumns(this, typeof(DateTime), "START_DATE", "END_DATE");
                AddColumns(this, typeof(decimal), "PRICE1", "PRICE2", "PRICE3", "PRICE4", "PRICE5");
                AddColumns(this, typeof(string), "TIMEFRAMES");
                AddColumns(this, typeof(decimal), "PROPERTIES");
                AddColumns(this, typeof(string), "NOTES", "CHANGE_TYPE");
                AddColumns(this, typeof(decimal), "CHANGE_MODE", "CHANGE_CONDITION", "PREV_RATE_ID", "PREV_DIAL_CODE");
                AddColumns(this, typeof(string), "PREV_CS_DESCRIPTION", "PREV_CURRENCY_CODE");
                AddColumns(this, typeof(decimal), "PREV_BILLING_INCREMENT", "PREV_CONNECTION_FEE", "PREV_APPLICABLE_TAXES", "PREV_CHARGING_TYPE");
                AddColumns(this, typeof(DateTime), "PREV_START_DATE", "PREV_END_DATE");
                AddColumns(this, typeof(decimal), "PREV_PRICE1", "PREV_PRICE2", "PREV_PRICE3", "PREV_PRICE4", "PREV_PRICE5");
                AddColumns(this, typeof(string), "PREV_TIMEFRAMES");
                AddColumns(this, typeof(decimal), "PREV_PROPERTIES");
                AddColumns(this, typeof(string), "PREV_NOTES");
                AddColumns(this, typeof(decimal), "SOURCE_DIRECTION");
                AddColumns(this, typeof(string), "SOURCE_DESCRIPTION", "SOURCE_CS_DESCRIPTION", "SOURCE_CSCD_COUNTRY", "SOURCE_CSCD_AREA",
                    "SOURCE_CSCD_TYPE", "SOURCE_CURRENCY_CODE", "SOURCE_BILLING_INCREMENT");
                AddColumns(this, typeof(decimal), "SOURCE_CONNECTION_FEE", "SOURCE_APPLICABLE_TAXES", "SOURCE_CHARGING_TYPE");
                AddColumns(this, typeof(DateTime), "SOURCE_START_DATE", "SOURCE_END_DATE");
                AddColumns(this, typeof(decimal), "SOURCE_PRICE1", "SOURCE_PRICE2", "SOURCE_PRICE3", "SOURCE_PRICE4", "SOURCE_PRICE5");
                AddColumns(this, typeof(string), "SOURCE_TIMEFRAMES");
                AddColumns(this, typeof(decimal), "SOURCE_PROPERTIES");
                AddColumns(this, typeof(string), "SOURCE_NOTES", "SOURCE_CHANGE_TYPE",
                    "AUX1", "AUX2", "AUX3", "AUX4", "AUX5", "AUX6", "AUX7", "AUX8", "AUX9", "AUX10");
                this.PrimaryKey = new DataColumn[] { this.CHANGE_IDColumn };
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RATES_CHANGESRow : DataRow
        {
            internal RATES_CHANGESRow(DataRowBuilder rb) : base(rb)
            {
            }

            public decimal CHANGE_ID
            {
                get { return (decimal)this["CHANGE_ID"]; }
                set { this["CHANGE_ID"] = value; }
            }

            public decimal PROPERTIES
            {
                get
                {
                    try
                    {
                        return (decimal)this["PROPERTIES"];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'PROPERTIES' in table 'RATES_CHANGES' is DBNull.", e);
                    }
                }
                set { this["PROPERTIES"] = value; }
            }

            // A deleted change stays in the list, so its markers read the values it had.
            private static object ValueOf(DataRow row, string column)
            {
                return row[column, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default];
            }

            /// <summary>
            /// The marker of the change's condition (CHANGE_CONDITION): 1 errors, 2 warnings,
            /// 3 applied to the rates, 4 not checked; none for a change that is ready.
            /// </summary>
            public int MessageType
            {
                get { return MessageTypeOf(this); }
            }

            /// <summary>
            /// MessageType, RowStateExtension and ImportanceProperty of any row of a rates_changes
            /// table (RatesDataSet's too).
            /// </summary>
            internal static int MessageTypeOf(DataRow row)
            {
                object condition = ValueOf(row, "CHANGE_CONDITION");
                switch (condition is DBNull ? 0 : (int)(decimal)condition)
                {
                    case 1: return 1;
                    case 2: return 2;
                    case 3: return 0;
                    case 4: return 3;
                    default: return 4;
                }
            }

            /// <summary>
            /// 0 unchanged, 1 edited, 2 added, 3 deleted.
            /// </summary>
            public int RowStateExtension
            {
                get { return RowStateExtensionOf(this); }
            }

            internal static int RowStateExtensionOf(DataRow row)
            {
                if (row.RowState == DataRowState.Modified) return 1;
                else if (row.RowState == DataRowState.Added) return 2;
                else if (row.RowState == DataRowState.Deleted) return 3;
                else return 0;
            }

            /// <summary>
            /// A change closing its code automatically (bit 0 of PROPERTIES) is highlighted.
            /// </summary>
            public Bramelor.UI.Grid.Importance ImportanceProperty
            {
                get { return ImportanceOf(this); }
            }

            internal static Bramelor.UI.Grid.Importance ImportanceOf(DataRow row)
            {
                object properties = ValueOf(row, "PROPERTIES");
                return !(properties is DBNull) && ((int)(decimal)properties & 1) == 1
                    ? Bramelor.UI.Grid.Importance.Highlighted : Bramelor.UI.Grid.Importance.Normal;
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RATES_CHANGES_MESSAGESDataTable : TypedTableBase<RATES_CHANGES_MESSAGESRow>
        {
            public RATES_CHANGES_MESSAGESDataTable()
            {
                this.TableName = "RATES_CHANGES_MESSAGES";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public RATES_CHANGES_MESSAGESRow this[int index]
            {
                get { return (RATES_CHANGES_MESSAGESRow)this.Rows[index]; }
            }

            protected override DataTable CreateInstance()
            {
                return new RATES_CHANGES_MESSAGESDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RATES_CHANGES_MESSAGESRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(RATES_CHANGES_MESSAGESRow);
            }

            // MessageType: 0 a message, 1 an error (1000-1999), 2 a warning (2000-2999).
            private void InitClass()
            {
                AddColumns(this, typeof(decimal), "CHANGE_ID", "RESULT_CODE");
                AddColumns(this, typeof(string), "RESULT_MESSAGE");
                AddColumns(this, typeof(decimal), "DIAL_CODE");
                AddColumns(this, typeof(string), "REF_DESCRIPTION");
                AddColumns(this, typeof(int), "MessageType");
                this.Columns["MessageType"].Expression = "IIF(RESULT_CODE >= 1000 and RESULT_CODE < 2000, 1, IIF(RESULT_CODE >= 2000 and RESULT_CODE < 3000, 2, 0))";
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RATES_CHANGES_MESSAGESRow : DataRow
        {
            internal RATES_CHANGES_MESSAGESRow(DataRowBuilder rb) : base(rb)
            {
            }

            public decimal RESULT_CODE
            {
                get { return (decimal)this["RESULT_CODE"]; }
                set { this["RESULT_CODE"] = value; }
            }

            public string RESULT_MESSAGE
            {
                get { return this["RESULT_MESSAGE"] as string; }
                set { this["RESULT_MESSAGE"] = value; }
            }

            public int MessageType
            {
                get { return (int)this["MessageType"]; }
                set { this["MessageType"] = value; }
            }

            /// <summary>
            /// The messages a group row (one result code) stands for; null for a message.
            /// </summary>
            public List<RATES_CHANGES_MESSAGESRow> Childs { get; set; }
        }
    }
}
