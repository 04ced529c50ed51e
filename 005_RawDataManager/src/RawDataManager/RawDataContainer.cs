#pragma warning disable 1591

namespace RawDataManager {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class RawDataContainer : System.Data.DataSet, IRawDataContainer {
        public partial class MappingTableDataTable : global::System.Data.TypedTableBase<MappingTableRow> {
            
            /// <summary>
            /// Each column property returns its stored field as is, with no lookup by name in
            /// Columns, so the caller gets whatever DataColumn that field currently holds, or null
            /// if it was never set. DebuggerNonUserCode makes the debugger step over these
            /// accessors.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn IncreaseColumn {
                get {
                    return this.columnIncrease;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DecreaseColumn {
                get {
                    return this.columnDecrease;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn NewColumn {
                get {
                    return this.columnNew;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CloseColumn {
                get {
                    return this.columnClose;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn IsPrices_in_columnsColumn {
                get {
                    return this.columnIsPrices_in_columns;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn In_rows_priceColumn {
                get {
                    return this.columnIn_rows_price;
                }
            }
            
            /// <summary>
            /// Price1 to Price5 each expose four columns: enable flag, column, row marker and
            /// day-and-time column. AddMappingTableRow fills them in that same order within each
            /// group, Price1 first and Price5 last.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price1_enableColumn {
                get {
                    return this.columnPrice1_enable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price1_in_columnColumn {
                get {
                    return this.columnPrice1_in_column;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price1_in_row_markerColumn {
                get {
                    return this.columnPrice1_in_row_marker;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price1_day_and_time_in_columnColumn {
                get {
                    return this.columnPrice1_day_and_time_in_column;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price2_enableColumn {
                get {
                    return this.columnPrice2_enable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price2_in_columnColumn {
                get {
                    return this.columnPrice2_in_column;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price2_in_row_markerColumn {
                get {
                    return this.columnPrice2_in_row_marker;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price2_day_and_time_in_columnColumn {
                get {
                    return this.columnPrice2_day_and_time_in_column;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price3_enableColumn {
                get {
                    return this.columnPrice3_enable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price3_in_columnColumn {
                get {
                    return this.columnPrice3_in_column;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price3_in_row_markerColumn {
                get {
                    return this.columnPrice3_in_row_marker;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price3_day_and_time_in_columnColumn {
                get {
                    return this.columnPrice3_day_and_time_in_column;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price4_enableColumn {
                get {
                    return this.columnPrice4_enable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price4_in_columnColumn {
                get {
                    return this.columnPrice4_in_column;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price4_in_row_markerColumn {
                get {
                    return this.columnPrice4_in_row_marker;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price4_day_and_time_in_columnColumn {
                get {
                    return this.columnPrice4_day_and_time_in_column;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price5_enableColumn {
                get {
                    return this.columnPrice5_enable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price5_in_columnColumn {
                get {
                    return this.columnPrice5_in_column;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price5_in_row_markerColumn {
                get {
                    return this.columnPrice5_in_row_marker;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price5_day_and_time_in_columnColumn {
                get {
                    return this.columnPrice5_day_and_time_in_column;
                }
            }
            
            /// <summary>
            /// Price_in_rows_column and Day_and_time_in_row follow the five Price groups in the
            /// value array built by AddMappingTableRow; their position there, not their name,
            /// decides which column receives the value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Price_in_rows_columnColumn {
                get {
                    return this.columnPrice_in_rows_column;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Day_and_time_in_rowColumn {
                get {
                    return this.columnDay_and_time_in_row;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DefaultTimeframesColumn {
                get {
                    return this.columnDefaultTimeframes;
                }
            }
            
            /// <summary>
            /// ResultTableName is the final entry of the value array in AddMappingTableRow, right
            /// after DefaultTimeframes, so it fills the last position written to ItemArray.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ResultTableNameColumn {
                get {
                    return this.columnResultTableName;
                }
            }
            
            /// <summary>
            /// Reports Rows.Count, which still includes rows marked deleted until changes are
            /// accepted. Browsable(false) keeps it out of property grids.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at that position to MappingTableRow; an index outside 0 to Count - 1
            /// makes the Rows indexer throw IndexOutOfRangeException. With two rows, this[1] is the
            /// second row and this[2] throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public MappingTableRow this[int index] {
                get {
                    return ((MappingTableRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Synchronized on an instance accessor locks the table object itself, so two threads
            /// adding or removing handlers at once cannot overwrite each other's Combine or Remove
            /// result. Delegate.Combine with a null current value returns the new handler, and
            /// removing the last handler sets the field back to null.
            /// </summary>
            public event CachedColumnSet MappingTableRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowChangingHandler = ((CachedColumnSet)(global::System.Delegate.Combine(this.rowChangingHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowChangingHandler = ((CachedColumnSet)(global::System.Delegate.Remove(this.rowChangingHandler, value)));
                }
            }
            
            /// <summary>
            /// Same locking pattern as MappingTableRowChanging, storing into rowChangedHandler;
            /// each of the four events keeps its own handler field.
            /// </summary>
            public event CachedColumnSet MappingTableRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowChangedHandler = ((CachedColumnSet)(global::System.Delegate.Combine(this.rowChangedHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowChangedHandler = ((CachedColumnSet)(global::System.Delegate.Remove(this.rowChangedHandler, value)));
                }
            }
            
            /// <summary>
            /// Removing a handler that was never added leaves rowDeletingHandler unchanged, since
            /// Delegate.Remove returns the source list when the value is not found in it.
            /// </summary>
            public event CachedColumnSet MappingTableRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowDeletingHandler = ((CachedColumnSet)(global::System.Delegate.Combine(this.rowDeletingHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowDeletingHandler = ((CachedColumnSet)(global::System.Delegate.Remove(this.rowDeletingHandler, value)));
                }
            }
            
            /// <summary>
            /// Delegate.Remove takes out only the last matching occurrence, so a handler added
            /// twice must be removed twice before it leaves the list.
            /// </summary>
            public event CachedColumnSet MappingTableRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowDeletedHandler = ((CachedColumnSet)(global::System.Delegate.Combine(this.rowDeletedHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowDeletedHandler = ((CachedColumnSet)(global::System.Delegate.Remove(this.rowDeletedHandler, value)));
                }
            }
            
            /// <summary>
            /// Adds a row the caller has already created and filled. Rows.Add throws
            /// ArgumentException if the row already belongs to this or another table, and a
            /// constraint violation such as a duplicate primary key throws before the row is added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddMappingTableRow(MappingTableRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Start_date and End_date are typed object, so DBNull.Value can be passed for them,
            /// whereas the other date parameters are plain DateTime values that cannot be null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public MappingTableRow AddMappingTableRow(string TableName, string PrimaryColumn, string Filter, string Direction, string Dial_code, string Description, string CSCD_country, string CSCD_region, string CSCD_type, string Currency_code, string Billing_increment, object Start_date, bool Start_date_changes_markers, System.DateTime Start_date_same, System.DateTime Start_date_increase, System.DateTime Start_date_decrease, System.DateTime Start_date_new, System.DateTime Start_date_close, object End_date, bool End_date_changes_markers, System.DateTime End_date_same, System.DateTime End_date_increase, System.DateTime End_date_decrease, System.DateTime End_date_new, string Change_type, string Same, string Increase, string Decrease, string New, string Close, bool IsPrices_in_columns, string In_rows_price, bool Price1_enable, string Price1_in_column, string Price1_in_row_marker, string Price1_day_and_time_in_column, bool Price2_enable, string Price2_in_column, string Price2_in_row_marker, string Price2_day_and_time_in_column, bool Price3_enable, string Price3_in_column, string Price3_in_row_marker, string Price3_day_and_time_in_column, bool Price4_enable, string Price4_in_column, string Price4_in_row_marker, string Price4_day_and_time_in_column, bool Price5_enable, string Price5_in_column, string Price5_in_row_marker, string Price5_day_and_time_in_column, string Price_in_rows_column, string Day_and_time_in_row, string DefaultTimeframes, string ResultTableName) {
                // NewRow creates a detached row with this table's schema and column defaults; it
                // is not in Rows until the Add below.
                MappingTableRow rowMappingTableRow = ((MappingTableRow)(this.NewRow()));
                // Entries must follow the table's column order exactly, since ItemArray assigns by
                // position. The leading null is for the first column, so TableName lands in the
                // second; a null entry leaves that column as NewRow set it, such as a default or
                // auto-increment value. Two swapped string arguments would go into the wrong
                // columns with no error.
                object[] columnValuesArray = new object[] {
                        null,
                        TableName,
                        PrimaryColumn,
                        Filter,
                        Direction,
                        Dial_code,
                        Description,
                        CSCD_country,
                        CSCD_region,
                        CSCD_type,
                        Currency_code,
                        Billing_increment,
                        Start_date,
                        Start_date_changes_markers,
                        Start_date_same,
                        Start_date_increase,
                        Start_date_decrease,
                        Start_date_new,
                        Start_date_close,
                        End_date,
                        End_date_changes_markers,
                        End_date_same,
                        End_date_increase,
                        End_date_decrease,
                        End_date_new,
                        Change_type,
                        Same,
                        Increase,
                        Decrease,
                        New,
                        Close,
                        IsPrices_in_columns,
                        In_rows_price,
                        Price1_enable,
                        Price1_in_column,
                        Price1_in_row_marker,
                        Price1_day_and_time_in_column,
                        Price2_enable,
                        Price2_in_column,
                        Price2_in_row_marker,
                        Price2_day_and_time_in_column,
                        Price3_enable,
                        Price3_in_column,
                        Price3_in_row_marker,
                        Price3_day_and_time_in_column,
                        Price4_enable,
                        Price4_in_column,
                        Price4_in_row_marker,
                        Price4_day_and_time_in_column,
                        Price5_enable,
                        Price5_in_column,
                        Price5_in_row_marker,
                        Price5_day_and_time_in_column,
                        Price_in_rows_column,
                        Day_and_time_in_row,
                        DefaultTimeframes,
                        ResultTableName};
                // Assigning ItemArray writes each non-null entry into its column and checks it
                // against the column's type; a value that cannot be converted throws and the row
                // is never added. An array longer than the column count throws ArgumentException.
                rowMappingTableRow.ItemArray = columnValuesArray;
                // Adding attaches the row, applies constraints such as a unique primary key and
                // raises the table's row change events; a key violation throws here rather than at
                // the ItemArray assignment.
                this.Rows.Add(rowMappingTableRow);
                // The returned row is the same object now in Rows, so later edits through it
                // change the table directly.
                return rowMappingTableRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public MappingTableRow FindById(int Id) {
                // Find takes key values in primary-key column order and gets exactly one here; if
                // the key has more than one column, Find throws ArgumentException. It returns null
                // when no row matches, and the cast keeps null, while a table with no primary key
                // makes Find throw MissingPrimaryKeyException.
                return ((MappingTableRow)(this.Rows.Find(new object[] {
                            Id})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override System.Data.DataTable Clone() {
                // DataTable.Clone copies the schema but no rows and builds the copy through
                // CreateInstance, which is why the cast to MappingTableDataTable succeeds.
                // InitVars is then called on the copy before it is returned.
                MappingTableDataTable cln = ((MappingTableDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                // Returns an empty MappingTableDataTable, the factory DataTable uses when it
                // builds copies such as in Clone; returning a plain DataTable here would make the
                // cast in Clone throw InvalidCastException.
                return new MappingTableDataTable();
            }
        }
    }
}

#pragma warning restore 1591
