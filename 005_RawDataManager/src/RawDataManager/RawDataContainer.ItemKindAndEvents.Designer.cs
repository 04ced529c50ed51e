namespace RawDataManager {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class RawDataContainer : global::System.Data.DataSet, IRawDataContainer {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RatesImportTableRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice2Null() {
                return this.IsNull(this.parentTable.Price2Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice2Null() {
                this[this.parentTable.Price2Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice3Null() {
                return this.IsNull(this.parentTable.Price3Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice3Null() {
                this[this.parentTable.Price3Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice4Null() {
                return this.IsNull(this.parentTable.Price4Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice4Null() {
                this[this.parentTable.Price4Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrice5Null() {
                return this.IsNull(this.parentTable.Price5Column);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrice5Null() {
                this[this.parentTable.Price5Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeframesNull() {
                return this.IsNull(this.parentTable.TimeframesColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeframesNull() {
                this[this.parentTable.TimeframesColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurrency_codeNull() {
                return this.IsNull(this.parentTable.Currency_codeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurrency_codeNull() {
                this[this.parentTable.Currency_codeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBilling_incrementNull() {
                return this.IsNull(this.parentTable.Billing_incrementColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBilling_incrementNull() {
                this[this.parentTable.Billing_incrementColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStart_dateNull() {
                return this.IsNull(this.parentTable.Start_dateColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStart_dateNull() {
                this[this.parentTable.Start_dateColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnd_dateNull() {
                return this.IsNull(this.parentTable.End_dateColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnd_dateNull() {
                this[this.parentTable.End_dateColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsChange_typeNull() {
                return this.IsNull(this.parentTable.Change_typeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetChange_typeNull() {
                this[this.parentTable.Change_typeColumn] = global::System.Convert.DBNull;
            }
        }


        #region Companions
        public enum ContainerItemKind
        {
            Folder,
            ContainerRootFolder,
            ContainerInputFolder,
            ContainerOutputFolder,
            ContainerSystemFolder,
            CSVDocument,
            SystemDocument

        }

        #endregion


        #region Events
        public delegate void CachedColumnSet(object p0, MappingRowChangeEventArgs p1);
        public delegate void MessageListRowChangeHandler(object p0, MessageListRowChangeEventArgs p1);
        public delegate void RatesImportRowChangeHandler(object p0, RatesImportTableRowChangeEventArgs p1);
        public delegate void MainTreeRowChangeEventHandler(object p0, MainTreeRowChangeEventArgs p1);
        #endregion




    }

}

#pragma warning restore 1591
