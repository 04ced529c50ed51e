/*
 * Maps a currency row to an object through BLToolkit attributes, keyed by the CURRENCY_CODE
 * column, and uses that code as both the combo-editor key and the display text.
 */
using BLToolkit.DataAccess;
using BLToolkit.Mapping;
using Bramelor.UI.Editors;

namespace Bramelor.Interconnect.App.ObjectModel
{
    public class CurrencyRate : IComboEditValue
    {
        [PrimaryKey]
        [MapField("CURRENCY_CODE")]
        public string CurrencyCode { get; set; }

        [MapField("CURRENCY_PRINT_CODE")]
        public string CurrencyPrintCode { get; set; }

        public override string ToString()
        {
            return CurrencyCode;
        }

        #region IComboEditValue Members

        /// <summary>
        /// Key reads and writes CurrencyCode directly, so setting either one changes both.
        /// </summary>
        public string Key
        {
            get { return CurrencyCode; }
            set { CurrencyCode = value; }
        }

        #endregion
    }
}
