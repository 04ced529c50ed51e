using System.Data;

using Oracle.DataAccess.Client;

namespace Bramelor.Application
{
    /// <summary>Обертка для DDTek Oracle.</summary>
    internal sealed class ODPConnectionWrapper : ConnectionWrapper<OracleConnection>
    {
        #region Overrides

        protected override IDbCommand CreateCommand()
        {
            return new ODPCommandWrapper(this);
        }

        protected override IDbTransaction BeginTransaction(IsolationLevel il)
        {
            return new ODPTransactionWrapper(this, il);
        }

        #endregion
    }
}
