/*
 * Returns all currency rates by delegating to a CurrencyRateAccessor obtained from BLToolkit's
 * DataAccessor.
 */
#region Using Directives
using System.Collections.Generic;
using BLToolkit.DataAccess;
using Bramelor.Interconnect.App.BusinessLogic.DataAccess;
using Bramelor.Interconnect.App.ObjectModel;
#endregion

namespace Bramelor.Interconnect.App.BusinessLogic
{
    public static class CurrencyRateManager
    {
        /// <summary>
        /// A new accessor instance is created on every access; none is cached or shared between
        /// calls.
        /// </summary>
        private static CurrencyRateAccessor Accessor
        {
            get
            {
                return DataAccessor.CreateInstance<CurrencyRateAccessor>();
            }
        }

        public static List<CurrencyRate> GetAllRates()
        {
            return Accessor.GetAllRates();
        }
    }
}
