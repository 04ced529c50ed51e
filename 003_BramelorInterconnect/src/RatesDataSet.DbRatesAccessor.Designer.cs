using System;
using System.Collections.Generic;
using System.Data;

namespace Bramelor.Interconnect {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class RatesDataSet : global::System.Data.DataSet, IRatesDataSetParams, global::System.ComponentModel.INotifyPropertyChanged {
        public abstract class DbRatesAccessor : global::BLToolkit.DataAccess.DataAccessor {

            // current parent dataset

            private RatesDataSet _parentDataSet = null;

            private static Dictionary<string, DataTable> _dataTableList = new Dictionary<string, DataTable>();

            /// <summary>
            /// Get the reader for the specified table.
            /// </summary>
            public global::System.Data.IDataReader GetTableDataReader(string tableName) {
                global::System.Data.IDataReader result = null;

                if (tableName == "RATES") {
                    int[] gwgrIdArray = _parentDataSet._gWGR_ID_List.ToArray();
                    decimal[] gwgrIdArrayDecimal = new decimal[gwgrIdArray.Length];
                    for (int i = 0; i < gwgrIdArray.Length; i++) gwgrIdArrayDecimal[i] = Convert.ToDecimal(gwgrIdArray[i]);
                    result = GetRates(gwgrIdArrayDecimal, Convert.ToDecimal(_parentDataSet.Direction), _parentDataSet._startDate, new decimal?[] { -1 }, Convert.ToDecimal(_parentDataSet._rowLimit), Convert.ToDecimal(_parentDataSet._withHistory), 0);
                }
                else if (!String.IsNullOrEmpty(tableName)) {
                    string sqlCommand = String.Empty;
                    bool first = true;
                    for (int i = 0; i < _parentDataSet.Tables[tableName].Columns.Count; i++) {
                        string columnName = _parentDataSet.Tables[tableName].Columns[i].ColumnName;
                        if (columnName.Length > 3 && columnName.Substring(0, 3) == "EX_") continue;	// special fields skip
                        if (first) {
                            sqlCommand += "SELECT r." + columnName;
                            first = false;
                        }
                        else {
                            sqlCommand += ", r." + columnName;
                        }
                    }
                    sqlCommand += Environment.NewLine +
                                       "FROM " + shemaName + "." + tableName + " r ";

                    result = DbManager.SetCommand(sqlCommand).ExecuteReader();

                }
                return result;
            }


            public global::System.Data.IDataReader GetRatesUpdateDataReader() {

                int[] gwgrIdArray = _parentDataSet._gWGR_ID_List.ToArray();
                decimal[] gwgrIdArrayDecimal = new decimal[gwgrIdArray.Length];
                for (int i = 0; i < gwgrIdArray.Length; i++) gwgrIdArrayDecimal[i] = Convert.ToDecimal(gwgrIdArray[i]);
                return GetRates(gwgrIdArrayDecimal, Convert.ToDecimal(_parentDataSet.Direction), _parentDataSet._startDate, new decimal?[] { -1 }, Convert.ToDecimal(_parentDataSet._rowLimit), 1, 1);

            }

            public void SetParentRatesDataSet(RatesDataSet parentDataSet) {
                _parentDataSet = parentDataSet;
            }

            /// <summary>
            /// Sends the rows changed in the client to the database, each as a rate change that is
            /// then applied; the change's messages tell how it went. A deleted rate, and a rate
            /// moved to another code or start date, is first taken away as it was.
            /// </summary>
            public void UpdateRatesData(List<DataRow> rows, RatesDataSet dataSet) {
                foreach (DataRow row in rows) {
                    if (dataSet._breakApplyOperation) break;
                    if (row.RowState == DataRowState.Deleted || (row.RowState == DataRowState.Modified
                            && (!row["DIAL_CODE", DataRowVersion.Original].Equals(row["DIAL_CODE"]) || !row["START_DATE", DataRowVersion.Original].Equals(row["START_DATE"]))))
                        ApplyChange(InsertRowChange(row, DataRowVersion.Original, 1));
                    if (row.RowState != DataRowState.Deleted) {
                        decimal changeId = InsertRowChange(row, DataRowVersion.Current, 0);
                        ApplyChange(changeId);
                        row["CHANGE_ID"] = changeId;
                    }
                    dataSet._currentRowNotificationNumber++;
                }
            }

            /// <summary>
            /// The change giving the row's values (change mode 0), or taking its rate away (1).
            /// </summary>
            private decimal InsertRowChange(DataRow row, DataRowVersion version, decimal changeMode) {
                Func<string, object> value = column => row[column, version] is DBNull ? null : row[column, version];
                decimal changeId;
                InsertChange((decimal?)value("GWGR_ID") ?? 0, (decimal?)value("DIRECTION") ?? 0, (decimal?)value("DIAL_CODE") ?? 0,
                    (string)value("CURRENCY_CODE"), (decimal?)value("BILLING_INCREMENT"), (decimal?)value("CONNECTION_FEE"),
                    (decimal?)value("APPLICABLE_TAXES"), (decimal?)value("CHARGING_TYPE"), (DateTime?)value("START_DATE"), (DateTime?)value("END_DATE"),
                    (decimal?)value("PRICE1"), (decimal?)value("PRICE2"), (decimal?)value("PRICE3"), (decimal?)value("PRICE4"), (decimal?)value("PRICE5"),
                    (string)value("TIMEFRAMES"), (decimal?)value("PROPERTIES"), changeMode,
                    null, null, null, null, null, null, null, null, null, null,
                    (string)value("NOTES"), null, null, null, null, null, null, null, null, null, out changeId);
                return changeId;
            }

            [global::Bramelor.Data.SprocNameExtension("rates_changes_utils.insert_change")]
            public abstract void InsertChange(
                [global::Bramelor.Application.ParameterMappedAttribute("GWGR_ID")] decimal p_gwgr_id,
                [global::Bramelor.Application.ParameterMappedAttribute("DIRECTION")] decimal p_direction,
                [global::Bramelor.Application.ParameterMappedAttribute("DIAL_CODE")] decimal p_dial_code,
                [global::Bramelor.Application.ParameterMappedAttribute("CURRENCY_CODE")] string p_currency_code,
                [global::Bramelor.Application.ParameterMappedAttribute("BILLING_INCREMENT")] decimal? p_billing_increment,
                [global::Bramelor.Application.ParameterMappedAttribute("CONNECTION_FEE")] decimal? p_connection_fee,
                [global::Bramelor.Application.ParameterMappedAttribute("APPLICABLE_TAXES")] decimal? p_applicable_taxes,
                [global::Bramelor.Application.ParameterMappedAttribute("CHARGING_TYPE")] decimal? p_charging_type,
                [global::Bramelor.Application.ParameterMappedAttribute("START_DATE")] System.DateTime? p_start_date,
                [global::Bramelor.Application.ParameterMappedAttribute("END_DATE")] System.DateTime? p_end_date,
                [global::Bramelor.Application.ParameterMappedAttribute("PRICE1")] decimal? p_price1,
                [global::Bramelor.Application.ParameterMappedAttribute("PRICE2")] decimal? p_price2,
                [global::Bramelor.Application.ParameterMappedAttribute("PRICE3")] decimal? p_price3,
                [global::Bramelor.Application.ParameterMappedAttribute("PRICE4")] decimal? p_price4,
                [global::Bramelor.Application.ParameterMappedAttribute("PRICE5")] decimal? p_price5,
                [global::Bramelor.Application.ParameterMappedAttribute("TIMEFRAMES")] string p_timeframes,
                [global::Bramelor.Application.ParameterMappedAttribute("PROPERTIES")] decimal? p_properties,
                [global::Bramelor.Application.ParameterMappedAttribute("CHANGE_MODE")] decimal? p_change_mode,
                [global::Bramelor.Application.ParameterMappedAttribute("SOURCE_TIMEFRAMES")] string p_source_timeframes,
                [global::Bramelor.Application.ParameterMappedAttribute("SOURCE_CHANGE_TYPE")] string p_source_change_type,
                [global::Bramelor.Application.ParameterMappedAttribute("SOURCE_START_DATE")] System.DateTime? p_source_start_date,
                [global::Bramelor.Application.ParameterMappedAttribute("SOURCE_END_DATE")] System.DateTime? p_source_end_date,
                [global::Bramelor.Application.ParameterMappedAttribute("SOURCE_CS_DESCRIPTION")] string p_source_cs_description,
                [global::Bramelor.Application.ParameterMappedAttribute("SOURCE_CSCD_COUNTRY")] string p_source_cscd_country,
                [global::Bramelor.Application.ParameterMappedAttribute("SOURCE_CSCD_AREA")] string p_source_cscd_area,
                [global::Bramelor.Application.ParameterMappedAttribute("SOURCE_CSCD_TYPE")] string p_source_cscd_type,
                [global::Bramelor.Application.ParameterMappedAttribute("SOURCE_BILLING_INCREMENT")] string p_source_billing_increment,
                [global::Bramelor.Application.ParameterMappedAttribute("SOURCE_CURRENCY_CODE")] string p_source_currency_code,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX1")] string p_aux1,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX2")] string p_aux2,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX3")] string p_aux3,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX4")] string p_aux4,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX5")] string p_aux5,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX6")] string p_aux6,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX7")] string p_aux7,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX8")] string p_aux8,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX9")] string p_aux9,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX10")] string p_aux10,
                [global::Bramelor.Application.ParameterMappedAttribute("CHANGE_ID")] out decimal p_change_id
            );

            [global::Bramelor.Data.SprocNameExtension("rates_changes_utils.update_change")]
            public abstract void UpdateChange(
                [global::Bramelor.Application.ParameterMappedAttribute("CHANGE_ID")] decimal p_change_id,
                [global::Bramelor.Application.ParameterMappedAttribute("GWGR_ID")] decimal p_gwgr_id,
                [global::Bramelor.Application.ParameterMappedAttribute("DIRECTION")] decimal p_direction,
                [global::Bramelor.Application.ParameterMappedAttribute("DIAL_CODE")] decimal p_dial_code,
                [global::Bramelor.Application.ParameterMappedAttribute("CURRENCY_CODE")] string p_currency_code,
                [global::Bramelor.Application.ParameterMappedAttribute("BILLING_INCREMENT")] decimal? p_billing_increment,
                [global::Bramelor.Application.ParameterMappedAttribute("CONNECTION_FEE")] decimal? p_connection_fee,
                [global::Bramelor.Application.ParameterMappedAttribute("APPLICABLE_TAXES")] decimal? p_applicable_taxes,
                [global::Bramelor.Application.ParameterMappedAttribute("CHARGING_TYPE")] decimal? p_charging_type,
                [global::Bramelor.Application.ParameterMappedAttribute("START_DATE")] System.DateTime? p_start_date,
                [global::Bramelor.Application.ParameterMappedAttribute("END_DATE")] System.DateTime? p_end_date,
                [global::Bramelor.Application.ParameterMappedAttribute("PRICE1")] decimal? p_price1,
                [global::Bramelor.Application.ParameterMappedAttribute("PRICE2")] decimal? p_price2,
                [global::Bramelor.Application.ParameterMappedAttribute("PRICE3")] decimal? p_price3,
                [global::Bramelor.Application.ParameterMappedAttribute("PRICE4")] decimal? p_price4,
                [global::Bramelor.Application.ParameterMappedAttribute("PRICE5")] decimal? p_price5,
                [global::Bramelor.Application.ParameterMappedAttribute("TIMEFRAMES")] string p_timeframes,
                [global::Bramelor.Application.ParameterMappedAttribute("PROPERTIES")] decimal? p_properties,
                [global::Bramelor.Application.ParameterMappedAttribute("CHANGE_MODE")] decimal? p_change_mode,
                [global::Bramelor.Application.ParameterMappedAttribute("P_CODE_COUNTRY")] string p_code_country,
                [global::Bramelor.Application.ParameterMappedAttribute("P_CODE_AREA")] string p_code_area,
                [global::Bramelor.Application.ParameterMappedAttribute("P_CODE_TYPE")] string p_code_type,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX1")] string p_aux1,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX2")] string p_aux2,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX3")] string p_aux3,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX4")] string p_aux4,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX5")] string p_aux5,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX6")] string p_aux6,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX7")] string p_aux7,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX8")] string p_aux8,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX9")] string p_aux9,
                [global::Bramelor.Application.ParameterMappedAttribute("AUX10")] string p_aux10
            );

            [Bramelor.Data.SqlQueryExtension("SELECT r.COD_ID, r.COD_CODE, r.COD_COUNTRY, r.COD_REGION, r.COD_TYPE, r.UPDATED FROM SELNETEC.CODES r")]	// test method
            [BLToolkit.DataAccess.ScalarSource(BLToolkit.Data.ScalarSourceType.DataReader)]
            public abstract global::System.Data.IDataReader TestMethod();

            [Bramelor.Data.SqlQueryExtension("SELECT COUNT(*) FROM (SELECT DISTINCT RATE_ID FROM SELNETEC.RATES_REV_SESSION_LOG)")]
            public abstract int GetSessionLogCount();

            [Bramelor.Data.SqlQueryExtension("SELECT * FROM SELNETEC.RATES_REV_SESSION_LOG")]
            [BLToolkit.DataAccess.ScalarSource(BLToolkit.Data.ScalarSourceType.DataReader)]
            public abstract global::System.Data.IDataReader GetSessionLog();

            [global::Bramelor.Data.SprocNameExtension("rates_changes_utils.apply_change")]
            public abstract void ApplyChange(decimal p_change_id);

            [global::Bramelor.Data.SprocNameExtension("RATES_UTILS.GET_RATES")]
            [global::BLToolkit.DataAccess.ScalarSourceAttribute(global::BLToolkit.Data.ScalarSourceType.DataReader)]
            public abstract global::System.Data.IDataReader GetRates(
                decimal[] p_gwgr_id_list,
                decimal p_direction,
                global::System.DateTime? p_dcheck,
                decimal?[] p_dial_code_list,
                decimal? p_rownum_limit,
                decimal? p_show_history,
                decimal? p_changed_only);

            [global::Bramelor.Data.SprocNameExtension("rates_rev_utils.flush_session_log")]
            public abstract void FlushSessionLog();
        }

        public partial class RatesDataException : global::System.Data.DataException {

            public RatesDataException() {
            }

            public RatesDataException(string s)
                : base(s) {
            }
        }


        public delegate void RATESRowChangeEventHandler(object sender, RATESRowChangeEvent e);

        public delegate void RATES_CHANGESRowChangeEventHandler(object sender, RATES_CHANGESRowChangeEvent e);

        public delegate void RATES_CHANGES_MESSAGESRowChangeEventHandler(object sender, RATES_CHANGES_MESSAGESRowChangeEvent e);

        public delegate void CURRENCY_RATESRowChangeEventHandler(object sender, CURRENCY_RATESRowChangeEvent e);

        public delegate void CONTACTSRowChangeEventHandler(object sender, CONTACTSRowChangeEvent e);

        public delegate void GATEWAY_GROUPSRowChangeEventHandler(object sender, GATEWAY_GROUPSRowChangeEvent e);

        public delegate void OPERATORSRowChangeEventHandler(object sender, OPERATORSRowChangeEvent e);

        public delegate void RATES_TIMEFRAMESRowChangeEventHandler(object sender, RATES_TIMEFRAMESRowChangeEvent e);

        public delegate void ROUNDINGSRowChangeEventHandler(object sender, ROUNDINGSRowChangeEvent e);

        public delegate void CURRENCY_TYPESRowChangeEventHandler(object sender, CURRENCY_TYPESRowChangeEvent e);
    }

}

#pragma warning restore 1591
