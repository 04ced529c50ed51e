/*
 * Represents the import-rates window node. It reports whether its control exists and holds the
 * arguments the task was started with.
 */
using Bramelor.Application;

namespace Bramelor.Interconnect.App
{
    public class ImportRatesInfrastructure : ApplicationWindowInfrastructure<ImportRatesWindow>
    {
        /// <summary>
        /// ActivateImportRates sets this before activating; it is null when no arguments were
        /// given.
        /// </summary>
        string[] _externalInitArgs;

        public ImportRatesInfrastructure(ImportRatesTree tree)
            : base(tree)
        {
        }

        public bool UICreated
        {
            get
            {
                return GetApplicationControlBase() != null;
            }
        }

        public string[] ExternalInitArgs
        {
            get { return _externalInitArgs; }
            set { _externalInitArgs = value; }
        }
    }
}
