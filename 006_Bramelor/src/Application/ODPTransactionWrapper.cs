/*
 * Binds the generic transaction wrapper to OracleTransaction, starting a transaction at the given
 * isolation level on the real connection of an ODPConnectionWrapper.
 */
using System.Data;

using Oracle.DataAccess.Client;

namespace Bramelor.Application
{
    /// <summary>Обертка для DDTek Oracle.</summary>
    internal sealed class ODPTransactionWrapper : TransactionWrapper<OracleTransaction, ConnectionWrapper<OracleConnection>, OracleConnection>
    {
        #region Constructor

        internal ODPTransactionWrapper(ODPConnectionWrapper connection, IsolationLevel il) : base(connection, il)
        {
        }

        #endregion
    }
}
