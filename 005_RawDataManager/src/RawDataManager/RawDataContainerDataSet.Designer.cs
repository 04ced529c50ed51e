#pragma warning disable 1591

namespace RawDataManager {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class RawDataContainer : global::System.Data.DataSet, IRawDataContainer {
        
        public sealed partial class MainTreeRowChangeEventArgs : global::System.EventArgs {
            
            public MainTreeRow GetRow() {
                return this.row;
            }
            
            public global::System.Data.DataRowAction GetAction() {
                return this.action;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public sealed class RatesImportTableRowChangeEventArgs : global::System.EventArgs {
            
            private RatesImportTableRow row;
            
            private global::System.Data.DataRowAction action;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RatesImportTableRowChangeEventArgs(RatesImportTableRow row, global::System.Data.DataRowAction action) {
                this.row = row;
                this.action = action;
            }
            
            public RatesImportTableRow GetRow() {
                return this.row;
            }
            
            public global::System.Data.DataRowAction GetAction() {
                return this.action;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class MainTreeRow : global::System.Data.DataRow {
            
            private MainTreeDataTable table;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MainTreeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.table = ((MainTreeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Id {
                get {
                    return ((int)(this[this.table.GetIdColumn()]));
                }
                set {
                    this[this.table.GetIdColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentId {
                get {
                    try {
                        return ((int)(this[this.table.GetParentIdColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Не удалось получить значение, поскольку оно равно DBNull.", e);
                    }
                }
                set {
                    this[this.table.GetParentIdColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NodeType {
                get {
                    try {
                        return ((int)(this[this.table.GetSortOrderColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Не удалось получить значение, поскольку оно равно DBNull.", e);
                    }
                }
                set {
                    this[this.table.GetSortOrderColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.table.GetTitleColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Не удалось получить значение, поскольку оно равно DBNull.", e);
                    }
                }
                set {
                    this[this.table.GetTitleColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FullName {
                get {
                    try {
                        return ((string)(this[this.table.GetNoteColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Не удалось получить значение, поскольку оно равно DBNull.", e);
                    }
                }
                set {
                    this[this.table.GetNoteColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MainTreeRow MainTreeRowParent {
                get {
                    return ((MainTreeRow)(this.GetParentRow(this.Table.ParentRelations["FK_MainTree_MainTree"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_MainTree_MainTree"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentIdNull() {
                return this.IsNull(this.table.GetParentIdColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentIdNull() {
                this[this.table.GetParentIdColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNodeTypeNull() {
                return this.IsNull(this.table.GetSortOrderColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNodeTypeNull() {
                this[this.table.GetSortOrderColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.table.GetTitleColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.table.GetTitleColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFullNameNull() {
                return this.IsNull(this.table.GetNoteColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFullNameNull() {
                this[this.table.GetNoteColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MainTreeRow[] GetMainTreeRows() {
                if ((this.Table.ChildRelations["FK_MainTree_MainTree"] == null)) {
                    return new MainTreeRow[0];
                }
                else {
                    return ((MainTreeRow[])(this.GetChildRows(this.Table.ChildRelations["FK_MainTree_MainTree"])));
                }
            }
        }

        #region TableMappingTable

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        public partial class MappingTableDataTable : global::System.Data.TypedTableBase<MappingTableRow> {
            
            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnTableName;
            
            private global::System.Data.DataColumn columnPrimaryColumn;
            
            private global::System.Data.DataColumn columnFilter;
            
            private global::System.Data.DataColumn columnDirection;
            
            private global::System.Data.DataColumn columnDial_code;
            
            private global::System.Data.DataColumn columnDescription;
            
            private global::System.Data.DataColumn columnCSCD_country;
            
            private global::System.Data.DataColumn columnCSCD_region;
            
            private global::System.Data.DataColumn columnCSCD_type;
            
            private global::System.Data.DataColumn columnCurrency_code;
            
            private global::System.Data.DataColumn columnBilling_increment;
            
            private global::System.Data.DataColumn columnStart_date;
            
            private global::System.Data.DataColumn columnStart_date_changes_markers;
            
            private global::System.Data.DataColumn columnStart_date_same;
            
            private global::System.Data.DataColumn columnStart_date_increase;

            private global::System.Data.DataColumn columnStart_date_decrease;
            
            private global::System.Data.DataColumn columnStart_date_new;
            
            private global::System.Data.DataColumn columnStart_date_close;

            private global::System.Data.DataColumn columnEnd_date;
            
            private global::System.Data.DataColumn columnEnd_date_changes_markers;
            
            private global::System.Data.DataColumn columnEnd_date_same;
            
            private global::System.Data.DataColumn columnEnd_date_increase;

            private global::System.Data.DataColumn columnEnd_date_decrease;
            
            private global::System.Data.DataColumn columnEnd_date_new;

            private global::System.Data.DataColumn columnChange_type;
            
            private global::System.Data.DataColumn columnSame;
            
            private global::System.Data.DataColumn columnIncrease;
            
            private global::System.Data.DataColumn columnDecrease;
            
            private global::System.Data.DataColumn columnNew;
            
            private global::System.Data.DataColumn columnClose;

            private global::System.Data.DataColumn columnIsPrices_in_columns;
            
            private global::System.Data.DataColumn columnIn_rows_price;
            
            private global::System.Data.DataColumn columnPrice1_enable;

            private global::System.Data.DataColumn columnPrice1_in_column;
            
            private global::System.Data.DataColumn columnPrice1_in_row_marker;
            
            private global::System.Data.DataColumn columnPrice1_day_and_time_in_column;
            
            private global::System.Data.DataColumn columnPrice2_enable;
            
            private global::System.Data.DataColumn columnPrice2_in_column;

            private global::System.Data.DataColumn columnPrice2_in_row_marker;
            
            private global::System.Data.DataColumn columnPrice2_day_and_time_in_column;
            
            private global::System.Data.DataColumn columnPrice3_enable;
            
            private global::System.Data.DataColumn columnPrice3_in_column;

            private global::System.Data.DataColumn columnPrice3_in_row_marker;
            
            private global::System.Data.DataColumn columnPrice3_day_and_time_in_column;
            
            private global::System.Data.DataColumn columnPrice4_enable;
            
            private global::System.Data.DataColumn columnPrice4_in_column;

            private global::System.Data.DataColumn columnPrice4_in_row_marker;
            
            private global::System.Data.DataColumn columnPrice4_day_and_time_in_column;
            
            private global::System.Data.DataColumn columnPrice5_enable;
            
            private global::System.Data.DataColumn columnPrice5_in_column;

            private global::System.Data.DataColumn columnPrice5_in_row_marker;
            
            private global::System.Data.DataColumn columnPrice5_day_and_time_in_column;
            
            private global::System.Data.DataColumn columnPrice_in_rows_column;
            
            private global::System.Data.DataColumn columnDay_and_time_in_row;
            
            private global::System.Data.DataColumn columnDefaultTimeframes;
            
            private global::System.Data.DataColumn columnResultTableName;
            
            private CachedColumnSet rowChangingHandler;
            
            private CachedColumnSet rowChangedHandler;
            
            private CachedColumnSet rowDeletingHandler;
            
            private CachedColumnSet rowDeletedHandler;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MappingTableDataTable() {
                this.TableName = "MappingTable";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MappingTableDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected MappingTableDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TableNameColumn {
                get {
                    return this.columnTableName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PrimaryColumnColumn {
                get {
                    return this.columnPrimaryColumn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FilterColumn {
                get {
                    return this.columnFilter;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DirectionColumn {
                get {
                    return this.columnDirection;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Dial_codeColumn {
                get {
                    return this.columnDial_code;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DescriptionColumn {
                get {
                    return this.columnDescription;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CSCD_countryColumn {
                get {
                    return this.columnCSCD_country;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CSCD_regionColumn {
                get {
                    return this.columnCSCD_region;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CSCD_typeColumn {
                get {
                    return this.columnCSCD_type;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Currency_codeColumn {
                get {
                    return this.columnCurrency_code;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Billing_incrementColumn {
                get {
                    return this.columnBilling_increment;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Start_dateColumn {
                get {
                    return this.columnStart_date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Start_date_changes_markersColumn {
                get {
                    return this.columnStart_date_changes_markers;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Start_date_sameColumn {
                get {
                    return this.columnStart_date_same;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Start_date_increaseColumn {
                get {
                    return this.columnStart_date_increase;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Start_date_decreaseColumn {
                get {
                    return this.columnStart_date_decrease;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Start_date_newColumn {
                get {
                    return this.columnStart_date_new;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Start_date_closeColumn {
                get {
                    return this.columnStart_date_close;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn End_dateColumn {
                get {
                    return this.columnEnd_date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn End_date_changes_markersColumn {
                get {
                    return this.columnEnd_date_changes_markers;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn End_date_sameColumn {
                get {
                    return this.columnEnd_date_same;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn End_date_increaseColumn {
                get {
                    return this.columnEnd_date_increase;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn End_date_decreaseColumn {
                get {
                    return this.columnEnd_date_decrease;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn End_date_newColumn {
                get {
                    return this.columnEnd_date_new;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Change_typeColumn {
                get {
                    return this.columnChange_type;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SameColumn {
                get {
                    return this.columnSame;
                }
            }
        }
        #endregion TableMappingTable
    }
}

#pragma warning restore 1591
