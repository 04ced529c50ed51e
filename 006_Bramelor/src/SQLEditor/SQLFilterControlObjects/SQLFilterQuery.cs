/*
 * Holds a named filter query and a BindingList of its parameters, so bound controls see parameter
 * additions and removals; ToString returns QueryName so lists show the name.
 */
using System.ComponentModel;
using BLToolkit.DataAccess;
using BLToolkit.Mapping;
using BLToolkit.Reflection;
using System.Xml.Serialization;

namespace Bramelor.SQLEditor.SQLFilterControlObjects
{
    public class SQLFilterQuery
    {
        private string GetQueryValue(string tableName)
        {
            // Builds a plain SELECT * statement by inserting tableName as given.
            return string.Format("SELECT * FROM {0}",tableName);
        }

        public string QueryName { get; set; }

        public BindingList<SQLFilterQueryParam> sqlFilterQueryParams = new BindingList<SQLFilterQueryParam>();

        public override string ToString()
        {
            return QueryName;
        }
    }
}
