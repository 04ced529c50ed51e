using System.Collections.Generic;
using BLToolkit.DataAccess;
using Bramelor.Data;
using Bramelor.Interconnect.App.ObjectModel;

namespace Bramelor.Interconnect.App.BusinessLogic.DataAccess
{
    /// <summary>
    /// The currencies (CURRENCY_TYPES), each mapped by its code and print code.
    /// </summary>
    public abstract class CurrencyRateAccessor : DataAccessor<CurrencyRate>
    {
        [SqlQueryExtension("select * from {schema}.currency_types")]
        public abstract List<CurrencyRate> GetAllRates();
    }
}
