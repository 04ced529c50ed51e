namespace RawDataManager {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class RawDataContainer : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class MappingTableRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Price5_enable {
                get {
                    try {
                        return ((bool)(this[this.mappingTable.Price5_enableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Price5_enable\' in table \'MappingTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.mappingTable.Price5_enableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Price5_in_column {
                get {
                    if (this.IsPrice5_in_columnNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.Price5_in_columnColumn]));
                }
                set {
                    this[this.mappingTable.Price5_in_columnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Price5_in_row_marker {
                get {
                    if (this.IsPrice5_in_row_markerNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.Price5_in_row_markerColumn]));
                }
                set {
                    this[this.mappingTable.Price5_in_row_markerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Price5_day_and_time_in_column {
                get {
                    if (this.IsPrice5_day_and_time_in_columnNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.Price5_day_and_time_in_columnColumn]));
                }
                set {
                    this[this.mappingTable.Price5_day_and_time_in_columnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Price_in_rows_column {
                get {
                    if (this.IsPrice_in_rows_columnNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.Price_in_rows_columnColumn]));
                }
                set {
                    this[this.mappingTable.Price_in_rows_columnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Day_and_time_in_row {
                get {
                    if (this.IsDay_and_time_in_rowNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.Day_and_time_in_rowColumn]));
                }
                set {
                    this[this.mappingTable.Day_and_time_in_rowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DefaultTimeframes {
                get {
                    if (this.IsDefaultTimeframesNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.DefaultTimeframesColumn]));
                }
                set {
                    this[this.mappingTable.DefaultTimeframesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ResultTableName {
                get {
                    if (this.IsResultTableNameNull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.mappingTable.ResultTableNameColumn]));
                }
                set {
                    this[this.mappingTable.ResultTableNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTableNameNull() {
                return this.IsNull(this.mappingTable.TableNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTableNameNull() {
                this[this.mappingTable.TableNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrimaryColumnNull() {
                return this.IsNull(this.mappingTable.PrimaryColumnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrimaryColumnNull() {
                this[this.mappingTable.PrimaryColumnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFilterNull() {
                return this.IsNull(this.mappingTable.FilterColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFilterNull() {
                this[this.mappingTable.FilterColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDirectionNull() {
                return this.IsNull(this.mappingTable.DirectionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDirectionNull() {
                this[this.mappingTable.DirectionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDial_codeNull() {
                return this.IsNull(this.mappingTable.Dial_codeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDial_codeNull() {
                this[this.mappingTable.Dial_codeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.mappingTable.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.mappingTable.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCSCD_countryNull() {
                return this.IsNull(this.mappingTable.CSCD_countryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCSCD_countryNull() {
                this[this.mappingTable.CSCD_countryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCSCD_regionNull() {
                return this.IsNull(this.mappingTable.CSCD_regionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCSCD_regionNull() {
                this[this.mappingTable.CSCD_regionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCSCD_typeNull() {
                return this.IsNull(this.mappingTable.CSCD_typeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCSCD_typeNull() {
                this[this.mappingTable.CSCD_typeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurrency_codeNull() {
                return this.IsNull(this.mappingTable.Currency_codeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurrency_codeNull() {
                this[this.mappingTable.Currency_codeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBilling_incrementNull() {
                return this.IsNull(this.mappingTable.Billing_incrementColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBilling_incrementNull() {
                this[this.mappingTable.Billing_incrementColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStart_dateNull() {
                return this.IsNull(this.mappingTable.Start_dateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStart_dateNull() {
                this[this.mappingTable.Start_dateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStart_date_changes_markersNull() {
                return this.IsNull(this.mappingTable.Start_date_changes_markersColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStart_date_changes_markersNull() {
                this[this.mappingTable.Start_date_changes_markersColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStart_date_sameNull() {
                return this.IsNull(this.mappingTable.Start_date_sameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStart_date_sameNull() {
                this[this.mappingTable.Start_date_sameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStart_date_increaseNull() {
                return this.IsNull(this.mappingTable.Start_date_increaseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStart_date_increaseNull() {
                this[this.mappingTable.Start_date_increaseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStart_date_decreaseNull() {
                return this.IsNull(this.mappingTable.Start_date_decreaseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStart_date_decreaseNull() {
                this[this.mappingTable.Start_date_decreaseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStart_date_newNull() {
                return this.IsNull(this.mappingTable.Start_date_newColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStart_date_newNull() {
                this[this.mappingTable.Start_date_newColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStart_date_closeNull() {
                return this.IsNull(this.mappingTable.Start_date_closeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStart_date_closeNull() {
                this[this.mappingTable.Start_date_closeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnd_dateNull() {
                return this.IsNull(this.mappingTable.End_dateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnd_dateNull() {
                this[this.mappingTable.End_dateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnd_date_changes_markersNull() {
                return this.IsNull(this.mappingTable.End_date_changes_markersColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnd_date_changes_markersNull() {
                this[this.mappingTable.End_date_changes_markersColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnd_date_sameNull() {
                return this.IsNull(this.mappingTable.End_date_sameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnd_date_sameNull() {
                this[this.mappingTable.End_date_sameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnd_date_increaseNull() {
                return this.IsNull(this.mappingTable.End_date_increaseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnd_date_increaseNull() {
                this[this.mappingTable.End_date_increaseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnd_date_decreaseNull() {
                return this.IsNull(this.mappingTable.End_date_decreaseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnd_date_decreaseNull() {
                this[this.mappingTable.End_date_decreaseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnd_date_newNull() {
                return this.IsNull(this.mappingTable.End_date_newColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnd_date_newNull() {
                this[this.mappingTable.End_date_newColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsChange_typeNull() {
                return this.IsNull(this.mappingTable.Change_typeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetChange_typeNull() {
                this[this.mappingTable.Change_typeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSameNull() {
                return this.IsNull(this.mappingTable.SameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSameNull() {
                this[this.mappingTable.SameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIncreaseNull() {
                return this.IsNull(this.mappingTable.IncreaseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIncreaseNull() {
                this[this.mappingTable.IncreaseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDecreaseNull() {
                return this.IsNull(this.mappingTable.DecreaseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDecreaseNull() {
                this[this.mappingTable.DecreaseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNewNull() {
                return this.IsNull(this.mappingTable.NewColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNewNull() {
                this[this.mappingTable.NewColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCloseNull() {
                return this.IsNull(this.mappingTable.CloseColumn);
            }
        }
    }
}

#pragma warning restore 1591
