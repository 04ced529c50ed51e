namespace Bramelor.Data
{
    /// <summary>
    /// Names of database objects as each data provider knows them.
    /// </summary>
    public class MappingSchema
    {
        private static readonly MappingSchema _default = new MappingSchema();

        public static MappingSchema Default
        {
            get { return _default; }
        }

        /// <summary>
        /// Every provider here calls a stored procedure by the name the code gives it.
        /// </summary>
        public string GetSqlProviderName(string providerName, string name)
        {
            return name;
        }
    }
}
