/*
 * Binds the generic command wrapper to the Oracle client command, connection and transaction
 * types, and is constructed from an ODPConnectionWrapper.
 */
using Oracle.DataAccess.Client;

namespace Bramelor.Application
{
    /// <summary>Обертка для DDTek Oracle.</summary>
    internal sealed class ODPCommandWrapper : CommandWrapper<OracleCommand, ConnectionWrapper<OracleConnection>, OracleConnection, ODPTransactionWrapper, OracleTransaction>
    {
        #region Constructor

        internal ODPCommandWrapper(ODPConnectionWrapper connection) : base(connection)
        {
        }

        #endregion
    }
}
