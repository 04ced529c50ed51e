using System;
using System.Data;
using System.Globalization;
using System.IO;

namespace Bramelor.Excel.CSV
{
    /// <summary>
    /// Writes table columns as delimited text, one line a row, in the form CsvReader reads.
    /// </summary>
    public static class CsvWriter
    {
        private static CultureInfo currentCulture = CultureInfo.CurrentCulture;

        /// <summary>
        /// Formats numbers and dates; it stays in effect for later writes.
        /// </summary>
        public static CultureInfo CurrentCulture
        {
            get { return currentCulture; }
            set { currentCulture = value ?? CultureInfo.CurrentCulture; }
        }

        /// <summary>
        /// Writes the named columns of every row that is not deleted, after a line of their names
        /// when includeHeader is set. With quoteAll every field is quoted; otherwise only a field
        /// holding the separator, a quote or a line break.
        /// </summary>
        public static void WriteToStream(TextWriter writer, DataTable table, string[] columnNames, bool includeHeader, bool quoteAll, string separator)
        {
            if (includeHeader)
            {
                for (int i = 0; i < columnNames.Length; i++)
                    WriteField(writer, columnNames[i], i == 0, quoteAll, separator);
                writer.WriteLine();
            }
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                for (int i = 0; i < columnNames.Length; i++)
                {
                    object value = row[columnNames[i]];
                    string text = value == null || value == DBNull.Value ? string.Empty
                        : value is IFormattable ? ((IFormattable)value).ToString(null, currentCulture) : value.ToString();
                    WriteField(writer, text, i == 0, quoteAll, separator);
                }
                writer.WriteLine();
            }
        }

        private static void WriteField(TextWriter writer, string text, bool first, bool quoteAll, string separator)
        {
            if (!first)
                writer.Write(separator);
            if (quoteAll || text.Contains(separator) || text.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0)
                writer.Write("\"" + text.Replace("\"", "\"\"") + "\"");
            else
                writer.Write(text);
        }
    }
}
