/*
 * Reads DataRow columns so deleted rows stay readable: a Deleted row has no current version, so
 * its Original values are returned instead of throwing.
 */
using System;
using System.Data;

namespace Bramelor.UI
{
    public static class RowExtension
    {
        public static bool IsDBNull(this System.Data.DataRow row, string column)
        {
            return row.GetValue(column) is System.DBNull;
        }
        public static object GetValue(this System.Data.DataRow row, string column)
        {
            if (row.RowState == DataRowState.Deleted)
                return row[column, DataRowVersion.Original];
            else
                return row[column];
        }
        public static T GetValue<T>(this System.Data.DataRow row, string column)
        {
            // Unboxing cast: a DBNull cell or a mismatched type throws InvalidCastException, so
            // check IsDBNull first.
            if (row.RowState == DataRowState.Deleted)
                return (T)row[column, DataRowVersion.Original];
            else
                return (T)row[column];
        }
    }
}
