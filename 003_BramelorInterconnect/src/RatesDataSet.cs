/*
 * Adds per-instance state to RatesDataSet: a static schema name, an async-fill flag, a per-table
 * map from columns to expression strings, a row-notification counter and a flag for stopping an
 * apply operation.
 */
using System.Collections.Generic;


namespace Bramelor.Interconnect
{
    public partial class RatesDataSet : IRatesDataSetParams
    {

        #region свойства обращения
        public readonly static string shemaName = "Bramelor.Operator.Port.Rates.Subscriber.RatesDataSet.xsd";
        #endregion //!Свойства обращения


        #region Делаем заполнение таблиц ассинхронным

        /// <summary>
        /// Starts false, so table filling stays synchronous until something sets it.
        /// </summary>
        private bool referBooksAsync = false;

        #endregion




        #region ExpressionsList

        // Обязательно надо инициализировать выражения после EndInit

        Dictionary<System.Data.DataTable, Dictionary<System.Data.DataColumn, string>> expressionsList = new Dictionary<System.Data.DataTable, Dictionary<System.Data.DataColumn, string>>();
        #endregion //! ExpressionsList



        private int _currentRowNotificationNumber = 0;
        private bool _breakApplyOperation = false;




    }
}
