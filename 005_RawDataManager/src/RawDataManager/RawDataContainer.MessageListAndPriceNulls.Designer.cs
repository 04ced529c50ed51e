namespace RawDataManager {
    public partial class RawDataContainer : global::System.Data.DataSet, IRawDataContainer {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class MessageListDataTable : global::System.Data.TypedTableBase<MessageListRow> {

            private global::System.Data.DataColumn columnid;

            private global::System.Data.DataColumn columnMessage;

            private global::System.Data.DataColumn columnCodDescr;

            private global::System.Data.DataColumn columnParentRow;

            private global::System.Data.DataColumn columnMessageType;

            private global::System.Data.DataColumn columnResultRow;

            private MessageListRowChangeHandler messageListRowChanging;

            private MessageListRowChangeHandler messageListRowChanged;

            private MessageListRowChangeHandler messageListRowDeleting;

            private MessageListRowChangeHandler messageListRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MessageListDataTable() {
                this.TableName = "MessageList";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MessageListDataTable(global::System.Data.DataTable table) {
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
            protected MessageListDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn idColumn {
                get {
                    return this.columnid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MessageColumn {
                get {
                    return this.columnMessage;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CodDescrColumn {
                get {
                    return this.columnCodDescr;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ParentRowColumn {
                get {
                    return this.columnParentRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MessageTypeColumn {
                get {
                    return this.columnMessageType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ResultRowColumn {
                get {
                    return this.columnResultRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MessageListRow this[int index] {
                get {
                    return ((MessageListRow)(this.Rows[index]));
                }
            }

            public event MessageListRowChangeHandler MessageListRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.messageListRowChanging = ((MessageListRowChangeHandler)(global::System.Delegate.Combine(this.messageListRowChanging, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.messageListRowChanging = ((MessageListRowChangeHandler)(global::System.Delegate.Remove(this.messageListRowChanging, value)));
                }
            }

            public event MessageListRowChangeHandler MessageListRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.messageListRowChanged = ((MessageListRowChangeHandler)(global::System.Delegate.Combine(this.messageListRowChanged, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.messageListRowChanged = ((MessageListRowChangeHandler)(global::System.Delegate.Remove(this.messageListRowChanged, value)));
                }
            }

            public event MessageListRowChangeHandler MessageListRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.messageListRowDeleting = ((MessageListRowChangeHandler)(global::System.Delegate.Combine(this.messageListRowDeleting, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.messageListRowDeleting = ((MessageListRowChangeHandler)(global::System.Delegate.Remove(this.messageListRowDeleting, value)));
                }
            }
        }

        public partial class MappingTableRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCloseNull() {
                this[this.mappingTable.CloseColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsPrices_in_columnsNull() {
                return this.IsNull(this.mappingTable.IsPrices_in_columnsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsPrices_in_columnsNull() {
                this[this.mappingTable.IsPrices_in_columnsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIn_rows_priceNull() {
                return this.IsNull(this.mappingTable.In_rows_priceColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIn_rows_priceNull() {
                this[this.mappingTable.In_rows_priceColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice1_enableNull() {
                return this.IsNull(this.mappingTable.Price1_enableColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice1_enableNull() {
                this[this.mappingTable.Price1_enableColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice1_in_columnNull() {
                return this.IsNull(this.mappingTable.Price1_in_columnColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice1_in_columnNull() {
                this[this.mappingTable.Price1_in_columnColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice1_in_row_markerNull() {
                return this.IsNull(this.mappingTable.Price1_in_row_markerColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice1_in_row_markerNull() {
                this[this.mappingTable.Price1_in_row_markerColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice1_day_and_time_in_columnNull() {
                return this.IsNull(this.mappingTable.Price1_day_and_time_in_columnColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice1_day_and_time_in_columnNull() {
                this[this.mappingTable.Price1_day_and_time_in_columnColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice2_enableNull() {
                return this.IsNull(this.mappingTable.Price2_enableColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice2_enableNull() {
                this[this.mappingTable.Price2_enableColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice2_in_columnNull() {
                return this.IsNull(this.mappingTable.Price2_in_columnColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice2_in_columnNull() {
                this[this.mappingTable.Price2_in_columnColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice2_in_row_markerNull() {
                return this.IsNull(this.mappingTable.Price2_in_row_markerColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice2_in_row_markerNull() {
                this[this.mappingTable.Price2_in_row_markerColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice2_day_and_time_in_columnNull() {
                return this.IsNull(this.mappingTable.Price2_day_and_time_in_columnColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice2_day_and_time_in_columnNull() {
                this[this.mappingTable.Price2_day_and_time_in_columnColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice3_enableNull() {
                return this.IsNull(this.mappingTable.Price3_enableColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice3_enableNull() {
                this[this.mappingTable.Price3_enableColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice3_in_columnNull() {
                return this.IsNull(this.mappingTable.Price3_in_columnColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice3_in_columnNull() {
                this[this.mappingTable.Price3_in_columnColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice3_in_row_markerNull() {
                return this.IsNull(this.mappingTable.Price3_in_row_markerColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice3_in_row_markerNull() {
                this[this.mappingTable.Price3_in_row_markerColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice3_day_and_time_in_columnNull() {
                return this.IsNull(this.mappingTable.Price3_day_and_time_in_columnColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice3_day_and_time_in_columnNull() {
                this[this.mappingTable.Price3_day_and_time_in_columnColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice4_enableNull() {
                return this.IsNull(this.mappingTable.Price4_enableColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice4_enableNull() {
                this[this.mappingTable.Price4_enableColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice4_in_columnNull() {
                return this.IsNull(this.mappingTable.Price4_in_columnColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice4_in_columnNull() {
                this[this.mappingTable.Price4_in_columnColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice4_in_row_markerNull() {
                return this.IsNull(this.mappingTable.Price4_in_row_markerColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice4_in_row_markerNull() {
                this[this.mappingTable.Price4_in_row_markerColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice4_day_and_time_in_columnNull() {
                return this.IsNull(this.mappingTable.Price4_day_and_time_in_columnColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice4_day_and_time_in_columnNull() {
                this[this.mappingTable.Price4_day_and_time_in_columnColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice5_enableNull() {
                return this.IsNull(this.mappingTable.Price5_enableColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice5_enableNull() {
                this[this.mappingTable.Price5_enableColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice5_in_columnNull() {
                return this.IsNull(this.mappingTable.Price5_in_columnColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice5_in_columnNull() {
                this[this.mappingTable.Price5_in_columnColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice5_in_row_markerNull() {
                return this.IsNull(this.mappingTable.Price5_in_row_markerColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice5_in_row_markerNull() {
                this[this.mappingTable.Price5_in_row_markerColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice5_day_and_time_in_columnNull() {
                return this.IsNull(this.mappingTable.Price5_day_and_time_in_columnColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice5_day_and_time_in_columnNull() {
                this[this.mappingTable.Price5_day_and_time_in_columnColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice_in_rows_columnNull() {
                return this.IsNull(this.mappingTable.Price_in_rows_columnColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice_in_rows_columnNull() {
                this[this.mappingTable.Price_in_rows_columnColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDay_and_time_in_rowNull() {
                return this.IsNull(this.mappingTable.Day_and_time_in_rowColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDay_and_time_in_rowNull() {
                this[this.mappingTable.Day_and_time_in_rowColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDefaultTimeframesNull() {
                return this.IsNull(this.mappingTable.DefaultTimeframesColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDefaultTimeframesNull() {
                this[this.mappingTable.DefaultTimeframesColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResultTableNameNull() {
                return this.IsNull(this.mappingTable.ResultTableNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetResultTableNameNull() {
                this[this.mappingTable.ResultTableNameColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
