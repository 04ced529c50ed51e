/*
 * Presents one or more rows of the RATES table to a PropertyGrid as a single object whose
 * properties show a value only when every selected row shares it. Rows are held in a private list
 * filled by AddRow, AddRange and Remove; Refresh rebuilds the cached property values from that
 * list, and nothing in this class calls it after those three, so callers must. Each setter writes
 * the new value into every row, keeps it in its cached field and brackets the write with
 * OnBeginEdit and OnEndEdit. The time-frame table is edited through a wrapper object whose
 * ValueChanged event feeds back into TIMEFRAMES.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Bramelor.Interconnect.Rates;
using System.Linq;
using Bramelor.Interconnect.App;

namespace Bramelor.Interconnect.Rates
{
    /// <summary>
    /// Класс-редактор тарифной линии
    /// Используется для связывания со свойствами RatesRows
    /// Может редактировать группу или один RatesRow
    /// </summary>
    public class RatesRowsPropWrapper
    {
        /// <summary>
        /// Order matters: Refresh compares every row against the first one and lists dial codes in
        /// this order. Duplicates are allowed, since AddRow does not check for them.
        /// </summary>
        private List<RatesDataSet.RATESRow> _editingRows = new List<RatesDataSet.RATESRow>();

        #region == Параметры редактирования ==
        /// <summary>
        /// Raised once before and once after the rows are written, on each property assignment that
        /// changes a value.
        /// </summary>
        public event EventHandler BeginEdit;
        public event EventHandler EndEdit;

        /// <summary>
        /// Вызывает событие BeginEdit
        /// </summary>
        protected void OnBeginEdit()
        {
            if (BeginEdit != null)
                BeginEdit(this, EventArgs.Empty);
        }

        /// <summary>
        /// Вызывает событие EndEdit
        /// </summary>
        protected void OnEndEdit()
        {
            // закрываем режим добавления строки
            for (int i = 0; i < _editingRows.Count; i++)
            {
                // Runs over every editing row on every property change, so any row left in the
                // Checked Auto state is unchecked, not just the rows the edited property concerns.
                if(_editingRows[i].Auto == System.Windows.Forms.CheckState.Checked)
                    _editingRows[i].Auto = System.Windows.Forms.CheckState.Unchecked;
            }

            // EndEdit fires after the Auto reset, so handlers already see the rows unchecked.
            if (EndEdit != null)
                EndEdit(this, EventArgs.Empty);
        }

        private System.Windows.Forms.PropertyGrid _parentGrid;

        /// <summary>
        /// Связанная таблица
        /// </summary>
        [Browsable(false)]
        public System.Windows.Forms.PropertyGrid ParentGrid
        {
            get { return _parentGrid; }
            set { _parentGrid = value; }
        }
        #endregion

        #region == Методы управления редактируемыми тарифами ==

        /// <summary>
        /// Получить список редактируемых в данный момент тарифов
        /// </summary>
        /// <returns></returns>
        public List<RatesDataSet.RATESRow> GetCurrentItems()
        {
            // Returns a copy, so callers may change the returned list without altering the set of
            // edited rows; the row objects themselves are shared.
            return new List<RatesDataSet.RATESRow>(_editingRows);
        }

        /// <summary>
        /// Добавить строку в редактирование
        /// </summary>
        /// <param name="addRow">Редактируемая строка</param>
        public void AddRow(RatesDataSet.RATESRow addRow)
        {
            // Neither this nor AddRange or Remove refreshes the cached values; call Refresh
            // afterwards to update what the grid shows.
            _editingRows.Add(addRow);
        }

        /// <summary>
        /// Добавить группу строк в редактирование
        /// </summary>
        /// <param name="addRows">Группа строк</param>
        public void AddRange(IEnumerable<RatesDataSet.RATESRow> addRows)
        {
            _editingRows.AddRange(addRows);
        }

        /// <summary>
        /// Удалить из списка редактируемых
        /// </summary>
        /// <param name="removeRow">Строка которую нужно удалить</param>
        /// <returns>True - если удалось удалить</returns>
        public bool Remove(RatesDataSet.RATESRow removeRow)
        {
            return _editingRows.Remove(removeRow);
        }

        /// <summary>
        /// Очистить все занесенные редактируемые строки
        /// </summary>
        public void Clear()
        {
            // Loading mode suppresses Refresh while the list is cleared; EndLoadData then
            // refreshes, and the Refresh below repeats the same reset a second time.
            BeginLoadData();

            _editingRows.Clear();

            EndLoadData();

            Refresh();
        }
        #endregion

        #region == Поля свойства ==

        /// <summary>
        /// A simple flag, not a counter: after nested BeginLoadData calls, the first EndLoadData
        /// ends loading mode.
        /// </summary>
        public void BeginLoadData()
        {
            if (_loadingData == false)
                _loadingData = true;
        }

        public void EndLoadData()
        {
            // Clearing the flag before Refresh is required, because Refresh returns at once while
            // the flag is set.
            _loadingData = false;
            Refresh();
        }

        private string _DIAL_CODE = null;
        /// <summary>
        /// Единый код набора
        /// </summary>
        [Category("1. General")]
        [Description("Code")]
        [DisplayName("Code")]
        [Browsable(false)]
        public string DIAL_CODE
        {
            get { return _DIAL_CODE; }
            set
            {
                // Dial code is editable only for a single row that is in the Added state (added to
                // its table, changes not yet accepted) and has CHECKED equal to true. For any
                // other selection the assignment is ignored and the cached text stays as it was.
                if (_editingRows.Count == 1)
                {
                    if (_editingRows[0].RowState == System.Data.DataRowState.Added && _editingRows[0]["CHECKED"].Equals(true))
                    {
                        decimal res;
                        // A value that does not parse as a decimal is dropped without error. A
                        // parsed one goes into the row as a decimal while the cache keeps the
                        // typed string, so "0044" is written as 44 but cached as "0044".
                        if (decimal.TryParse(value, out res))
                        {
                            OnBeginEdit();
                            _editingRows[0]["DIAL_CODE"] = res;
                            _DIAL_CODE = value;
                            OnEndEdit();
                        }
                    }
                }
            }
        }

        private string _EX_DESCRIPTION = null;
        /// <summary>
        /// Описание
        /// </summary>
        [Category("1. General")]
        [Description("Description")]
        [DisplayName("Description")]
        [Browsable(false)]
        public string EX_DESCRIPTION
        {
            // Read-only: only Refresh sets it, and only when all rows share the same non-null
            // description.
            get { return _EX_DESCRIPTION; }
        }

        private DateTime? _START_DATE = null;
        /// <summary>
        /// Дата начала действия
        /// </summary>
        [Category("1. General")]
        [Editor(typeof(System.ComponentModel.Design.DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Start date")]
        [TypeConverter(typeof(DateTimeTypeConverter))]
        [DisplayName("Start date")]
        public DateTime? START_DATE
        {
            get { return _START_DATE; }
            set
            {
                // Like every setter below, it touches rows only when the new value differs from
                // the cached one. After Refresh a mixed selection caches null, so assigning null
                // to it returns here and leaves the rows as they are.
                if (_START_DATE == value) return;

                OnBeginEdit();
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    // Null is stored as DBNull.Value, the DataRow form of a missing value; a
                    // non-null DateTime? boxes to a plain DateTime.
                    if (value == null)
                        _editingRows[i]["START_DATE"] = DBNull.Value;
                    else
                        _editingRows[i]["START_DATE"] = value;
                }

                // The cache is set directly rather than through Refresh, so it matches what was
                // just written to every row.
                _START_DATE = value;
                OnEndEdit();
            }
        }

        private DateTime? _END_DATE = null;
        /// <summary>
        /// Дата действия до
        /// </summary>
        [Category("1. General")]
        [Editor(typeof(System.ComponentModel.Design.DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("End date")]
        [TypeConverter(typeof(DateTimeTypeConverter))]
        [DisplayName("End date")]
        public DateTime? END_DATE
        {
            get { return _END_DATE; }
            set
            {
                if (_END_DATE == value) return;

                OnBeginEdit();
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["END_DATE"] = DBNull.Value;
                    else
                        _editingRows[i]["END_DATE"] = value;
                }

                _END_DATE = value;
                OnEndEdit();
            }
        }

        private string _CURRENCY_CODE = null;
        /// <summary>
        /// Код валюты
        /// </summary>
        [Category("1. General")]
        [Description("Currency code")]
        [DisplayName("Currency")]
        [TypeConverter(typeof(CurrencyCodeConverter))]
        public string CURRENCY_CODE
        {
            get { return _CURRENCY_CODE; }
            set
            {
                if (_CURRENCY_CODE == value) return;

                OnBeginEdit();
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["CURRENCY_CODE"] = DBNull.Value;
                    else
                        _editingRows[i]["CURRENCY_CODE"] = value;
                }

                _CURRENCY_CODE = value;
                OnEndEdit();
            }
        }

        private decimal? _BILLING_INCREMENT = null;
        /// <summary>
        /// Шаг тарификации
        /// </summary>
        [Category("1. General")]
        [Description("Billing increment")]
        [DisplayName("Billing increment")]
        [TypeConverter(typeof(BillingIncrementConverter))]
        public decimal? BILLING_INCREMENT
        {
            get { return _BILLING_INCREMENT; }
            set
            {
                if (_BILLING_INCREMENT == value) return;

                OnBeginEdit();
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["BILLING_INCREMENT"] = DBNull.Value;
                    else
                        _editingRows[i]["BILLING_INCREMENT"] = value;
                }

                _BILLING_INCREMENT = value;
                OnEndEdit();
            }
        }

        private string _NOTES = null;
        /// <summary>
        /// Примечания
        /// </summary>
        [Category("1. General")]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Notes")]
        [DisplayName("Notes")]
        public string NOTES
        {
            get { return _NOTES; }
            set
            {
                if (_NOTES == value) return;

                OnBeginEdit();
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["NOTES"] = DBNull.Value;
                    else
                        _editingRows[i]["NOTES"] = value;
                }

                _NOTES = value;
                OnEndEdit();
            }
        }

        private string _CODE_COUNTRY = null;
        [Category("1. General")]
        [Description("Cod Country")]
        [DisplayName("Cod Country")]
        public string CODE_COUNTRY
        {
            get { return _CODE_COUNTRY; }
            set
            {
                if (_CODE_COUNTRY == value) return;

                OnBeginEdit();
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["CODE_COUNTRY"] = DBNull.Value;
                    else
                        _editingRows[i]["CODE_COUNTRY"] = value;
                }

                _CODE_COUNTRY = value;
                OnEndEdit();
            }
        }

        private string _CODE_AREA = null;
        [Category("1. General")]
        [Description("Cod Region")]
        [DisplayName("Cod Region")]
        public string CODE_AREA
        {
            get { return _CODE_AREA; }
            set
            {
                if (_CODE_AREA == value) return;

                OnBeginEdit();
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["CODE_AREA"] = DBNull.Value;
                    else
                        _editingRows[i]["CODE_AREA"] = value;
                }

                _CODE_AREA = value;
                OnEndEdit();
            }
        }

        private string _CODE_TYPE = null;
        [Category("1. General")]
        [Description("Cod Type")]
        [DisplayName("Cod Type")]
        public string CODE_TYPE
        {
            get { return _CODE_TYPE; }
            set
            {
                if (_CODE_TYPE == value) return;

                OnBeginEdit();
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["CODE_TYPE"] = DBNull.Value;
                    else
                        _editingRows[i]["CODE_TYPE"] = value;
                }

                _CODE_TYPE = value;
                OnEndEdit();
            }
        }

        /// <summary>
        /// PRICE1 to PRICE5 follow the same write-all pattern; the grid lists them under the
        /// display names Peak, Off-Peak and Special 1 to 3 rather than by column name.
        /// </summary>
        private decimal? _PRICE1 = null;
        /// <summary>
        /// Цена № 1
        /// </summary>
        [Category("2. Prices")]
        [Description("Price № 1")]
        [DisplayName("Peak")]
        public decimal? PRICE1
        {
            get { return _PRICE1; }
            set
            {
                if (_PRICE1 == value) return;

                OnBeginEdit();
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["PRICE1"] = DBNull.Value;
                    else
                        _editingRows[i]["PRICE1"] = value;
                }

                _PRICE1 = value;
                OnEndEdit();
            }
        }

        private decimal? _PRICE2 = null;
        /// <summary>
        /// Цена № 2
        /// </summary>
        [Category("2. Prices")]
        [Description("Price № 2")]
        [DisplayName("Off-Peak")]
        public decimal? PRICE2
        {
            get { return _PRICE2; }
            set
            {
                if (_PRICE2 == value) return;

                OnBeginEdit();
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["PRICE2"] = DBNull.Value;
                    else
                        _editingRows[i]["PRICE2"] = value;
                }

                _PRICE2 = value;
                OnEndEdit();
            }
        }

        private decimal? _PRICE3 = null;
        /// <summary>
        /// Цена № 3
        /// </summary>
        [Category("2. Prices")]
        [Description("Price № 3")]
        [DisplayName("Special 1")]
        public decimal? PRICE3
        {
            get { return _PRICE3; }
            set
            {
                if (_PRICE3 == value) return;

                OnBeginEdit();
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["PRICE3"] = DBNull.Value;
                    else
                        _editingRows[i]["PRICE3"] = value;
                }

                _PRICE3 = value;
                OnEndEdit();
            }
        }

        private decimal? _PRICE4 = null;
        /// <summary>
        /// Цена № 4
        /// </summary>
        [Category("2. Prices")]
        [Description("Price № 4")]
        [DisplayName("Special 2")]
        public decimal? PRICE4
        {
            get { return _PRICE4; }
            set
            {
                if (_PRICE4 == value) return;

                OnBeginEdit();
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["PRICE4"] = DBNull.Value;
                    else
                        _editingRows[i]["PRICE4"] = value;
                }

                _PRICE4 = value;
                OnEndEdit();
            }
        }

        private decimal? _PRICE5 = null;
        /// <summary>
        /// Цена № 5
        /// </summary>
        [Category("2. Prices")]
        [Description("Price № 5")]
        [DisplayName("Special 3")]
        public decimal? PRICE5
        {
            get { return _PRICE5; }
            set
            {
                if (_PRICE5 == value) return;

                OnBeginEdit();
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["PRICE5"] = DBNull.Value;
                    else
                        _editingRows[i]["PRICE5"] = value;
                }

                _PRICE5 = value;
                OnEndEdit();
            }
        }

        /// <summary>
        /// Created once in the constructor and reused; the getter reloads its contents on each
        /// read.
        /// </summary>
        private WeekDaysTimeTablePropertyGridWrapper _timeTable = null;
        [Category("2. Prices")]
        [Description("Time frames")]
        [DisplayName("Time frames")]
        public WeekDaysTimeTablePropertyGridWrapper TimeTable
        {
            get
            {
                // Every read pushes the cached TIMEFRAMES string into the table, or a string of
                // 336 '0' characters when there are no rows, the rows differ or the shared value
                // is DBNull. The grid therefore always shows time frames that match the current
                // selection.
                _timeTable.RealWeekDaysTimeTable.WeekDaysTimeTableFullString = _TIMEFRAMES == null ? new String('0', 336): _TIMEFRAMES;
                return _timeTable;
            }

            set
            {
                
            }
        }

        /// <summary>
        /// Edits made in the time-frame editor flow back through the TIMEFRAMES setter, which
        /// writes the full string into every editing row and raises BeginEdit and EndEdit.
        /// </summary>
        private void _timeTable_ValueChanged(object sender, EventArgs e)
        {
            TIMEFRAMES = _timeTable.RealWeekDaysTimeTable.WeekDaysTimeTableFullString;
        }

        private string _TIMEFRAMES = null;
        /// <summary>
        /// Временные интервалы
        /// </summary>
        [Category("2. Prices")]
        [Browsable(false)]
        public string TIMEFRAMES
        {
            get { return _TIMEFRAMES; }
            set
            {
                if (_TIMEFRAMES == value) return;

                OnBeginEdit();
                for (int i = 0; i < _editingRows.Count; i++)
                {
                    if (value == null)
                        _editingRows[i]["TIMEFRAMES"] = DBNull.Value;
                    else
                        _editingRows[i]["TIMEFRAMES"] = value;
                }

                _TIMEFRAMES = value;
                OnEndEdit();
            }
        }
        #endregion

        #region == Параметры редактирования ==
        private WeekDaysTimeTable _WDTT_TIMEFRAMES = null;
        /// <summary>
        /// While true, Refresh does nothing; BeginLoadData sets it and EndLoadData clears it.
        /// </summary>
        private bool _loadingData = false;
        #endregion

        #region == Конструктор класса ==
        /// <summary>
        /// Конструктор класса
        /// </summary>
        public RatesRowsPropWrapper()
        {

            // The wrapper built below holds this same table instance, and the ValueChanged handler
            // subscribed after it is what links grid edits to TIMEFRAMES.
            _WDTT_TIMEFRAMES = new WeekDaysTimeTable();
            _WDTT_TIMEFRAMES.CurrentCulture = WeekDaysTimeTable.RecommendCulture;

            _timeTable = new WeekDaysTimeTablePropertyGridWrapper(_WDTT_TIMEFRAMES);
            _timeTable.ValueChanged += new EventHandler(_timeTable_ValueChanged);
        } 
        #endregion

        #region == Обновление значений ==

        /// <summary>
        /// Обновить значения используемые в связанной PropertyGrid
        /// </summary>
        public void Refresh()
        {
            // During loading the cached values are left untouched, even ones taken from rows that
            // are no longer in the list.
            if (_loadingData) return;

            // Every cache is reset first, so with no rows all properties read null and DIAL_CODE
            // reads as empty.
            _DIAL_CODE = string.Empty;
            _EX_DESCRIPTION = null;
            _CODE_COUNTRY = null;
            _CODE_AREA = null;
            _CODE_TYPE = null;
            _START_DATE = null;
            _END_DATE = null;
            _CURRENCY_CODE = null;
            _BILLING_INCREMENT = null;
            _NOTES = null;
            _PRICE1 = null;
            _PRICE2 = null;
            _PRICE3 = null;
            _PRICE4 = null;
            _PRICE5 = null;
            _TIMEFRAMES = null;

            // Stopping here on an empty list keeps the code below from indexing a first row that
            // does not exist.
            if (_editingRows.Count == 0) return;

            // DIAL_CODE becomes a list separated by newlines. The first row's code starts it, or
            // it starts empty if that code is DBNull. Rows 1 to 50 then each add a line when their
            // code is not DBNull, and the loop breaks at index 51, so at most 51 codes appear.
            // Example: codes 7, DBNull, 44 give "7" + NewLine + "44"; a DBNull first code leaves a
            // leading newline.
            _DIAL_CODE = (_editingRows[0]["DIAL_CODE"] == DBNull.Value) ? string.Empty : _editingRows[0]["DIAL_CODE"].ToString();
   
            for (int i = 1; i < _editingRows.Count; i++)
			{
                if (i > 50){
                    break;
                }
                if ((_editingRows[i]["DIAL_CODE"] != DBNull.Value))
                    _DIAL_CODE += Environment.NewLine + _editingRows[i]["DIAL_CODE"].ToString();
			}
            
            

            // Each field below gets a value only when every row holds an equal object in that
            // column and the first is not DBNull; otherwise it stays null and the grid shows it
            // blank. Example: PRICE1 of 0.05, 0.05, 0.07 leaves _PRICE1 null, while three rows of
            // 0.05 set it to 0.05. Rows that are all DBNull pass the All test but fail the second
            // check.
            if ((_editingRows.All(p => p["EX_DESCRIPTION"].Equals(_editingRows[0]["EX_DESCRIPTION"]))) &&
                (_editingRows[0]["EX_DESCRIPTION"] != DBNull.Value))
                _EX_DESCRIPTION = (string)_editingRows[0]["EX_DESCRIPTION"];

            if ((_editingRows.All(p => p["CODE_COUNTRY"].Equals(_editingRows[0]["CODE_COUNTRY"]))) && (_editingRows[0]["CODE_COUNTRY"] != DBNull.Value))
                _CODE_COUNTRY = (string)_editingRows[0]["CODE_COUNTRY"];

            if ((_editingRows.All(p => p["CODE_AREA"].Equals(_editingRows[0]["CODE_AREA"]))) && (_editingRows[0]["CODE_AREA"] != DBNull.Value))
                _CODE_AREA = (string)_editingRows[0]["CODE_AREA"];

            if ((_editingRows.All(p => p["CODE_TYPE"].Equals(_editingRows[0]["CODE_TYPE"]))) && (_editingRows[0]["CODE_TYPE"] != DBNull.Value))
                _CODE_TYPE = (string)_editingRows[0]["CODE_TYPE"];

            if ((_editingRows.All(p => p["START_DATE"].Equals(_editingRows[0]["START_DATE"]))) &&
                (_editingRows[0]["START_DATE"] != DBNull.Value))
                _START_DATE = (DateTime)_editingRows[0]["START_DATE"];

            if ((_editingRows.All(p => p["END_DATE"].Equals(_editingRows[0]["END_DATE"]))) &&
                (_editingRows[0]["END_DATE"] != DBNull.Value))
                _END_DATE = (DateTime)_editingRows[0]["END_DATE"];

            if ((_editingRows.All(p => p["CURRENCY_CODE"].Equals(_editingRows[0]["CURRENCY_CODE"]))) &&
                (_editingRows[0]["CURRENCY_CODE"] != DBNull.Value))
                _CURRENCY_CODE = (string)_editingRows[0]["CURRENCY_CODE"];

            if ((_editingRows.All(p => p["BILLING_INCREMENT"].Equals(_editingRows[0]["BILLING_INCREMENT"]))) &&
                (_editingRows[0]["BILLING_INCREMENT"] != DBNull.Value))
                _BILLING_INCREMENT = (decimal)_editingRows[0]["BILLING_INCREMENT"];

            if ((_editingRows.All(p => p["NOTES"].Equals(_editingRows[0]["NOTES"]))) &&
                (_editingRows[0]["NOTES"] != DBNull.Value))
                _NOTES = (string)_editingRows[0]["NOTES"];

            if ((_editingRows.All(p => p["PRICE1"].Equals(_editingRows[0]["PRICE1"]))) &&
                (_editingRows[0]["PRICE1"] != DBNull.Value))
                _PRICE1 = (decimal)_editingRows[0]["PRICE1"];

            if ((_editingRows.All(p => p["PRICE2"].Equals(_editingRows[0]["PRICE2"]))) &&
                (_editingRows[0]["PRICE2"] != DBNull.Value))
                _PRICE2 = (decimal)_editingRows[0]["PRICE2"];

            if ((_editingRows.All(p => p["PRICE3"].Equals(_editingRows[0]["PRICE3"]))) &&
                (_editingRows[0]["PRICE3"] != DBNull.Value))
                _PRICE3 = (decimal)_editingRows[0]["PRICE3"];

            if ((_editingRows.All(p => p["PRICE4"].Equals(_editingRows[0]["PRICE4"]))) &&
                (_editingRows[0]["PRICE4"] != DBNull.Value))
                _PRICE4 = (decimal)_editingRows[0]["PRICE4"];

            if ((_editingRows.All(p => p["PRICE5"].Equals(_editingRows[0]["PRICE5"]))) &&
                (_editingRows[0]["PRICE5"] != DBNull.Value))
                _PRICE5 = (decimal)_editingRows[0]["PRICE5"];

            // Time frames are compared as whole strings, so rows that differ in any position leave
            // the cache null, which the TimeTable getter then shows as all '0'.
            if ((_editingRows.All(p => p["TIMEFRAMES"].Equals(_editingRows[0]["TIMEFRAMES"]))) &&
                (_editingRows[0]["TIMEFRAMES"] != DBNull.Value))
                _TIMEFRAMES = (string)_editingRows[0]["TIMEFRAMES"];          
        } 
        #endregion


    }
} 
