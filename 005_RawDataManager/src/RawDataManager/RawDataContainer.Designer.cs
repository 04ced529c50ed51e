namespace RawDataManager {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class RawDataContainer : global::System.Data.DataSet, IRawDataContainer {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class MappingTableDataTable : global::System.Data.TypedTableBase<MappingTableRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnTableName = base.Columns["TableName"];
                this.columnPrimaryColumn = base.Columns["PrimaryColumn"];
                this.columnFilter = base.Columns["Filter"];
                this.columnDirection = base.Columns["Direction"];
                this.columnDial_code = base.Columns["Dial_code"];
                this.columnDescription = base.Columns["Description"];
                this.columnCSCD_country = base.Columns["CSCD_country"];
                this.columnCSCD_region = base.Columns["CSCD_region"];
                this.columnCSCD_type = base.Columns["CSCD_type"];
                this.columnCurrency_code = base.Columns["Currency_code"];
                this.columnBilling_increment = base.Columns["Billing_increment"];
                this.columnStart_date = base.Columns["Start_date"];
                this.columnStart_date_changes_markers = base.Columns["Start_date_changes_markers"];
                this.columnStart_date_same = base.Columns["Start_date_same"];
                this.columnStart_date_increase = base.Columns["Start_date_increase"];
                this.columnStart_date_decrease = base.Columns["Start_date_decrease"];
                this.columnStart_date_new = base.Columns["Start_date_new"];
                this.columnStart_date_close = base.Columns["Start_date_close"];
                this.columnEnd_date = base.Columns["End_date"];
                this.columnEnd_date_changes_markers = base.Columns["End_date_changes_markers"];
                this.columnEnd_date_same = base.Columns["End_date_same"];
                this.columnEnd_date_increase = base.Columns["End_date_increase"];
                this.columnEnd_date_decrease = base.Columns["End_date_decrease"];
                this.columnEnd_date_new = base.Columns["End_date_new"];
                this.columnChange_type = base.Columns["Change_type"];
                this.columnSame = base.Columns["Same"];
                this.columnIncrease = base.Columns["Increase"];
                this.columnDecrease = base.Columns["Decrease"];
                this.columnNew = base.Columns["New"];
                this.columnClose = base.Columns["Close"];
                this.columnIsPrices_in_columns = base.Columns["IsPrices_in_columns"];
                this.columnIn_rows_price = base.Columns["In_rows_price"];
                this.columnPrice1_enable = base.Columns["Price1_enable"];
                this.columnPrice1_in_column = base.Columns["Price1_in_column"];
                this.columnPrice1_in_row_marker = base.Columns["Price1_in_row_marker"];
                this.columnPrice1_day_and_time_in_column = base.Columns["Price1_day_and_time_in_column"];
                this.columnPrice2_enable = base.Columns["Price2_enable"];
                this.columnPrice2_in_column = base.Columns["Price2_in_column"];
                this.columnPrice2_in_row_marker = base.Columns["Price2_in_row_marker"];
                this.columnPrice2_day_and_time_in_column = base.Columns["Price2_day_and_time_in_column"];
                this.columnPrice3_enable = base.Columns["Price3_enable"];
                this.columnPrice3_in_column = base.Columns["Price3_in_column"];
                this.columnPrice3_in_row_marker = base.Columns["Price3_in_row_marker"];
                this.columnPrice3_day_and_time_in_column = base.Columns["Price3_day_and_time_in_column"];
                this.columnPrice4_enable = base.Columns["Price4_enable"];
                this.columnPrice4_in_column = base.Columns["Price4_in_column"];
                this.columnPrice4_in_row_marker = base.Columns["Price4_in_row_marker"];
                this.columnPrice4_day_and_time_in_column = base.Columns["Price4_day_and_time_in_column"];
                this.columnPrice5_enable = base.Columns["Price5_enable"];
                this.columnPrice5_in_column = base.Columns["Price5_in_column"];
                this.columnPrice5_in_row_marker = base.Columns["Price5_in_row_marker"];
                this.columnPrice5_day_and_time_in_column = base.Columns["Price5_day_and_time_in_column"];
                this.columnPrice_in_rows_column = base.Columns["Price_in_rows_column"];
                this.columnDay_and_time_in_row = base.Columns["Day_and_time_in_row"];
                this.columnDefaultTimeframes = base.Columns["DefaultTimeframes"];
                this.columnResultTableName = base.Columns["ResultTableName"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnTableName = new global::System.Data.DataColumn("TableName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTableName);
                this.columnPrimaryColumn = new global::System.Data.DataColumn("PrimaryColumn", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrimaryColumn);
                this.columnFilter = new global::System.Data.DataColumn("Filter", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFilter);
                this.columnDirection = new global::System.Data.DataColumn("Direction", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDirection);
                this.columnDial_code = new global::System.Data.DataColumn("Dial_code", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDial_code);
                this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.columnCSCD_country = new global::System.Data.DataColumn("CSCD_country", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCSCD_country);
                this.columnCSCD_region = new global::System.Data.DataColumn("CSCD_region", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCSCD_region);
                this.columnCSCD_type = new global::System.Data.DataColumn("CSCD_type", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCSCD_type);
                this.columnCurrency_code = new global::System.Data.DataColumn("Currency_code", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrency_code);
                this.columnBilling_increment = new global::System.Data.DataColumn("Billing_increment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBilling_increment);
                this.columnStart_date = new global::System.Data.DataColumn("Start_date", typeof(object), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStart_date);
                this.columnStart_date_changes_markers = new global::System.Data.DataColumn("Start_date_changes_markers", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStart_date_changes_markers);
                this.columnStart_date_same = new global::System.Data.DataColumn("Start_date_same", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStart_date_same);
                this.columnStart_date_increase = new global::System.Data.DataColumn("Start_date_increase", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStart_date_increase);
                this.columnStart_date_decrease = new global::System.Data.DataColumn("Start_date_decrease", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStart_date_decrease);
                this.columnStart_date_new = new global::System.Data.DataColumn("Start_date_new", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStart_date_new);
                this.columnStart_date_close = new global::System.Data.DataColumn("Start_date_close", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStart_date_close);
                this.columnEnd_date = new global::System.Data.DataColumn("End_date", typeof(object), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnd_date);
                this.columnEnd_date_changes_markers = new global::System.Data.DataColumn("End_date_changes_markers", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnd_date_changes_markers);
                this.columnEnd_date_same = new global::System.Data.DataColumn("End_date_same", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnd_date_same);
                this.columnEnd_date_increase = new global::System.Data.DataColumn("End_date_increase", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnd_date_increase);
                this.columnEnd_date_decrease = new global::System.Data.DataColumn("End_date_decrease", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnd_date_decrease);
                this.columnEnd_date_new = new global::System.Data.DataColumn("End_date_new", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnd_date_new);
                this.columnChange_type = new global::System.Data.DataColumn("Change_type", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnChange_type);
                this.columnSame = new global::System.Data.DataColumn("Same", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSame);
                this.columnIncrease = new global::System.Data.DataColumn("Increase", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIncrease);
                this.columnDecrease = new global::System.Data.DataColumn("Decrease", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecrease);
                this.columnNew = new global::System.Data.DataColumn("New", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNew);
                this.columnClose = new global::System.Data.DataColumn("Close", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClose);
                this.columnIsPrices_in_columns = new global::System.Data.DataColumn("IsPrices_in_columns", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsPrices_in_columns);
                this.columnIn_rows_price = new global::System.Data.DataColumn("In_rows_price", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIn_rows_price);
                this.columnPrice1_enable = new global::System.Data.DataColumn("Price1_enable", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice1_enable);
                this.columnPrice1_in_column = new global::System.Data.DataColumn("Price1_in_column", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice1_in_column);
                this.columnPrice1_in_row_marker = new global::System.Data.DataColumn("Price1_in_row_marker", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice1_in_row_marker);
                this.columnPrice1_day_and_time_in_column = new global::System.Data.DataColumn("Price1_day_and_time_in_column", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice1_day_and_time_in_column);
                this.columnPrice2_enable = new global::System.Data.DataColumn("Price2_enable", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice2_enable);
                this.columnPrice2_in_column = new global::System.Data.DataColumn("Price2_in_column", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice2_in_column);
                this.columnPrice2_in_row_marker = new global::System.Data.DataColumn("Price2_in_row_marker", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice2_in_row_marker);
                this.columnPrice2_day_and_time_in_column = new global::System.Data.DataColumn("Price2_day_and_time_in_column", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice2_day_and_time_in_column);
                this.columnPrice3_enable = new global::System.Data.DataColumn("Price3_enable", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice3_enable);
                this.columnPrice3_in_column = new global::System.Data.DataColumn("Price3_in_column", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice3_in_column);
                this.columnPrice3_in_row_marker = new global::System.Data.DataColumn("Price3_in_row_marker", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice3_in_row_marker);
                this.columnPrice3_day_and_time_in_column = new global::System.Data.DataColumn("Price3_day_and_time_in_column", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice3_day_and_time_in_column);
                this.columnPrice4_enable = new global::System.Data.DataColumn("Price4_enable", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice4_enable);
                this.columnPrice4_in_column = new global::System.Data.DataColumn("Price4_in_column", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice4_in_column);
                this.columnPrice4_in_row_marker = new global::System.Data.DataColumn("Price4_in_row_marker", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice4_in_row_marker);
                this.columnPrice4_day_and_time_in_column = new global::System.Data.DataColumn("Price4_day_and_time_in_column", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice4_day_and_time_in_column);
                this.columnPrice5_enable = new global::System.Data.DataColumn("Price5_enable", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice5_enable);
                this.columnPrice5_in_column = new global::System.Data.DataColumn("Price5_in_column", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice5_in_column);
                this.columnPrice5_in_row_marker = new global::System.Data.DataColumn("Price5_in_row_marker", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice5_in_row_marker);
                this.columnPrice5_day_and_time_in_column = new global::System.Data.DataColumn("Price5_day_and_time_in_column", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice5_day_and_time_in_column);
                this.columnPrice_in_rows_column = new global::System.Data.DataColumn("Price_in_rows_column", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice_in_rows_column);
                this.columnDay_and_time_in_row = new global::System.Data.DataColumn("Day_and_time_in_row", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay_and_time_in_row);
                this.columnDefaultTimeframes = new global::System.Data.DataColumn("DefaultTimeframes", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDefaultTimeframes);
                this.columnResultTableName = new global::System.Data.DataColumn("ResultTableName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResultTableName);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AutoIncrement = true;
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
                this.columnTableName.DefaultValue = string.Empty;
                this.columnPrimaryColumn.DefaultValue = string.Empty;
                this.columnFilter.DefaultValue = string.Empty;
                this.columnDirection.DefaultValue = string.Empty;
                this.columnDial_code.DefaultValue = string.Empty;
                this.columnDescription.DefaultValue = string.Empty;
                this.columnCSCD_country.DefaultValue = string.Empty;
                this.columnCSCD_region.DefaultValue = string.Empty;
                this.columnCSCD_type.DefaultValue = string.Empty;
                this.columnCurrency_code.DefaultValue = string.Empty;
                this.columnBilling_increment.DefaultValue = string.Empty;
                this.columnStart_date_changes_markers.DefaultValue = false;
                this.columnEnd_date_changes_markers.DefaultValue = false;
                this.columnChange_type.DefaultValue = string.Empty;
                this.columnSame.DefaultValue = string.Empty;
                this.columnIncrease.DefaultValue = string.Empty;
                this.columnDecrease.DefaultValue = string.Empty;
                this.columnNew.DefaultValue = string.Empty;
                this.columnClose.DefaultValue = string.Empty;
                this.columnIsPrices_in_columns.DefaultValue = true;
                this.columnIn_rows_price.DefaultValue = string.Empty;
                this.columnPrice1_enable.DefaultValue = true;
                this.columnPrice1_in_column.DefaultValue = string.Empty;
                this.columnPrice1_in_row_marker.DefaultValue = string.Empty;
                this.columnPrice1_day_and_time_in_column.DefaultValue = string.Empty;
                this.columnPrice2_enable.DefaultValue = true;
                this.columnPrice2_in_column.DefaultValue = string.Empty;
                this.columnPrice2_in_row_marker.DefaultValue = string.Empty;
                this.columnPrice2_day_and_time_in_column.DefaultValue = string.Empty;
                this.columnPrice3_enable.DefaultValue = true;
                this.columnPrice3_in_column.DefaultValue = string.Empty;
                this.columnPrice3_in_row_marker.DefaultValue = string.Empty;
                this.columnPrice3_day_and_time_in_column.DefaultValue = string.Empty;
                this.columnPrice4_enable.DefaultValue = true;
                this.columnPrice4_in_column.DefaultValue = string.Empty;
                this.columnPrice4_in_row_marker.DefaultValue = string.Empty;
                this.columnPrice4_day_and_time_in_column.DefaultValue = string.Empty;
                this.columnPrice5_enable.DefaultValue = true;
                this.columnPrice5_in_column.DefaultValue = string.Empty;
                this.columnPrice5_in_row_marker.DefaultValue = string.Empty;
                this.columnPrice5_day_and_time_in_column.DefaultValue = string.Empty;
                this.columnPrice_in_rows_column.DefaultValue = string.Empty;
                this.columnDay_and_time_in_row.DefaultValue = string.Empty;
                this.columnDefaultTimeframes.DefaultValue = new string('0', 7 * 24 * 2);
                this.columnResultTableName.DefaultValue = string.Empty;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MappingTableRow NewMappingTableRow() {
                return ((MappingTableRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MappingTableRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(MappingTableRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.rowChangedHandler != null)) {
                    this.rowChangedHandler(this, new MappingRowChangeEventArgs(((MappingTableRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.rowChangingHandler != null)) {
                    this.rowChangingHandler(this, new MappingRowChangeEventArgs(((MappingTableRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.rowDeletedHandler != null)) {
                    this.rowDeletedHandler(this, new MappingRowChangeEventArgs(((MappingTableRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.rowDeletingHandler != null)) {
                    this.rowDeletingHandler(this, new MappingRowChangeEventArgs(((MappingTableRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveMappingTableRow(MappingTableRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
