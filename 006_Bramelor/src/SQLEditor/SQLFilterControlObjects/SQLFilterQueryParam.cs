namespace Bramelor.SQLEditor.SQLFilterControlObjects
{
    /// <summary>
    /// One condition of a query filter: column, operation, one or two values, and the AND/OR link
    /// to the next condition.
    /// </summary>
    public class SQLFilterQueryParam
    {
        /// <summary>
        /// Параметр
        /// </summary>
        public string Param { get; set; }

        /// <summary>
        /// Операция
        /// </summary>
        public string Operation { get; set; }

        /// <summary>
        /// Первое значение
        /// </summary>
        public string V1 { get; set; }

        /// <summary>
        /// Второе значение, при необходимости
        /// </summary>
        public string V2 { get; set; }

        /// <summary>
        /// Логическая связка (AND/OR)
        /// </summary>
        public string AndOr { get; set; }
    }
}
