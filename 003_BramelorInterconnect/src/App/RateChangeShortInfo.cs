/*
 * Wraps one row of the rates changes dataset as an editable object for a property grid: every
 * property reads or writes one named column of that same DataRow, so edits go straight into the
 * row and the object keeps no values of its own. Nullable properties turn DBNull into null on
 * read; string setters store null or empty text as DBNull, while decimal and date setters store
 * only null as DBNull. The ReadOnly, Browsable, TypeConverter, Editor and DisplayName attributes
 * only steer how a grid shows and edits each value, and no property checks ranges or relations
 * between columns.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using Bramelor.Interconnect.App.ObjectModel;
#endregion

namespace Bramelor.Interconnect.App
{
    public class RateChangeShortInfo
    {
        /// <summary>
        /// Column names for Rounding, DialCode and SourceDescription are kept as constants; every
        /// other property spells its column name inline, so renaming a column means editing those
        /// string literals as well.
        /// </summary>
        private const string _billingIncrementIndex = "BILLING_INCREMENT";
        private const string _dialCodeIndex = "DIAL_CODE";
        private const string _sourceDescriptionIndex = "SOURCE_DESCRIPTION";

        /// <summary>
        /// The row that every property reads and writes; it is shared with the dataset, so changes
        /// made to the row elsewhere show up here at once.
        /// </summary>
        private DataRow _dataRow = null;
        private List<Rounding> _roundings = null;

        /// <summary>
        /// Keeps the row as given, with no checks: a null row only fails with
        /// NullReferenceException once a property is first read or written.
        /// </summary>
        public RateChangeShortInfo(RatesChangesDataSet.RATES_CHANGESRow descriptionDataRow, List<Rounding> _roundings)
        {
            _dataRow = descriptionDataRow;
            this._roundings = _roundings;
        }

        /// <summary>
        /// Cast straight to decimal, so reading throws InvalidCastException if CHANGE_ID holds
        /// DBNull; ReadOnly(true) only stops grid editing, and the setter still writes when called
        /// from code.
        /// </summary>
        [ReadOnly(true)]
        public decimal ChangeId
        {
            get
            {
                return (decimal)_dataRow["CHANGE_ID"];
            }
            set
            {
                _dataRow["CHANGE_ID"] = value;
            }
        }

        /// <summary>
        /// Same non-nullable read as ChangeId: a DBNull GWGR_ID throws on read instead of returning
        /// a default.
        /// </summary>
        [ReadOnly(true)]
        public decimal GwgrId
        {
            get
            {
                return (decimal)_dataRow["GWGR_ID"];
            }
            set
            {
                _dataRow["GWGR_ID"] = value;
            }
        }

        /// <summary>
        /// Non-nullable: the column must hold a decimal, since the unboxing cast accepts neither
        /// DBNull nor another numeric type such as int.
        /// </summary>
        [ReadOnly(true)]
        public decimal Direction
        {
            get
            {
                return (decimal)_dataRow["DIRECTION"];
            }
            set
            {
                _dataRow["DIRECTION"] = value;
            }
        }

        /// <summary>
        /// Null and "" both become DBNull, so setting "" and reading back yields null rather than
        /// an empty string.
        /// </summary>
        public string CurrencyCode
        {
            get
            {
                return _dataRow["CURRENCY_CODE"] is DBNull ? null : (string)_dataRow["CURRENCY_CODE"];
            }
            set
            {
                if (string.IsNullOrEmpty(value)) _dataRow["CURRENCY_CODE"] = DBNull.Value;
                else _dataRow["CURRENCY_CODE"] = value;
            }
        }

        /// <summary>
        /// Displayed as Billing Increment; BillingIncrementConverter controls how the value is shown and
        /// entered.
        /// </summary>
        [TypeConverter(typeof(BillingIncrementConverter))]
        [DisplayName("Billing Increment")]
        public decimal? Rounding
        {
            // The value lives in BILLING_INCREMENT even though the property is named Rounding;
            // DBNull reads as null.
            get
            {
                return _dataRow[_billingIncrementIndex] is DBNull ? null : (decimal?)_dataRow[_billingIncrementIndex];

            }
            set
            {
                // Only null becomes DBNull; zero is a real value, stored as 0 and read back as 0.
                if (value == null)
                    _dataRow[_billingIncrementIndex] = DBNull.Value;
                else
                    _dataRow[_billingIncrementIndex] = value;
            }
        }

        /// <summary>
        /// Shared pattern for the decimal? and DateTime? properties below: DBNull reads as null and
        /// null writes DBNull, with any other value written unchanged.
        /// </summary>
        public decimal? ConnectionFee
        {
            get
            {
                return _dataRow["CONNECTION_FEE"] is DBNull ? null : (decimal?)_dataRow["CONNECTION_FEE"];
            }
            set
            {
                if (value == null)
                    _dataRow["CONNECTION_FEE"] = DBNull.Value;
                else
                    _dataRow["CONNECTION_FEE"] = value;
            }
        }

        /// <summary>
        /// The column value is unboxed straight to decimal?, so APPLICABLE_TAXES must have a
        /// decimal DataType; an int or double column would throw InvalidCastException on read.
        /// </summary>
        public decimal? ApplicableTaxes
        {
            get
            {
                return _dataRow["APPLICABLE_TAXES"] is DBNull ? null : (decimal?)_dataRow["APPLICABLE_TAXES"];
            }
            set
            {
                if (value == null)
                    _dataRow["APPLICABLE_TAXES"] = DBNull.Value;
                else
                    _dataRow["APPLICABLE_TAXES"] = value;
            }
        }

        /// <summary>
        /// The row keeps the numeric code; ChargingTypeConverter is what a property grid uses to
        /// display and parse it.
        /// </summary>
        [TypeConverter(typeof(ChargingTypeConverter))]
        public decimal? ChargingType
        {
            get
            {
                return _dataRow["CHARGING_TYPE"] is DBNull ? null : (decimal?)_dataRow["CHARGING_TYPE"];
            }
            set
            {
                if (value == null)
                    _dataRow["CHARGING_TYPE"] = DBNull.Value;
                else
                    _dataRow["CHARGING_TYPE"] = value;
            }
        }

        /// <summary>
        /// DateTimeEditor is the UITypeEditor a property grid opens to edit the date; clearing it
        /// to null stores DBNull.
        /// </summary>
        [Editor(typeof(DateTimeEditor), typeof(UITypeEditor))]
        public DateTime? StartDate
        {
            get
            {
                return _dataRow["START_DATE"] is DBNull ? null : (DateTime?)_dataRow["START_DATE"];
            }
            set
            {
                if (value == null)
                    _dataRow["START_DATE"] = DBNull.Value;
                else
                    _dataRow["START_DATE"] = value;
            }
        }

        /// <summary>
        /// Written independently of StartDate: nothing here keeps the end date after the start date
        /// or requires both to be set.
        /// </summary>
        [Editor(typeof(DateTimeEditor), typeof(UITypeEditor))]
        public DateTime? EndDate
        {
            get
            {
                return _dataRow["END_DATE"] is DBNull ? null : (DateTime?)_dataRow["END_DATE"];
            }
            set
            {
                if (value == null)
                    _dataRow["END_DATE"] = DBNull.Value;
                else
                    _dataRow["END_DATE"] = value;
            }
        }

        /// <summary>
        /// PRICE1 to PRICE5 map one-to-one onto Price1 to Price5; none is derived from another or
        /// converted by CurrencyCode in this class.
        /// </summary>
        public decimal? Price1
        {
            get
            {
                return _dataRow["PRICE1"] is DBNull ? null : (decimal?)_dataRow["PRICE1"];
            }
            set
            {
                if (value == null)
                    _dataRow["PRICE1"] = DBNull.Value;
                else
                    _dataRow["PRICE1"] = value;
            }
        }

        public decimal? Price2
        {
            get
            {
                return _dataRow["PRICE2"] is DBNull ? null : (decimal?)_dataRow["PRICE2"];
            }
            set
            {
                if (value == null)
                    _dataRow["PRICE2"] = DBNull.Value;
                else
                    _dataRow["PRICE2"] = value;
            }
        }

        public decimal? Price3
        {
            get
            {
                return _dataRow["PRICE3"] is DBNull ? null : (decimal?)_dataRow["PRICE3"];
            }
            set
            {
                if (value == null)
                    _dataRow["PRICE3"] = DBNull.Value;
                else
                    _dataRow["PRICE3"] = value;
            }
        }

        public decimal? Price4
        {
            get
            {
                return _dataRow["PRICE4"] is DBNull ? null : (decimal?)_dataRow["PRICE4"];
            }
            set
            {
                if (value == null)
                    _dataRow["PRICE4"] = DBNull.Value;
                else
                    _dataRow["PRICE4"] = value;
            }
        }

        public decimal? Price5
        {
            get
            {
                return _dataRow["PRICE5"] is DBNull ? null : (decimal?)_dataRow["PRICE5"];
            }
            set
            {
                if (value == null)
                    _dataRow["PRICE5"] = DBNull.Value;
                else
                    _dataRow["PRICE5"] = value;
            }
        }

        /// <summary>
        /// Hidden from the grid and marked read-only, and the setter writes the value unchanged:
        /// unlike CurrencyCode and the Aux columns, an empty string is stored as "" and reads back
        /// as "", not null.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public string TimeFrames
        {
            get
            {
                return _dataRow["TIMEFRAMES"] is DBNull ? null : (string)_dataRow["TIMEFRAMES"];
            }
            set
            {
                _dataRow["TIMEFRAMES"] = value;
            }
        }

        /// <summary>
        /// Read and written as a plain nullable decimal; this class gives its values no meaning and
        /// accepts any number.
        /// </summary>
        public decimal? Properties
        {
            get
            {
                return _dataRow["PROPERTIES"] is DBNull ? null : (decimal?)_dataRow["PROPERTIES"];
            }
            set
            {
                if (value == null)
                    _dataRow["PROPERTIES"] = DBNull.Value;
                else
                    _dataRow["PROPERTIES"] = value;
            }
        }

        /// <summary>
        /// Any decimal or null is accepted; no set of allowed mode values is enforced here.
        /// </summary>
        public decimal? ChangeMode
        {
            get
            {
                return _dataRow["CHANGE_MODE"] is DBNull ? null : (decimal?)_dataRow["CHANGE_MODE"];
            }
            set
            {
                if (value == null)
                    _dataRow["CHANGE_MODE"] = DBNull.Value;
                else
                    _dataRow["CHANGE_MODE"] = value;
            }
        }

        /// <summary>
        /// Aux1 to Aux10 follow CurrencyCode's rule: null or "" writes DBNull, but whitespace such
        /// as " " is kept, because IsNullOrEmpty doesn't trim.
        /// </summary>
        public string Aux1
        {
            get
            {
                return _dataRow["AUX1"] is DBNull ? null : (string)_dataRow["AUX1"];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _dataRow["AUX1"] = DBNull.Value;
                else
                    _dataRow["AUX1"] = value;
            }
        }

        public string Aux2
        {
            get
            {
                return _dataRow["AUX2"] is DBNull ? null : (string)_dataRow["AUX2"];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _dataRow["AUX2"] = DBNull.Value;
                else
                    _dataRow["AUX2"] = value;
            }
        }

        public string Aux3
        {
            get
            {
                return _dataRow["AUX3"] is DBNull ? null : (string)_dataRow["AUX3"];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _dataRow["AUX3"] = DBNull.Value;
                else
                    _dataRow["AUX3"] = value;
            }
        }

        public string Aux4
        {
            get
            {
                return _dataRow["AUX4"] is DBNull ? null : (string)_dataRow["AUX4"];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _dataRow["AUX4"] = DBNull.Value;
                else
                    _dataRow["AUX4"] = value;
            }
        }

        public string Aux5
        {
            get
            {
                return _dataRow["AUX5"] is DBNull ? null : (string)_dataRow["AUX5"];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _dataRow["AUX5"] = DBNull.Value;
                else
                    _dataRow["AUX5"] = value;
            }
        }

        public string Aux6
        {
            get
            {
                return _dataRow["AUX6"] is DBNull ? null : (string)_dataRow["AUX6"];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _dataRow["AUX6"] = DBNull.Value;
                else
                    _dataRow["AUX6"] = value;
            }
        }

        public string Aux7
        {
            get
            {
                return _dataRow["AUX7"] is DBNull ? null : (string)_dataRow["AUX7"];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _dataRow["AUX7"] = DBNull.Value;
                else
                    _dataRow["AUX7"] = value;
            }
        }

        public string Aux8
        {
            get
            {
                return _dataRow["AUX8"] is DBNull ? null : (string)_dataRow["AUX8"];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _dataRow["AUX8"] = DBNull.Value;
                else
                    _dataRow["AUX8"] = value;
            }
        }

        public string Aux9
        {
            get
            {
                return _dataRow["AUX9"] is DBNull ? null : (string)_dataRow["AUX9"];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _dataRow["AUX9"] = DBNull.Value;
                else
                    _dataRow["AUX9"] = value;
            }
        }

        public string Aux10
        {
            get
            {
                return _dataRow["AUX10"] is DBNull ? null : (string)_dataRow["AUX10"];
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _dataRow["AUX10"] = DBNull.Value;
                else
                    _dataRow["AUX10"] = value;
            }
        }

        /// <summary>
        /// Hidden from the grid and read with a non-nullable cast through the DIAL_CODE constant,
        /// so a DBNull dial code throws on read.
        /// </summary>
        [Browsable(false)]
        public decimal DialCode
        {
            get
            {
                return (decimal)_dataRow[_dialCodeIndex];
            }
            set
            {
                _dataRow[_dialCodeIndex] = value;
            }
        }

        /// <summary>
        /// Hidden from the grid; DBNull reads as null, yet the setter stores its value unchanged,
        /// so an empty description stays "" instead of becoming DBNull.
        /// </summary>
        [Browsable(false)]
        public string SourceDescription
        {
            get
            {
                return _dataRow[_sourceDescriptionIndex] is DBNull ? null : (string)_dataRow[_sourceDescriptionIndex];
            }
            set
            {
                _dataRow[_sourceDescriptionIndex] = value;
            }
        }
    }
}
