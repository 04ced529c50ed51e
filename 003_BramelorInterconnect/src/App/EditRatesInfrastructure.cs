/*
 * Represents the edit-rates window node, which serves as the root of the import tree. It reports
 * whether its control exists and carries an optional supplier-rates setting.
 */
using Bramelor.Application;

namespace Bramelor.Interconnect.App
{
    public class EditRatesInfrastructure : ApplicationWindowInfrastructure<EditRatesWindow>
    {
        /// <summary>
        /// Null means the setting was never given.
        /// </summary>
        bool? _initParamSupplierRates;

        public EditRatesInfrastructure(ImportRatesTree tree) : base(tree) { }

        public bool UICreated
        {
            get
            {
                // False until the base returns a control.
                return GetApplicationControlBase() != null;
            }
        }

        public bool? InitParamSupplierRates
        {
            get { return _initParamSupplierRates; }
            set { _initParamSupplierRates = value; }
        }
    }
}
