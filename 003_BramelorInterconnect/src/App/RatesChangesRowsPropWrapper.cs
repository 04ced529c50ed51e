/*
 * Presents one or more rows of a rates-changes DataTable to a PropertyGrid as a single object, so
 * a whole selection can be viewed and edited at once. Rows enter through AddRow or AddRange,
 * usually between BeginLoadData and EndLoadData. EndLoadData, Refresh or Refresh1 then fill
 * per-field caches that the getters return, keeping a value where the rows agree under that
 * method's rules and null otherwise. The data setters other than DIAL_CODE write their value, or
 * DBNull for null, into the same column of every held row and then update their cache, so one grid
 * edit changes the whole selection. Time frames are edited through a WeekDaysTimeTable wrapper
 * whose ValueChanged event feeds back into TIMEFRAMES, while the history copy is read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bramelor.Interconnect.App;

namespace Bramelor.Interconnect.App
{
    /// <summary>
    /// Holds references to the caller's DataRow objects rather than copies, so each setter change
    /// lands directly in the rows the caller passed in. The numeric prefixes on the Category
    /// attributes make the grid's alphabetical category sort list the groups in order 1 to 5.
    /// </summary>
    public class RatesChangesRowsPropWrapper
    {

        /// <summary>
        /// The current selection. Index 0 is the reference row: both refresh methods compare every
        /// other row against it, and the DIAL_CODE setter acts only when it is the sole row. The
        /// list does not reject duplicates, so a row added twice is written twice and counted
        /// twice.
        /// </summary>
        List<RatesChangesDataSet.RATES_CHANGESRow> _editingRows = new List<RatesChangesDataSet.RATES_CHANGESRow>();

        /// <summary>
        /// After a refresh this holds the codes of the held rows joined with new lines, not a
        /// single code; with one row it is just that row's code as text.
        /// </summary>
        string _DIAL_CODE = null;
        /// <summary>
        /// Browsable(false) keeps this out of the grid, so the code can only be read or set from
        /// code.
        /// </summary>
        [System.ComponentModel.DisplayName("Code")]
        [System.ComponentModel.Description("Code")]
        [System.ComponentModel.Category("1. General")]
        [System.ComponentModel.Browsable(false)]
        public string DIAL_CODE
        {
            get { return _DIAL_CODE; }
            // Changes the code only for a single newly added row: with several rows, or with one
            // row whose RowState is anything but Added, the assignment is ignored and the getter
            // keeps returning the old text.
            set
            {
                if (_editingRows.Count == 1)
                    if (_editingRows[0].RowState == System.Data.DataRowState.Added)
                    {
                        decimal session;
                        // The text must parse as a decimal under the current culture; for example
                        // "4420" becomes 4420m and is stored, while "44a" fails and leaves both
                        // the row and the cache untouched.
                        if (Decimal.TryParse(value, out session))
                        {
                            // The row receives the parsed decimal while the cache keeps the typed
                            // text, so "044" is stored as 44 but still reads "044" until the next
                            // refresh rebuilds the cache from the row as "44".
                            _editingRows[0]["DIAL_CODE"] = session;
                            _DIAL_CODE = value;
                        }
                    }
            }
        }

        /// <summary>
        /// Has no setter; only Refresh and Refresh1 assign it, from the REF_DESCRIPTION column when
        /// the rows agree.
        /// </summary>
        String _REF_DESCRIPTION = null;
        [System.ComponentModel.Description("Description")]
        [System.ComponentModel.DisplayName("Description")]
        [System.ComponentModel.Category("1. General")]
        [System.ComponentModel.Browsable(false)]
        public String REF_DESCRIPTION
        {
            get { return _REF_DESCRIPTION; }
        }

        DateTime? _START_DATE = null;

        /// <summary>
        /// The converter and DateTimeEditor let the grid edit this nullable date with a picker. A
        /// null here after a refresh means the rows disagree or the first row has no start date.
        /// </summary>
        [System.ComponentModel.DisplayName("Start date")]
        [System.ComponentModel.Description("Start date")]
        [System.ComponentModel.Category("1. General")]
        [System.ComponentModel.TypeConverter(typeof(DateTimeTypeConverter))]
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public DateTime? START_DATE
        {
            get { return _START_DATE; }
            // Bulk-edit pattern shared by the editable properties below: each held row gets the
            // same value in the START_DATE column, then the cache is set, so the getter matches
            // the rows without another refresh. For example three rows with differing start dates
            // show null; choosing a date writes it into all three.
            set
            {
                // Returns without touching the rows when the new value equals the cache. Because
                // differing rows leave the cache null, assigning null to such a selection is a
                // no-op and the rows keep their separate dates.
                if (_START_DATE == value) return;
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    // Null is written as DBNull.Value, the form both refresh methods test for when
                    // deciding that a column is empty.
                    if (value == null)
                        _editingRows[i]["START_DATE"] = DBNull.Value;
                    else
                        _editingRows[i]["START_DATE"] = value;
                }
                // Set only after the loop; if a row assignment throws, the cache keeps its old
                // value while the rows before it already hold the new one.
                _START_DATE = value;
            }
        }

        DateTime? _END_DATE = null;
        [System.ComponentModel.DisplayName("End date")]
        [System.ComponentModel.Description("End date")]
        [System.ComponentModel.Category("1. General")]
        [System.ComponentModel.TypeConverter(typeof(DateTimeTypeConverter))]
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public DateTime? END_DATE
        {
            get { return _END_DATE; }
            // Same write-to-every-row pattern as START_DATE, targeting END_DATE; null clears the
            // column in each row.
            set
            {
                if (_END_DATE == value) return;
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["END_DATE"] = DBNull.Value;
                    else
                        _editingRows[i]["END_DATE"] = value;
                }
                _END_DATE = value;
            }
        }

        String _CURRENCY_CODE = null;
        /// <summary>
        /// The grid converts entered text through CurrencyCodeConverter before it reaches this
        /// setter; the same converter is on PREV_CURRENCY_CODE.
        /// </summary>
        [System.ComponentModel.DisplayName("Currency")]
        [System.ComponentModel.Description("Currency code")]
        [System.ComponentModel.Category("1. General")]
        [System.ComponentModel.TypeConverter(typeof(CurrencyCodeConverter))]
        public String CURRENCY_CODE
        {
            get { return _CURRENCY_CODE; }
            set
            {
                // With rows holding "EUR" and "USD" the grid shows null, and choosing "EUR" here
                // makes every held row "EUR".
                if (_CURRENCY_CODE == value) return;
                for (int i = 0; i < this._editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["CURRENCY_CODE"] = DBNull.Value;
                    else
                        _editingRows[i]["CURRENCY_CODE"] = value;
                }
                _CURRENCY_CODE = value;
            }
        }

        decimal? _BILLING_INCREMENT = null;
        /// <summary>
        /// BillingIncrementConverter handles grid conversion here and on PREV_BILLING_INCREMENT, so
        /// current and history increments go through the same converter.
        /// </summary>
        [System.ComponentModel.DisplayName("Billing increment")]
        [System.ComponentModel.Description("Billing increment")]
        [System.ComponentModel.Category("1. General")]
        [System.ComponentModel.TypeConverter(typeof(BillingIncrementConverter))]
        public decimal? BILLING_INCREMENT
        {
            get { return _BILLING_INCREMENT; }
            set
            {
                // Equality with the cache skips the write. After Refresh1 the cache is null
                // whenever a later row lacks an increment, so entering a number then fills the
                // empty rows as well.
                if (_BILLING_INCREMENT == value) return;
                for (int i = 0; i < this._editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["BILLING_INCREMENT"] = DBNull.Value;
                    else
                        _editingRows[i]["BILLING_INCREMENT"] = value;
                }
                _BILLING_INCREMENT = value;
            }
        }

        /// <summary>
        /// MultilineStringEditor lets the grid edit notes that span several lines.
        /// </summary>
        string _NOTES = null;
        [System.ComponentModel.Description("Notes")]
        [System.ComponentModel.DisplayName("Notes")]
        [System.ComponentModel.Category("1. General")]
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public String NOTES
        {
            get { return _NOTES; }
            set
            {
                // The text is copied whole into each row; one edit replaces every held row's own
                // notes.
                if (_NOTES == value) return;
                for (int i = 0; i < this._editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["NOTES"] = DBNull.Value;
                    else
                        _editingRows[i]["NOTES"] = value;
                }
                _NOTES = value;
            }
        }

        /// <summary>
        /// Has no setter; the refresh methods fill it from the CHANGE_TYPE column when the rows
        /// agree.
        /// </summary>
        String _CHANGE_TYPE = null;
        [System.ComponentModel.Description("Change type")]
        [System.ComponentModel.DisplayName("Change type")]
        [System.ComponentModel.Category("1. General")]
        public String CHANGE_TYPE
        {
            get { return _CHANGE_TYPE; }
        }

        decimal? _PRICE1 = null;
        /// <summary>
        /// Set by Refresh1 when PRICE1 differs between held rows, so callers can tell rows that
        /// disagree from a plain null. A null PRICE1 in the first row with more rows also sets it,
        /// since a null decimal? never equals DBNull.Value.
        /// </summary>
        bool _is_PRICE1_mult = false;
        [System.ComponentModel.Description("Price № 1")]
        [System.ComponentModel.DisplayName("Peak")]
        [System.ComponentModel.Category("2. Prices")]
        public decimal? PRICE1
        {
            get { return _PRICE1; }
            set
            {
                if (_PRICE1 == value) return;
                for (int i = 0; i < this._editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["PRICE1"] = DBNull.Value;
                    else
                        _editingRows[i]["PRICE1"] = value;
                }
                _PRICE1 = value;
                // After the write every row holds the same PRICE1, so the flag is cleared to
                // match.
                _is_PRICE1_mult = false;
            }
        }
        /// <summary>
        /// Hidden from the grid. Only Refresh1 computes it and only the PRICE1 setter clears it;
        /// none of the other prices keep such a flag beyond Refresh1.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Is_PRICE1_mult
        {
            get { return _is_PRICE1_mult; }
        }

        decimal? _PRICE2 = null;
        [System.ComponentModel.Description("Price № 2")]
        [System.ComponentModel.DisplayName("Off-Peak")]
        [System.ComponentModel.Category("2. Prices")]
        public decimal? PRICE2
        {
            get { return _PRICE2; }
            set
            {
                // Writes PRICE2 in every row; unlike PRICE1 there is no flag to reset, because
                // Refresh1 keeps its difference marker for this field in a local.
                if (_PRICE2 == value) return;
                for (int i = 0; i < this._editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["PRICE2"] = DBNull.Value;
                    else
                        _editingRows[i]["PRICE2"] = value;
                }
                _PRICE2 = value;
            }
        }

        decimal? _PRICE3 = null;
        /// <summary>
        /// PRICE3 to PRICE5 carry the grid labels Special 1 to Special 3 and follow the same
        /// write-to-all pattern as PRICE2.
        /// </summary>
        [System.ComponentModel.Description("Price № 3")]
        [System.ComponentModel.DisplayName("Special 1")]
        [System.ComponentModel.Category("2. Prices")]
        public decimal? PRICE3
        {
            get { return _PRICE3; }
            set
            {
                if (_PRICE3 == value) return;
                for (int i = 0; i < this._editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["PRICE3"] = DBNull.Value;
                    else
                        _editingRows[i]["PRICE3"] = value;
                }
                _PRICE3 = value;
            }
        }

        decimal? _PRICE4 = null;
        [System.ComponentModel.Description("Price № 4")]
        [System.ComponentModel.DisplayName("Special 2")]
        [System.ComponentModel.Category("2. Prices")]
        public decimal? PRICE4
        {
            get { return _PRICE4; }
            set
            {
                if (_PRICE4 == value) return;
                for (int i = 0; i < this._editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["PRICE4"] = DBNull.Value;
                    else
                        _editingRows[i]["PRICE4"] = value;
                }
                _PRICE4 = value;
            }
        }

        decimal? _PRICE5 = null;
        [System.ComponentModel.Description("Price № 5")]
        [System.ComponentModel.DisplayName("Special 3")]
        [System.ComponentModel.Category("2. Prices")]
        public decimal? PRICE5
        {
            get { return _PRICE5; }
            set
            {
                if (_PRICE5 == value) return;
                for (int i = 0; i < this._editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["PRICE5"] = DBNull.Value;
                    else
                        _editingRows[i]["PRICE5"] = value;
                }
                _PRICE5 = value;
            }
        }

        /// <summary>
        /// Grid-facing wrapper around _WDTT_TIMEFRAMES, created once in the constructor; the same
        /// instance is returned on every read.
        /// </summary>
        WeekDaysTimeTablePropertyGridWrapper _timeTable = null;
        [System.ComponentModel.DisplayName("Time frames")]
        [System.ComponentModel.Description("Time frames")]
        [System.ComponentModel.Category("2. Prices")]
        public WeekDaysTimeTablePropertyGridWrapper TimeTable
        {
            // Each read first loads the current TIMEFRAMES text into the wrapped table, so the
            // editor opens on the value held by the rows, or on a '0'-filled table when the rows
            // disagree or have none.
            get
            {
                // With no common TIMEFRAMES the table is loaded with 336 '0' characters (24*7*2).
                if (this._TIMEFRAMES == null)
                    _timeTable.RealWeekDaysTimeTable.WeekDaysTimeTableFullString = new string('0', 24*7*2);
                else
                    _timeTable.RealWeekDaysTimeTable.WeekDaysTimeTableFullString = this._TIMEFRAMES;
                return _timeTable;
            }
            // Assignments from the grid are ignored; edits reach the rows only through the
            // wrapper's ValueChanged event, which the constructor wires to
            // _timeTable_ValueChanged.
            set
            {
            }
        }
        /// <summary>
        /// Created in the constructor and handed to _timeTable; after that this class reaches it
        /// only through that wrapper.
        /// </summary>
        WeekDaysTimeTable _WDTT_TIMEFRAMES = null;

        /// <summary>
        /// Copies the edited table's full string into TIMEFRAMES, whose setter writes it into every
        /// held row; if the string is unchanged the setter returns early and no row is touched.
        /// </summary>
        void _timeTable_ValueChanged(object sender, EventArgs e)
        {
            this.TIMEFRAMES = _timeTable.RealWeekDaysTimeTable.WeekDaysTimeTableFullString;
        }

        /// <summary>
        /// Raw time-frame text, hidden from the grid, which shows it through TimeTable instead. The
        /// refresh methods set it only when the rows share a value.
        /// </summary>
        String _TIMEFRAMES = null;
        [System.ComponentModel.Category("2. Prices")]
        [System.ComponentModel.Browsable(false)]
        public String TIMEFRAMES
        {
            get { return _TIMEFRAMES; }
            set
            {
                // Reached both from the time-table editor and from code; writing the same text
                // again is skipped.
                if (_TIMEFRAMES == value) return;
                for (int i = 0; i < this._editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["TIMEFRAMES"] = DBNull.Value;
                    else
                        _editingRows[i]["TIMEFRAMES"] = value;
                }
                _TIMEFRAMES = value;
            }
        }

        /// <summary>
        /// Read-only values from the SOURCE_* columns, grouped under "3. From file"; only the
        /// refresh methods assign them.
        /// </summary>
        String _SOURCE_CHANGE_TYPE = null;
        [System.ComponentModel.DisplayName("Change type  (File)")]
        [System.ComponentModel.Description("Change type from File")]
        [System.ComponentModel.Category("3. From file")]
        public String SOURCE_CHANGE_TYPE
        {
            get { return _SOURCE_CHANGE_TYPE; }
        }
        String _SOURCE_CURRENCY_CODE = null;
        [System.ComponentModel.DisplayName("Currency (File)")]
        [System.ComponentModel.Description("Currency from File")]
        [System.ComponentModel.Category("3. From file")]
        public String SOURCE_CURRENCY_CODE
        {
            get { return _SOURCE_CURRENCY_CODE; }
        }
        String _SOURCE_BILLING_INCREMENT = null;
        [System.ComponentModel.DisplayName("Billing inc (File)")]
        [System.ComponentModel.Description("Billing increment from File")]
        [System.ComponentModel.Category("3. From file")]
        public String SOURCE_BILLING_INCREMENT
        {
            get { return _SOURCE_BILLING_INCREMENT; }
        }
        /// <summary>
        /// SOURCE_CSCD_COUNTRY and SOURCE_CSCD_TYPE are assigned only in Refresh1; Refresh does not
        /// compute them.
        /// </summary>
        String _SOURCE_CSCD_COUNTRY = null;
        [System.ComponentModel.DisplayName("Country (File)")]
        [System.ComponentModel.Description("Country from File")]
        [System.ComponentModel.Category("3. From file")]
        public String SOURCE_CSCD_COUNTRY
        {
            get { return _SOURCE_CSCD_COUNTRY; }
        }
        String _SOURCE_CSCD_AREA = null;
        [System.ComponentModel.DisplayName("Area (File)")]
        [System.ComponentModel.Description("Area from File")]
        [System.ComponentModel.Category("3. From file")]
        public String SOURCE_CSCD_AREA
        {
            get { return _SOURCE_CSCD_AREA; }
        }
        String _SOURCE_CSCD_TYPE = null;
        [System.ComponentModel.DisplayName("Type (File)")]
        [System.ComponentModel.Description("Type from File")]
        [System.ComponentModel.Category("3. From file")]
        public String SOURCE_CSCD_TYPE
        {
            get { return _SOURCE_CSCD_TYPE; }
        }

        /// <summary>
        /// History group: read-only values from the PREV_* columns. The code is read through
        /// ToString rather than a cast, so the column need not hold text.
        /// </summary>
        String _PREV_DIAL_CODE = null;
        [System.ComponentModel.DisplayName("Code (DB)")]
        [System.ComponentModel.Description("Code (DB)")]
        [System.ComponentModel.Category("4. History")]
        public String PREV_DIAL_CODE
        {
            get { return _PREV_DIAL_CODE; }
        }

        String _PREV_CS_DESCRIPTION = null;
        [System.ComponentModel.DisplayName("CSCD (DB)")]
        [System.ComponentModel.Description("CSCD (DB)")]
        [System.ComponentModel.Category("4. History")]
        public String PREV_CS_DESCRIPTION
        {
            get { return _PREV_CS_DESCRIPTION; }
        }

        /// <summary>
        /// PREV_PRICE1 to PREV_PRICE5 show the five price columns from the history side and have no
        /// setters.
        /// </summary>
        decimal? _PREV_PRICE1 = null;
        [System.ComponentModel.DisplayName("Price P (DB)")]
        [System.ComponentModel.Description("Price P (DB)")]
        [System.ComponentModel.Category("4. History")]
        public decimal? PREV_PRICE1
        {
            get { return _PREV_PRICE1; }
        }

        decimal? _PREV_PRICE2 = null;
        [System.ComponentModel.DisplayName("Price OP (DB)")]
        [System.ComponentModel.Description("Price OP (DB)")]
        [System.ComponentModel.Category("4. History")]
        public decimal? PREV_PRICE2
        {
            get { return _PREV_PRICE2; }
        }

        decimal? _PREV_PRICE3 = null;
        [System.ComponentModel.DisplayName("Price S1 (DB)")]
        [System.ComponentModel.Description("Price S1 (DB)")]
        [System.ComponentModel.Category("4. History")]
        public decimal? PREV_PRICE3
        {
            get { return _PREV_PRICE3; }
        }

        decimal? _PREV_PRICE4 = null;
        [System.ComponentModel.DisplayName("Price S2 (DB)")]
        [System.ComponentModel.Description("Price S2 (DB)")]
        [System.ComponentModel.Category("4. History")]
        public decimal? PREV_PRICE4
        {
            get { return _PREV_PRICE4; }
        }

        decimal? _PREV_PRICE5 = null;
        [System.ComponentModel.DisplayName("Price S3 (DB)")]
        [System.ComponentModel.Description("Price S3 (DB)")]
        [System.ComponentModel.Category("4. History")]
        public decimal? PREV_PRICE5
        {
            get { return _PREV_PRICE5; }
        }

        /// <summary>
        /// Hidden raw history time-frame text, shown through Prev_TimeTable.
        /// </summary>
        String _PREV_TIMEFRAMES = null;
        [System.ComponentModel.Category("4. History")]
        [System.ComponentModel.Browsable(false)]
        public String PREV_TIMEFRAMES
        {
            get { return _PREV_TIMEFRAMES; }
        }
        /// <summary>
        /// Table behind _prevTimeTable; like _WDTT_TIMEFRAMES it is only reached through its
        /// wrapper after construction.
        /// </summary>
        WeekDaysTimeTable _PREV_WDTT_TIMEFRAMES = null;
        /// <summary>
        /// ReadOnly is set on this wrapper and no ValueChanged handler is attached, so nothing done
        /// to it in the grid reaches the rows.
        /// </summary>
        WeekDaysTimeTablePropertyGridWrapper _prevTimeTable = null;
        [System.ComponentModel.DisplayName("Time frames (DB)")]
        [System.ComponentModel.Description("Time frames (DB)")]
        [System.ComponentModel.Category("4. History")]
        public WeekDaysTimeTablePropertyGridWrapper Prev_TimeTable
        {
            // Reloads the wrapped table from _PREV_TIMEFRAMES on each read, falling back to 336
            // '0' characters when the rows have no common history value.
            get
            {
                if (this._PREV_TIMEFRAMES == null)
                    _prevTimeTable.RealWeekDaysTimeTable.WeekDaysTimeTableFullString = new string('0', 24 * 7 * 2);
                else
                    _prevTimeTable.RealWeekDaysTimeTable.WeekDaysTimeTableFullString = this._PREV_TIMEFRAMES;
                return _prevTimeTable;
            }
            // Ignored, as with the TimeTable setter.
            set
            {
            }
        }

        /// <summary>
        /// PREV_START_DATE and the history getters after it reuse the converters and editors of
        /// their current counterparts, but with no setter the grid shows them read-only.
        /// </summary>
        DateTime? _PREV_START_DATE = null;
        [System.ComponentModel.DisplayName("Start date (DB)")]
        [System.ComponentModel.Description("Start date (DB)")]
        [System.ComponentModel.Category("4. History")]
        [System.ComponentModel.TypeConverter(typeof(DateTimeTypeConverter))]
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public DateTime? PREV_START_DATE
        {
            get { return _PREV_START_DATE; }
        }

        DateTime? _PREV_END_DATE = null;
        [System.ComponentModel.DisplayName("End date (DB)")]
        [System.ComponentModel.Description("End date (DB)")]
        [System.ComponentModel.Category("4. History")]
        [System.ComponentModel.TypeConverter(typeof(DateTimeTypeConverter))]
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public DateTime? PREV_END_DATE
        {
            get { return _PREV_END_DATE; }
        }

        String _PREV_CURRENCY_CODE = null;
        [System.ComponentModel.DisplayName("Currency (DB)")]
        [System.ComponentModel.Description("Currency (DB)")]
        [System.ComponentModel.Category("4. History")]
        [System.ComponentModel.TypeConverter(typeof(CurrencyCodeConverter))]
        public String PREV_CURRENCY_CODE
        {
            get { return _PREV_CURRENCY_CODE; }
        }

        decimal? _PREV_BILLING_INCREMENT = null;
        [System.ComponentModel.DisplayName("Billing inc (DB)")]
        [System.ComponentModel.Description("Billing inc (DB)")]
        [System.ComponentModel.Category("4. History")]
        [System.ComponentModel.TypeConverter(typeof(BillingIncrementConverter))]
        public decimal? PREV_BILLING_INCREMENT
        {
            get { return _PREV_BILLING_INCREMENT; }
        }

        String _PREV_NOTES = null;
        [System.ComponentModel.DisplayName("Notes (DB)")]
        [System.ComponentModel.Description("Notes (DB)")]
        [System.ComponentModel.Category("4. History")]
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public String PREV_NOTES
        {
            get { return _PREV_NOTES; }
        }

        /// <summary>
        /// Labels are shifted: AUX2 shows as "Aux #1", AUX3 as "Aux #2" and AUX4 as "Aux #3".
        /// </summary>
        string _AUX2 = null;
        [System.ComponentModel.DisplayName("Aux #1 (File)")]
        [System.ComponentModel.Description("Aux #1 (File)")]
        [System.ComponentModel.Category("5. Additional")]
        public String AUX2
        {
            get { return _AUX2; }
            // Unlike the other "(File)" properties these are editable, writing into every held row
            // like the prices.
            set
            {
                if (_AUX2 == value) return;
                for (int i = 0; i < this._editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["AUX2"] = DBNull.Value;
                    else
                        _editingRows[i]["AUX2"] = value;
                }
                _AUX2 = value;
            }
        }

        string _AUX3 = null;
        [System.ComponentModel.DisplayName("Aux #2 (File)")]
        [System.ComponentModel.Description("Aux #2 (File)")]
        [System.ComponentModel.Category("5. Additional")]
        public String AUX3
        {
            get { return _AUX3; }
            set
            {
                if (_AUX3 == value) return;
                for (int i = 0; i < this._editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["AUX3"] = DBNull.Value;
                    else
                        _editingRows[i]["AUX3"] = value;
                }
                _AUX3 = value;
            }
        }

        string _AUX4 = null;
        [System.ComponentModel.DisplayName("Aux #3 (File)")]
        [System.ComponentModel.Description("Aux #3 (File)")]
        [System.ComponentModel.Category("5. Additional")]
        public String AUX4
        {
            get { return _AUX4; }
            set
            {
                if (_AUX4 == value) return;
                for (int i = 0; i < this._editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["AUX4"] = DBNull.Value;
                    else
                        _editingRows[i]["AUX4"] = value;
                }
                _AUX4 = value;
            }
        }

        /// <summary>
        /// Builds both time-table editors before any rows arrive, so TimeTable and Prev_TimeTable
        /// can be read even while the list is empty.
        /// </summary>
        public RatesChangesRowsPropWrapper()
        {

            // Each table gets WeekDaysTimeTable.RecommendCulture before it is wrapped.
            _WDTT_TIMEFRAMES = new WeekDaysTimeTable();
            _WDTT_TIMEFRAMES.CurrentCulture = WeekDaysTimeTable.RecommendCulture;
            _timeTable = new WeekDaysTimeTablePropertyGridWrapper(_WDTT_TIMEFRAMES);
            // Only the current table is subscribed; this is the route by which grid edits to time
            // frames reach TIMEFRAMES and the rows.
            _timeTable.ValueChanged += new EventHandler(_timeTable_ValueChanged);

            _PREV_WDTT_TIMEFRAMES = new WeekDaysTimeTable();
            _PREV_WDTT_TIMEFRAMES.CurrentCulture = WeekDaysTimeTable.RecommendCulture;
            _prevTimeTable = new WeekDaysTimeTablePropertyGridWrapper(_PREV_WDTT_TIMEFRAMES);
            // Marks the history editor read-only so the grid does not offer edits on it.
            _prevTimeTable.ReadOnly = true;
        }

        /// <summary>
        /// Returns a new list, so adding or removing entries in it leaves the selection alone; the
        /// rows themselves are shared.
        /// </summary>
        public List<RatesChangesDataSet.RATES_CHANGESRow> GetCurrentItems()
        {
            return new List<RatesChangesDataSet.RATES_CHANGESRow>(_editingRows);
        }

        /// <summary>
        /// Does not refresh; call Refresh, Refresh1 or EndLoadData afterwards or the getters keep
        /// showing the previous selection.
        /// </summary>
        public void AddRow(RatesChangesDataSet.RATES_CHANGESRow addRow)
        {
            _editingRows.Add(addRow);
        }

        /// <summary>
        /// Appends the rows in order; when the list was empty, the first of them becomes the
        /// reference row. Like AddRow it does not refresh.
        /// </summary>
        public void AddRange(IEnumerable<RatesChangesDataSet.RATES_CHANGESRow> addRows)
        {
            _editingRows.AddRange(addRows);
        }

        /// <summary>
        /// Removes the first matching entry only, so a duplicate stays; returns false when none is
        /// found. The caches stay as they were until a refresh.
        /// </summary>
        public bool Remove(RatesChangesDataSet.RATES_CHANGESRow removeRow)
        {
            return _editingRows.Remove(removeRow);
        }

        /// <summary>
        /// Empties the selection and resets the caches. Refresh runs once inside EndLoadData and
        /// again at the end; with the list empty each pass clears the caches it covers and returns.
        /// </summary>
        public void Clear()
        {
            // Suspends Refresh while the list is emptied.
            BeginLoadData();

            _editingRows.Clear();
            
            EndLoadData();

            Refresh();
        }

        /// <summary>
        /// While true, Refresh and Refresh1 return at once, so a batch of AddRow calls costs one
        /// recompute at EndLoadData.
        /// </summary>
        bool _loadingData = false;
        /// <summary>
        /// Not counted: several BeginLoadData calls are all ended by a single EndLoadData.
        /// </summary>
        public void BeginLoadData()
        {
            if (!_loadingData)
                _loadingData = true;
        }
        /// <summary>
        /// Clears the flag and recomputes with Refresh; callers that want the Refresh1 rules must
        /// call it themselves afterwards.
        /// </summary>
        public void EndLoadData()
        {
            _loadingData = false;
            Refresh();
        }

        /// <summary>
        /// Stored for callers; Browsable(false) on ParentGrid keeps it out of the property list.
        /// </summary>
        System.Windows.Forms.PropertyGrid _parentGrid = null;

        [System.ComponentModel.Browsable(false)]
        public System.Windows.Forms.PropertyGrid ParentGrid
        {
            get { return _parentGrid; }
            set { _parentGrid = value; }
        }

        /// <summary>
        /// Recomputes the caches from the rows. For each field a value is shown only if every row,
        /// row 0 included, Equals row 0 in that column and row 0 is not DBNull; otherwise the cache
        /// stays null. Each test scans the whole list, so a refresh makes one pass per field.
        /// </summary>
        public void Refresh()
        {
            //refresh variables
            if (_loadingData) return;
            // Resets before reading so fields with no common value end as null, and DIAL_CODE as
            // empty text, instead of keeping old values.
            _DIAL_CODE = string.Empty;
            _START_DATE = null;
            _END_DATE = null;
            _PRICE1 = null;
            _PRICE2 = null;
            _PRICE3 = null;
            _PRICE4 = null;
            _PRICE5 = null;
            _CURRENCY_CODE = null;
            _BILLING_INCREMENT = null;
            _NOTES = null;
            _CHANGE_TYPE = null;
            _SOURCE_CHANGE_TYPE = null;
            _SOURCE_CSCD_AREA = null;
            _SOURCE_CURRENCY_CODE = null;
            _SOURCE_BILLING_INCREMENT = null;
            _PREV_DIAL_CODE = null;
            _PREV_CS_DESCRIPTION = null;
            _PREV_PRICE1 = null;
            _PREV_PRICE2 = null;
            _PREV_PRICE3 = null;
            _PREV_PRICE4 = null;
            _PREV_PRICE5 = null;
            _PREV_START_DATE = null;
            _PREV_END_DATE = null;
            _PREV_CURRENCY_CODE = null;
            _PREV_BILLING_INCREMENT = null;
            _PREV_NOTES = null;
            _AUX2 = null;
            _AUX3 = null;
            _AUX4 = null;
            _TIMEFRAMES = null;
            _PREV_TIMEFRAMES = null;
            _REF_DESCRIPTION = null;
            //begin work
            if (_editingRows.Count == 0) return;

                // Joins codes with Environment.NewLine, starting from row 0 and skipping DBNull
                // rows; for codes 44, DBNull, 331 the text is "44", a new line, "331". If row 0 is
                // DBNull the text begins with a new line.
                _DIAL_CODE = (_editingRows[0]["DIAL_CODE"] != System.DBNull.Value) ? _editingRows[0]["DIAL_CODE"].ToString() : string.Empty;
                for (int i = 1; i < _editingRows.Count; i++)
                {
                    // Stops after index 50, so at most 51 codes are listed: with 100 rows, rows 51
                    // to 99 are left out of the text.
                    if(i > 50) break;
                    if (_editingRows[i]["DIAL_CODE"] != System.DBNull.Value)
                    _DIAL_CODE += System.Environment.NewLine + (_editingRows[i]["DIAL_CODE"].ToString());
                }

                 // Equals on the boxed values compares by value and treats two DBNull entries as
                 // equal; for start dates d, d, d the cache is d, while d, d, e or all DBNull
                 // leave it null.
                 if ((from p in _editingRows
                     where p["START_DATE"].Equals(_editingRows[0]["START_DATE"])
                     select p).Count() == _editingRows.Count && (_editingRows[0]["START_DATE"] != System.DBNull.Value))
                     _START_DATE = (DateTime?)_editingRows[0]["START_DATE"];

                 if ((from p in _editingRows
                      where p["END_DATE"].Equals(_editingRows[0]["END_DATE"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["END_DATE"] != System.DBNull.Value))
                     _END_DATE = (DateTime?)_editingRows[0]["END_DATE"];

                 // Boxed decimals compare by value, so 0.05 and 0.050 count as equal and the cache
                 // takes row 0's value; prices 0.05, 0.05, 0.06 leave it null. The cast requires
                 // the column to hold decimal.
                 if ((from p in _editingRows
                      where p["PRICE1"].Equals(_editingRows[0]["PRICE1"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PRICE1"] != System.DBNull.Value))
                     _PRICE1 = (decimal?)_editingRows[0]["PRICE1"];

                 if ((from p in _editingRows
                      where p["PRICE2"].Equals(_editingRows[0]["PRICE2"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PRICE2"] != System.DBNull.Value))
                     _PRICE2 = (decimal?)_editingRows[0]["PRICE2"];


                 if ((from p in _editingRows
                      where p["PRICE3"].Equals(_editingRows[0]["PRICE3"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PRICE3"] != System.DBNull.Value))
                     _PRICE3 = (decimal?)_editingRows[0]["PRICE3"];


                 if ((from p in _editingRows
                      where p["PRICE4"].Equals(_editingRows[0]["PRICE4"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PRICE4"] != System.DBNull.Value))
                     _PRICE4 = (decimal?)_editingRows[0]["PRICE4"];

                 if ((from p in _editingRows
                      where p["PRICE5"].Equals(_editingRows[0]["PRICE5"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PRICE5"] != System.DBNull.Value))
                     _PRICE5 = (decimal?)_editingRows[0]["PRICE5"];

                 // Strings compare with ordinal, case-sensitive Equals, so "EUR" and "eur" differ;
                 // a DBNull in any row against a string in row 0 also keeps the cache null.
                 if ((from p in _editingRows
                      where p["CURRENCY_CODE"].Equals(_editingRows[0]["CURRENCY_CODE"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["CURRENCY_CODE"] != System.DBNull.Value))
                     _CURRENCY_CODE = (String)_editingRows[0]["CURRENCY_CODE"];

                 if ((from p in _editingRows
                      where p["BILLING_INCREMENT"].Equals(_editingRows[0]["BILLING_INCREMENT"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["BILLING_INCREMENT"] != System.DBNull.Value))
                     _BILLING_INCREMENT = (decimal?)_editingRows[0]["BILLING_INCREMENT"];

                 if ((from p in _editingRows
                      where p["NOTES"].Equals(_editingRows[0]["NOTES"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["NOTES"] != System.DBNull.Value))
                     _NOTES = (String)_editingRows[0]["NOTES"];

                 if ((from p in _editingRows
                      where p["CHANGE_TYPE"].Equals(_editingRows[0]["CHANGE_TYPE"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["CHANGE_TYPE"] != System.DBNull.Value))
                     _CHANGE_TYPE = (String)_editingRows[0]["CHANGE_TYPE"];

                 if ((from p in _editingRows
                      where p["SOURCE_CHANGE_TYPE"].Equals(_editingRows[0]["SOURCE_CHANGE_TYPE"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["SOURCE_CHANGE_TYPE"] != System.DBNull.Value))
                     _SOURCE_CHANGE_TYPE = (String)_editingRows[0]["SOURCE_CHANGE_TYPE"];

                 if ((from p in _editingRows
                      where p["SOURCE_CSCD_AREA"].Equals(_editingRows[0]["SOURCE_CSCD_AREA"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["SOURCE_CSCD_AREA"] != System.DBNull.Value))
                     _SOURCE_CSCD_AREA = (String)_editingRows[0]["SOURCE_CSCD_AREA"];

                 if ((from p in _editingRows
                      where p["SOURCE_CURRENCY_CODE"].Equals(_editingRows[0]["SOURCE_CURRENCY_CODE"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["SOURCE_CURRENCY_CODE"] != System.DBNull.Value))
                     _SOURCE_CURRENCY_CODE = (String)_editingRows[0]["SOURCE_CURRENCY_CODE"];

                 if ((from p in _editingRows
                      where p["SOURCE_BILLING_INCREMENT"].Equals(_editingRows[0]["SOURCE_BILLING_INCREMENT"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["SOURCE_BILLING_INCREMENT"] != System.DBNull.Value))
                     _SOURCE_BILLING_INCREMENT = (String)_editingRows[0]["SOURCE_BILLING_INCREMENT"];

                 // Read through ToString, matching the rule that this column need not hold text.
                 if ((from p in _editingRows
                      where p["PREV_DIAL_CODE"].Equals(_editingRows[0]["PREV_DIAL_CODE"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PREV_DIAL_CODE"] != System.DBNull.Value))
                     _PREV_DIAL_CODE = _editingRows[0]["PREV_DIAL_CODE"].ToString();

                 if ((from p in _editingRows
                      where p["PREV_CS_DESCRIPTION"].Equals(_editingRows[0]["PREV_CS_DESCRIPTION"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PREV_CS_DESCRIPTION"] != System.DBNull.Value))
                     _PREV_CS_DESCRIPTION = (string)_editingRows[0]["PREV_CS_DESCRIPTION"];

                 if ((from p in _editingRows
                      where p["PREV_PRICE1"].Equals(_editingRows[0]["PREV_PRICE1"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PREV_PRICE1"] != System.DBNull.Value))
                     _PREV_PRICE1 = (decimal?)_editingRows[0]["PREV_PRICE1"];

                 if ((from p in _editingRows
                      where p["PREV_PRICE2"].Equals(_editingRows[0]["PREV_PRICE2"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PREV_PRICE2"] != System.DBNull.Value))
                     _PREV_PRICE2 = (decimal?)_editingRows[0]["PREV_PRICE2"];

                 if ((from p in _editingRows
                      where p["PREV_PRICE3"].Equals(_editingRows[0]["PREV_PRICE3"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PREV_PRICE3"] != System.DBNull.Value))
                     _PREV_PRICE3 = (decimal?)_editingRows[0]["PREV_PRICE3"];

                 if ((from p in _editingRows
                      where p["PREV_PRICE4"].Equals(_editingRows[0]["PREV_PRICE4"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PREV_PRICE4"] != System.DBNull.Value))
                     _PREV_PRICE4 = (decimal?)_editingRows[0]["PREV_PRICE4"];

                 if ((from p in _editingRows
                      where p["PREV_PRICE5"].Equals(_editingRows[0]["PREV_PRICE5"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PREV_PRICE5"] != System.DBNull.Value))
                     _PREV_PRICE5 = (decimal?)_editingRows[0]["PREV_PRICE5"];

                 if ((from p in _editingRows
                      where p["PREV_START_DATE"].Equals(_editingRows[0]["PREV_START_DATE"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PREV_START_DATE"] != System.DBNull.Value))
                     _PREV_START_DATE = (DateTime?)_editingRows[0]["PREV_START_DATE"];

                 if ((from p in _editingRows
                      where p["PREV_END_DATE"].Equals(_editingRows[0]["PREV_END_DATE"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PREV_END_DATE"] != System.DBNull.Value))
                     _PREV_END_DATE = (DateTime?)_editingRows[0]["PREV_END_DATE"];

                 if ((from p in _editingRows
                      where p["PREV_CURRENCY_CODE"].Equals(_editingRows[0]["PREV_CURRENCY_CODE"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PREV_CURRENCY_CODE"] != System.DBNull.Value))
                     _PREV_CURRENCY_CODE = (String)_editingRows[0]["PREV_CURRENCY_CODE"];

                 if ((from p in _editingRows
                      where p["PREV_BILLING_INCREMENT"].Equals(_editingRows[0]["PREV_BILLING_INCREMENT"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PREV_BILLING_INCREMENT"] != System.DBNull.Value))
                     _PREV_BILLING_INCREMENT = (decimal?)_editingRows[0]["PREV_BILLING_INCREMENT"];

                 if ((from p in _editingRows
                      where p["PREV_NOTES"].Equals(_editingRows[0]["PREV_NOTES"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PREV_NOTES"] != System.DBNull.Value))
                     _PREV_NOTES = (String)_editingRows[0]["PREV_NOTES"];

                 if ((from p in _editingRows
                      where p["AUX2"].Equals(_editingRows[0]["AUX2"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["AUX2"] != System.DBNull.Value))
                     _AUX2 = (String)_editingRows[0]["AUX2"];

                 if ((from p in _editingRows
                      where p["AUX3"].Equals(_editingRows[0]["AUX3"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["AUX3"] != System.DBNull.Value))
                     _AUX3 = (String)_editingRows[0]["AUX3"];

                 if ((from p in _editingRows
                      where p["AUX4"].Equals(_editingRows[0]["AUX4"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["AUX4"] != System.DBNull.Value))
                     _AUX4 = (String)_editingRows[0]["AUX4"];

                 // When the rows disagree here the cache stays null and TimeTable shows the
                 // '0'-filled table on its next read.
                 if ((from p in _editingRows
                      where p["TIMEFRAMES"].Equals(_editingRows[0]["TIMEFRAMES"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["TIMEFRAMES"] != System.DBNull.Value))
                     _TIMEFRAMES = (String)_editingRows[0]["TIMEFRAMES"];

                 if ((from p in _editingRows
                      where p["PREV_TIMEFRAMES"].Equals(_editingRows[0]["PREV_TIMEFRAMES"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["PREV_TIMEFRAMES"] != System.DBNull.Value))
                     _PREV_TIMEFRAMES = (String)_editingRows[0]["PREV_TIMEFRAMES"];

                 if ((from p in _editingRows
                      where p["REF_DESCRIPTION"].Equals(_editingRows[0]["REF_DESCRIPTION"])
                      select p).Count() == _editingRows.Count && (_editingRows[0]["REF_DESCRIPTION"] != System.DBNull.Value))
                     _REF_DESCRIPTION = (String)_editingRows[0]["REF_DESCRIPTION"];

        }

        /// <summary>
        /// Alternative recompute with looser rules than Refresh: row 0's value is loaded for each
        /// field, then every later row is compared and a field is nulled at its first difference.
        /// For string fields and PREV_BILLING_INCREMENT a DBNull in a later row does not count as a
        /// difference; for the nullable decimal and date fields it does. It also fills
        /// SOURCE_CSCD_COUNTRY, SOURCE_CSCD_TYPE and _is_PRICE1_mult, and lists every dial code.
        /// </summary>
        public void Refresh1()
        {
            //refresh variables
            if (_loadingData) return;
            // Same reset as Refresh, except that DIAL_CODE is set to empty text just before the
            // empty-list check.
            _PRICE1 = null;
            _PRICE2 = null;
            _PRICE3 = null;
            _PRICE4 = null;
            _PRICE5 = null;
            _START_DATE = null;
            _END_DATE = null;
            _BILLING_INCREMENT = null;
            _NOTES = null;
            _CHANGE_TYPE = null;
            _SOURCE_CHANGE_TYPE = null;
            _SOURCE_CSCD_AREA = null;
            _SOURCE_CURRENCY_CODE = null;
            _SOURCE_BILLING_INCREMENT = null;
            _PREV_DIAL_CODE = null;
            _PREV_CS_DESCRIPTION = null;
            _PREV_PRICE1 = null;
            _PREV_PRICE2 = null;
            _PREV_PRICE3 = null;
            _PREV_PRICE4 = null;
            _PREV_PRICE5 = null;
            _PREV_START_DATE = null;
            _PREV_END_DATE = null;
            _PREV_CURRENCY_CODE = null;
            _PREV_BILLING_INCREMENT = null;
            _PREV_NOTES = null;
            _AUX2 = null;
            _AUX3 = null;
            _AUX4 = null;
            _TIMEFRAMES = null;
            _PREV_TIMEFRAMES = null;
            _REF_DESCRIPTION = null;
            //begin work
            _DIAL_CODE = string.Empty;
            if (_editingRows.Count == 0) return;

            // Every field starts from row 0, with DBNull turned into null; the loop below can only
            // clear these values, never replace them.
            _PRICE1 = (_editingRows[0]["PRICE1"] != System.DBNull.Value) ? (decimal?)_editingRows[0]["PRICE1"] : null;
            // Starting value for the one flag that outlives the method; the other fields use the
            // local *_mult flags that follow.
            _is_PRICE1_mult = false;
            _PRICE2 = (_editingRows[0]["PRICE2"] != System.DBNull.Value) ? (decimal?)_editingRows[0]["PRICE2"] : null;
            bool PRICE2_mult = false;
            _PRICE3 = (_editingRows[0]["PRICE3"] != System.DBNull.Value) ? (decimal?)_editingRows[0]["PRICE3"] : null;
            bool PRICE3_mult = false;
            _PRICE4 = (_editingRows[0]["PRICE4"] != System.DBNull.Value) ? (decimal?)_editingRows[0]["PRICE4"] : null;
            bool PRICE4_mult = false;
            _PRICE5 = (_editingRows[0]["PRICE5"] != System.DBNull.Value) ? (decimal?)_editingRows[0]["PRICE5"] : null;
            bool PRICE5_mult = false;
            _START_DATE = (_editingRows[0]["START_DATE"] != System.DBNull.Value) ? (DateTime?)_editingRows[0]["START_DATE"] : null;
            bool START_DATE_mult = false;
            _END_DATE = (_editingRows[0]["END_DATE"] != System.DBNull.Value) ? (DateTime?)_editingRows[0]["END_DATE"] : null;
            bool END_DATE_mult = false;
            _BILLING_INCREMENT = (_editingRows[0]["BILLING_INCREMENT"] != System.DBNull.Value) ? (decimal?)_editingRows[0]["BILLING_INCREMENT"] : null;
            // Starts as already different when row 0 has no increment, so the loop skips this
            // field and it stays null even if later rows agree on a value.
            bool BILLING_INCREMENT_mult = _BILLING_INCREMENT == null;
            _CURRENCY_CODE = (_editingRows[0]["CURRENCY_CODE"] != System.DBNull.Value) ? (String)_editingRows[0]["CURRENCY_CODE"] : null;
            bool CURRENCY_CODE_mult = false;
            _NOTES = (_editingRows[0]["NOTES"] != System.DBNull.Value) ? (String)_editingRows[0]["NOTES"] : null;
            bool NOTES_mult = false;
            _CHANGE_TYPE = (_editingRows[0]["CHANGE_TYPE"] != System.DBNull.Value) ? (String)_editingRows[0]["CHANGE_TYPE"] : null;
            bool CHANGE_TYPE_mult = false;
            _SOURCE_CHANGE_TYPE = (_editingRows[0]["SOURCE_CHANGE_TYPE"] != System.DBNull.Value) ? (String)_editingRows[0]["SOURCE_CHANGE_TYPE"] : null;
            bool SOURCE_CHANGE_TYPE_mult = false;
            _SOURCE_CSCD_COUNTRY = (_editingRows[0]["SOURCE_CSCD_COUNTRY"] != System.DBNull.Value) ? (String)_editingRows[0]["SOURCE_CSCD_COUNTRY"] : null;
            bool SOURCE_CSCD_COUNTRY_mult = false;
            _SOURCE_CSCD_AREA = (_editingRows[0]["SOURCE_CSCD_AREA"] != System.DBNull.Value) ? (String)_editingRows[0]["SOURCE_CSCD_AREA"] : null;
            bool SOURCE_CSCD_AREA_mult = false;
            _SOURCE_CURRENCY_CODE = (_editingRows[0]["SOURCE_CURRENCY_CODE"] != System.DBNull.Value) ? (String)_editingRows[0]["SOURCE_CURRENCY_CODE"] : null;
            bool SOURCE_CURRENCY_CODE_mult = false;
            _SOURCE_BILLING_INCREMENT = (_editingRows[0]["SOURCE_BILLING_INCREMENT"] != System.DBNull.Value) ? (String)_editingRows[0]["SOURCE_BILLING_INCREMENT"] : null;
            bool SOURCE_BILLING_INCREMENT_mult = false;
            _SOURCE_CSCD_TYPE = (_editingRows[0]["SOURCE_CSCD_TYPE"] != System.DBNull.Value) ? (String)_editingRows[0]["SOURCE_CSCD_TYPE"] : null;
            bool SOURCE_CSCD_TYPE_mult = false;
            // ToString keeps the history code as text whatever its column type; the loop compares
            // it the same way.
            _PREV_DIAL_CODE = (_editingRows[0]["PREV_DIAL_CODE"] != System.DBNull.Value) ? (_editingRows[0]["PREV_DIAL_CODE"]).ToString() : null;
            bool PREV_DIAL_CODE_mult = false;
            _PREV_CS_DESCRIPTION = (_editingRows[0]["PREV_CS_DESCRIPTION"] != System.DBNull.Value) ? (string)_editingRows[0]["PREV_CS_DESCRIPTION"] : null;
            bool PREV_CS_DESCRIPTION_mult = false;
            _PREV_PRICE1 = (_editingRows[0]["PREV_PRICE1"] != System.DBNull.Value) ? (decimal?)_editingRows[0]["PREV_PRICE1"] : null;
            bool PREV_PRICE1_mult = false;
            _PREV_PRICE2 = (_editingRows[0]["PREV_PRICE2"] != System.DBNull.Value) ? (decimal?)_editingRows[0]["PREV_PRICE2"] : null;
            bool PREV_PRICE2_mult = false;
            _PREV_PRICE3 = (_editingRows[0]["PREV_PRICE3"] != System.DBNull.Value) ? (decimal?)_editingRows[0]["PREV_PRICE3"] : null;
            bool PREV_PRICE3_mult = false;
            _PREV_PRICE4 = (_editingRows[0]["PREV_PRICE4"] != System.DBNull.Value) ? (decimal?)_editingRows[0]["PREV_PRICE4"] : null;
            bool PREV_PRICE4_mult = false;
            _PREV_PRICE5 = (_editingRows[0]["PREV_PRICE5"] != System.DBNull.Value) ? (decimal?)_editingRows[0]["PREV_PRICE5"] : null;
            bool PREV_PRICE5_mult = false;
            _PREV_START_DATE = (_editingRows[0]["PREV_START_DATE"] != System.DBNull.Value) ? (DateTime?)_editingRows[0]["PREV_START_DATE"] : null;
            bool PREV_START_DATE_mult = false;
            _PREV_END_DATE = (_editingRows[0]["PREV_END_DATE"] != System.DBNull.Value) ? (DateTime?)_editingRows[0]["PREV_END_DATE"] : null;
            bool PREV_END_DATE_mult = false;
            _PREV_CURRENCY_CODE = (_editingRows[0]["PREV_CURRENCY_CODE"] != System.DBNull.Value) ? (String)_editingRows[0]["PREV_CURRENCY_CODE"] : null;
            bool PREV_CURRENCY_CODE_mult = false;
            _PREV_BILLING_INCREMENT = (_editingRows[0]["PREV_BILLING_INCREMENT"] != System.DBNull.Value) ? (decimal?)_editingRows[0]["PREV_BILLING_INCREMENT"] : null;
            bool PREV_BILLING_INCREMENT_mult = false;
            _PREV_NOTES = (_editingRows[0]["PREV_NOTES"] != System.DBNull.Value) ? (String)_editingRows[0]["PREV_NOTES"] : null;
            bool PREV_NOTES_mult = false;
            _AUX2 = (_editingRows[0]["AUX2"] != System.DBNull.Value) ? (String)_editingRows[0]["AUX2"] : null;
            bool AUX2_mult = false;
            _AUX3 = (_editingRows[0]["AUX3"] != System.DBNull.Value) ? (String)_editingRows[0]["AUX3"] : null;
            bool AUX3_mult = false;
            _AUX4 = (_editingRows[0]["AUX4"] != System.DBNull.Value) ? (String)_editingRows[0]["AUX4"] : null;
            bool AUX4_mult = false;
            _TIMEFRAMES = (_editingRows[0]["TIMEFRAMES"] != System.DBNull.Value) ? (String)_editingRows[0]["TIMEFRAMES"] : null;
            bool TIMEFRAMES_mult = false;
            _PREV_TIMEFRAMES = (_editingRows[0]["PREV_TIMEFRAMES"] != System.DBNull.Value) ? (String)_editingRows[0]["PREV_TIMEFRAMES"] : null;
            bool PREV_TIMEFRAMES_mult = false;
            _REF_DESCRIPTION = (_editingRows[0]["REF_DESCRIPTION"] != System.DBNull.Value) ? (String)_editingRows[0]["REF_DESCRIPTION"] : null;
            bool REF_DESCRIPTION_mult = false;
            // Row 0's code starts the list; the loop appends the rest.
            _DIAL_CODE = (_editingRows[0]["DIAL_CODE"] != System.DBNull.Value) ? _editingRows[0]["DIAL_CODE"].ToString() : string.Empty;

            // One pass over rows 1 onward; with a single row nothing is compared and every field
            // keeps row 0's value.
            for (int i = 1; i < _editingRows.Count; i++)
            {
                // Nullable Equals(object) matches only a boxed decimal of equal value when PRICE1
                // has a value, and only a null reference when it is null. So 0.05, 0.05 keeps
                // 0.05; 0.05, DBNull clears it and sets the flag; DBNull, DBNull also sets the
                // flag because DBNull.Value is not a null reference.
                if (!_is_PRICE1_mult) if (!_PRICE1.Equals(_editingRows[i]["PRICE1"]))
                    {
                        _is_PRICE1_mult = true;
                        _PRICE1 = null;
                    }
                if (!PRICE2_mult) if (!_PRICE2.Equals(_editingRows[i]["PRICE2"]))
                    {
                        PRICE2_mult = true;
                        _PRICE2 = null;
                    }
                if (!PRICE3_mult) if (!_PRICE3.Equals(_editingRows[i]["PRICE3"]))
                    {
                        PRICE3_mult = true;
                        _PRICE3 = null;
                    }
                if (!PRICE4_mult) if (!_PRICE4.Equals(_editingRows[i]["PRICE4"]))
                    {
                        PRICE4_mult = true;
                        _PRICE4 = null;
                    }
                if (!PRICE5_mult) if (!_PRICE5.Equals(_editingRows[i]["PRICE5"]))
                    {
                        PRICE5_mult = true;
                        _PRICE5 = null;
                    }
                // Dates follow the same Nullable rule as the prices: a DBNull in row 0 or a later
                // row, or any other date, nulls the cache.
                if (!START_DATE_mult) if (!_START_DATE.Equals(_editingRows[i]["START_DATE"]))
                    {
                        START_DATE_mult = true;
                        _START_DATE = null;
                    }
                if (!END_DATE_mult) if (!_END_DATE.Equals(_editingRows[i]["END_DATE"]))
                    {
                        END_DATE_mult = true;
                        _END_DATE = null;
                    }
                // A DBNull in a later row counts as a difference here: increments 60, 60, DBNull
                // give null, 60, 1 give null, and 60, 60 keep 60. Row 0 being DBNull was already
                // settled by the initial flag.
                if (!BILLING_INCREMENT_mult) if ((_BILLING_INCREMENT != null && _editingRows[i]["BILLING_INCREMENT"] != System.DBNull.Value && !_BILLING_INCREMENT.Equals(_editingRows[i]["BILLING_INCREMENT"])) || (_BILLING_INCREMENT != null && _editingRows[i]["BILLING_INCREMENT"] == System.DBNull.Value))
                    {
                        BILLING_INCREMENT_mult = true;
                        _BILLING_INCREMENT = null;
                    }
                // String rule: skipped when the cache is already null or the later row is DBNull,
                // so "EUR", DBNull, "EUR" keeps "EUR" while "EUR", "USD" gives null. Once nulled
                // the field stays null for the remaining rows.
                if (!CURRENCY_CODE_mult) if (_CURRENCY_CODE != null && _editingRows[i]["CURRENCY_CODE"] != System.DBNull.Value && !_CURRENCY_CODE.Equals(_editingRows[i]["CURRENCY_CODE"]))
                    {
                        CURRENCY_CODE_mult = true;
                        _CURRENCY_CODE = null;
                    }
                if (!NOTES_mult) if (_NOTES != null && _editingRows[i]["NOTES"] != System.DBNull.Value && !_NOTES.Equals(_editingRows[i]["NOTES"]))
                    {
                        NOTES_mult = true;
                        _NOTES = null;
                    }
                if (!CHANGE_TYPE_mult) if (_CHANGE_TYPE != null && _editingRows[i]["CHANGE_TYPE"] != System.DBNull.Value && !_CHANGE_TYPE.Equals(_editingRows[i]["CHANGE_TYPE"]))
                    {
                        CHANGE_TYPE_mult = true;
                        _CHANGE_TYPE = null;
                    }
                if (!SOURCE_CHANGE_TYPE_mult) if (_SOURCE_CHANGE_TYPE != null && _editingRows[i]["SOURCE_CHANGE_TYPE"] != System.DBNull.Value && !_SOURCE_CHANGE_TYPE.Equals(_editingRows[i]["SOURCE_CHANGE_TYPE"]))
                    {
                        SOURCE_CHANGE_TYPE_mult = true;
                        _SOURCE_CHANGE_TYPE = null;
                    }
                if (!SOURCE_CSCD_COUNTRY_mult) if (_SOURCE_CSCD_COUNTRY != null && _editingRows[i]["SOURCE_CSCD_COUNTRY"] != System.DBNull.Value && !_SOURCE_CSCD_COUNTRY.Equals(_editingRows[i]["SOURCE_CSCD_COUNTRY"]))
                    {
                        SOURCE_CSCD_COUNTRY_mult = true;
                        _SOURCE_CSCD_COUNTRY = null;
                    }
                if (!SOURCE_CSCD_AREA_mult) if (_SOURCE_CSCD_AREA != null && _editingRows[i]["SOURCE_CSCD_AREA"] != System.DBNull.Value && !_SOURCE_CSCD_AREA.Equals(_editingRows[i]["SOURCE_CSCD_AREA"]))
                    {
                        SOURCE_CSCD_AREA_mult = true;
                        _SOURCE_CSCD_AREA = null;
                    }
                if (!SOURCE_CURRENCY_CODE_mult) if (_SOURCE_CURRENCY_CODE != null && _editingRows[i]["SOURCE_CURRENCY_CODE"] != System.DBNull.Value && !_SOURCE_CURRENCY_CODE.Equals(_editingRows[i]["SOURCE_CURRENCY_CODE"]))
                    {
                        SOURCE_CURRENCY_CODE_mult = true;
                        _SOURCE_CURRENCY_CODE = null;
                    }
                if (!SOURCE_BILLING_INCREMENT_mult) if (_SOURCE_BILLING_INCREMENT != null && _editingRows[i]["SOURCE_BILLING_INCREMENT"] != System.DBNull.Value && !_SOURCE_BILLING_INCREMENT.Equals(_editingRows[i]["SOURCE_BILLING_INCREMENT"]))
                    {
                        SOURCE_BILLING_INCREMENT_mult = true;
                        _SOURCE_BILLING_INCREMENT = null;
                    }
                if (!SOURCE_CSCD_TYPE_mult) if (_SOURCE_CSCD_TYPE != null && _editingRows[i]["SOURCE_CSCD_TYPE"] != System.DBNull.Value && !_SOURCE_CSCD_TYPE.Equals(_editingRows[i]["SOURCE_CSCD_TYPE"]))
                    {
                        SOURCE_CSCD_TYPE_mult = true;
                        _SOURCE_CSCD_TYPE = null;
                    }
                // Compares ToString texts rather than values; if the column holds decimals, 44 and
                // 44.0 give "44" and "44.0" and count as different.
                if (!PREV_DIAL_CODE_mult) if (_PREV_DIAL_CODE != null && _editingRows[i]["PREV_DIAL_CODE"] != System.DBNull.Value && !_PREV_DIAL_CODE.Equals((_editingRows[i]["PREV_DIAL_CODE"]).ToString()))
                    {
                        PREV_DIAL_CODE_mult = true;
                        _PREV_DIAL_CODE = null;
                    }
                if (!PREV_CS_DESCRIPTION_mult) if (_PREV_CS_DESCRIPTION != null && _editingRows[i]["PREV_CS_DESCRIPTION"] != System.DBNull.Value && !_PREV_CS_DESCRIPTION.Equals((_editingRows[i]["PREV_CS_DESCRIPTION"]).ToString()))
                    {
                        PREV_CS_DESCRIPTION_mult = true;
                        _PREV_CS_DESCRIPTION = null;
                    }
                // History prices use the nullable rule, so a DBNull in any row nulls the cache,
                // unlike the string history fields.
                if (!PREV_PRICE1_mult) if (!_PREV_PRICE1.Equals(_editingRows[i]["PREV_PRICE1"]))
                    {
                        PREV_PRICE1_mult = true;
                        _PREV_PRICE1 = null;
                    }
                if (!PREV_PRICE2_mult) if (!_PREV_PRICE2.Equals(_editingRows[i]["PREV_PRICE2"]))
                    {
                        PREV_PRICE2_mult = true;
                        _PREV_PRICE2 = null;
                    }
                if (!PREV_PRICE3_mult) if (!_PREV_PRICE3.Equals(_editingRows[i]["PREV_PRICE3"]))
                    {
                        PREV_PRICE3_mult = true;
                        _PREV_PRICE3 = null;
                    }
                if (!PREV_PRICE4_mult) if (!_PREV_PRICE4.Equals(_editingRows[i]["PREV_PRICE4"]))
                    {
                        PREV_PRICE4_mult = true;
                        _PREV_PRICE4 = null;
                    }
                if (!PREV_PRICE5_mult) if (!_PREV_PRICE5.Equals(_editingRows[i]["PREV_PRICE5"]))
                    {
                        PREV_PRICE5_mult = true;
                        _PREV_PRICE5 = null;
                    }
                if (!PREV_START_DATE_mult) if (!_PREV_START_DATE.Equals(_editingRows[i]["PREV_START_DATE"]))
                    {
                        PREV_START_DATE_mult = true;
                        _PREV_START_DATE = null;
                    }
                if (!PREV_END_DATE_mult) if (!_PREV_END_DATE.Equals(_editingRows[i]["PREV_END_DATE"]))
                    {
                        PREV_END_DATE_mult = true;
                        _PREV_END_DATE = null;
                    }
                if (!PREV_CURRENCY_CODE_mult) if (_PREV_CURRENCY_CODE != null && _editingRows[i]["PREV_CURRENCY_CODE"] != System.DBNull.Value && !_PREV_CURRENCY_CODE.Equals(_editingRows[i]["PREV_CURRENCY_CODE"]))
                    {
                        PREV_CURRENCY_CODE_mult = true;
                        _PREV_CURRENCY_CODE = null;
                    }
                // Only the first clause of the BILLING_INCREMENT test is used here, so a DBNull in
                // a later row is skipped: 60, DBNull, 60 keeps 60 for history while the same
                // values give null for BILLING_INCREMENT.
                if (!PREV_BILLING_INCREMENT_mult) if ((_PREV_BILLING_INCREMENT != null && _editingRows[i]["PREV_BILLING_INCREMENT"] != System.DBNull.Value && !_PREV_BILLING_INCREMENT.Equals(_editingRows[i]["PREV_BILLING_INCREMENT"])))
                    {
                        PREV_BILLING_INCREMENT_mult = true;
                        _PREV_BILLING_INCREMENT = null;
                    }
                if (!PREV_NOTES_mult) if (_PREV_NOTES != null && _editingRows[i]["PREV_NOTES"] != System.DBNull.Value && !_PREV_NOTES.Equals(_editingRows[i]["PREV_NOTES"]))
                    {
                        PREV_NOTES_mult = true;
                        _PREV_NOTES = null;
                    }
                if (!AUX2_mult) if (_AUX2 != null && _editingRows[i]["AUX2"] != System.DBNull.Value && !_AUX2.Equals(_editingRows[i]["AUX2"]))
                    {
                        AUX2_mult = true;
                        _AUX2 = null;
                    }
                if (!AUX3_mult) if (_AUX3 != null && _editingRows[i]["AUX3"] != System.DBNull.Value && !_AUX3.Equals(_editingRows[i]["AUX3"]))
                    {
                        AUX3_mult = true;
                        _AUX3 = null;
                    }
                if (!AUX4_mult) if (_AUX4 != null && _editingRows[i]["AUX4"] != System.DBNull.Value && !_AUX4.Equals(_editingRows[i]["AUX4"]))
                    {
                        AUX4_mult = true;
                        _AUX4 = null;
                    }
                // DBNull rows are skipped as for the other strings; once this is nulled TimeTable
                // falls back to the '0'-filled table on its next read.
                if (!TIMEFRAMES_mult) if (_TIMEFRAMES != null && _editingRows[i]["TIMEFRAMES"] != System.DBNull.Value && !_TIMEFRAMES.Equals(_editingRows[i]["TIMEFRAMES"]))
                    {
                        TIMEFRAMES_mult = true;
                        _TIMEFRAMES = null;
                    }
                if (!PREV_TIMEFRAMES_mult) if (_PREV_TIMEFRAMES != null && _editingRows[i]["PREV_TIMEFRAMES"] != System.DBNull.Value && !_PREV_TIMEFRAMES.Equals(_editingRows[i]["PREV_TIMEFRAMES"]))
                    {
                        PREV_TIMEFRAMES_mult = true;
                        _PREV_TIMEFRAMES = null;
                    }
                if (!REF_DESCRIPTION_mult) if (_REF_DESCRIPTION != null && _editingRows[i]["REF_DESCRIPTION"] != System.DBNull.Value && !_REF_DESCRIPTION.Equals(_editingRows[i]["REF_DESCRIPTION"]))
                    {
                        REF_DESCRIPTION_mult = true;
                        _REF_DESCRIPTION = null;
                    }


                // No cap here, unlike Refresh: every non-DBNull code from rows 1 onward is
                // appended, so 100 rows give up to 100 lines.
                if (_editingRows[i]["DIAL_CODE"] != System.DBNull.Value)
                    _DIAL_CODE += System.Environment.NewLine + (_editingRows[i]["DIAL_CODE"].ToString());
            }
        }

        /// <summary>
        /// Returns true when every row in rowList Equals the first row in dCol and false otherwise;
        /// this is the same all-equal test Refresh writes out per field.
        /// </summary>
        bool IsMultColumn(System.Data.DataColumn dCol, List<System.Data.DataRow> rowList)
        {
            // The predicate reads rowList[0] only while iterating, so an empty list never indexes
            // it: Count() is 0, equals rowList.Count, and the method returns true.
            if ((from p in rowList
                 where p[dCol].Equals((rowList[0])[dCol])
                 select p).Count() == rowList.Count)
                return true;
            return false;
        }
    }
}
