/*
 * Holds the country details for one rates row in three parallel groups of name, area and type
 * (primary, specified and less-digits), along with the country code, the owning RatesDataSet and
 * the row itself. The constructor captures the row, and SetRowAsModified uses it to flag the row
 * in the data set's change tracking.
 */
using System.Data;

namespace Bramelor.Interconnect.App
{
    public class EditRatesUserControlCountryInfo
    {
        private string _countryCode = null;
        private RatesDataSet _dataSet = null;
        private RatesDataSet.RATESRow _modifedRow = null;

        /// <summary>
        /// Stores the references as given, with no null checks; a null row only fails when
        /// SetRowAsModified dereferences it.
        /// </summary>
        public EditRatesUserControlCountryInfo(string countryCode, RatesDataSet dataSet, RatesDataSet.RATESRow row)
        {
            _countryCode = countryCode;
            _dataSet = dataSet;
            _modifedRow = row;
        }

        public string PrimaryCountryName
        {
            get;
            set;
        }

        public string PrimaryArea
        {
            get;
            set;
        }

        public string PrimaryType
        {
            get;
            set;
        }

        public string SpecifiedCountryName
        {
            get;
            set;
        }

        public string SpecifiedArea
        {
            get;
            set;
        }

        public string SpecifiedType
        {
            get;
            set;
        }

        public string LessDigitsCode
        {
            get;
            set;
        }

        public string LessDigitsCountryName
        {
            get;
            set;
        }

        public string LessDigitsArea
        {
            get;
            set;
        }

        public string LessDigitsType
        {
            get;
            set;
        }

        public bool IsCountryExists
        {
            get;
            set;
        }

        /// <summary>
        /// Copies the less-digits name through the CurrentCountryName setter, so the effect is
        /// whatever that setter does.
        /// </summary>
        public void SetLessDigitsCountryNameAsCurrent()
        {
            CurrentCountryName = LessDigitsCountryName;
        }

        public string CurrentCountryName
        {
            get 
            {
                return "Hello";                
            }
            set 
            {                
            }
        }

        public string CurrentArea
        {
            get
            {
                return "Hello";
            }
            set
            {
            }
        }

        public string CurrentType
        {
            get
            {
                return "Hello";
            }
            set
            {
            }
        }

        /// <summary>
        /// DataRow.SetModified is meant for an unchanged row, so the guard keeps an already
        /// Modified row from being marked again; the row then shows up as Modified to GetChanges
        /// and update logic.
        /// </summary>
        private void SetRowAsModified()
        {
            if (_modifedRow.RowState != DataRowState.Modified)
                _modifedRow.SetModified();
        }

        private void CreateNewCountryIfNeeded(string countryCode)
        {                    
        }
    }
}
