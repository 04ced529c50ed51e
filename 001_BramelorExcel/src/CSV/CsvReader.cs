using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Bramelor.Excel.CSV
{
    /// <summary>
    /// Reads delimited text record by record. A field may be quoted with '"', and then holds
    /// delimiters, line breaks and doubled quotes; empty lines are skipped. Every record must have
    /// as many fields as the header (or, without one, the first record): a record with more, or
    /// with fewer under MissingFieldAction.ParseError, or with broken quoting, is a parse error,
    /// handled as DefaultParseErrorAction says.
    /// </summary>
    public sealed class CsvReader : IDisposable
    {
        private TextReader reader;
        private readonly bool hasHeaders;
        private readonly char delimiter;
        private string[] headers;
        private string[] record;
        private int fieldCount = -1;
        private long recordIndex = -1;
        private int line;

        public CsvReader(TextReader reader, bool hasHeaders, char delimiter)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            this.reader = reader;
            this.hasHeaders = hasHeaders;
            this.delimiter = delimiter;
            DefaultParseErrorAction = ParseErrorAction.RaiseEvent;
            MissingFieldAction = MissingFieldAction.ParseError;
        }

        public ParseErrorAction DefaultParseErrorAction { get; set; }

        public MissingFieldAction MissingFieldAction { get; set; }

        /// <summary>
        /// Raised for a parse error under ParseErrorAction.RaiseEvent; the faulty record is then
        /// skipped. With no handler the error is thrown.
        /// </summary>
        public event EventHandler<ParseErrorEventArgs> ParseError;

        /// <summary>
        /// Zero-based index of the current record among those read, the header not counted; -1
        /// before the first.
        /// </summary>
        public long CurrentRecordIndex
        {
            get { return recordIndex; }
        }

        public int FieldCount
        {
            get
            {
                ReadHeaders();
                return fieldCount;
            }
        }

        /// <summary>
        /// A copy of the header's fields; empty when the reader has no header.
        /// </summary>
        public string[] GetFieldHeaders()
        {
            ReadHeaders();
            return headers == null ? new string[0] : (string[])headers.Clone();
        }

        public bool ReadNextRecord()
        {
            ReadHeaders();
            while (true)
            {
                string error;
                string[] fields = ReadRecord(out error);
                if (fields == null && error == null)
                {
                    record = null;
                    return false;
                }
                if (error == null && fieldCount < 0)
                    fieldCount = fields.Length;
                if (error == null && fields.Length < fieldCount && MissingFieldAction != MissingFieldAction.ParseError)
                {
                    string[] padded = new string[fieldCount];
                    fields.CopyTo(padded, 0);
                    for (int i = fields.Length; i < fieldCount; i++)
                        padded[i] = MissingFieldAction == MissingFieldAction.ReplaceByEmpty ? string.Empty : null;
                    fields = padded;
                }
                if (error == null && fields.Length != fieldCount)
                    error = string.Format("The record ending at line {0} has {1} fields where {2} are expected.", line, fields.Length, fieldCount);
                if (error == null)
                {
                    record = fields;
                    recordIndex++;
                    return true;
                }
                OnParseError(new FormatException(error));
            }
        }

        public void CopyCurrentRecordTo(string[] array)
        {
            if (record == null)
                throw new InvalidOperationException("There is no current record.");
            if (array == null)
                throw new ArgumentNullException("array");
            if (array.Length < record.Length)
                throw new ArgumentException("The array is shorter than the record.", "array");
            record.CopyTo(array, 0);
        }

        public void Dispose()
        {
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
        }

        private void ReadHeaders()
        {
            if (!hasHeaders || headers != null)
                return;
            string error;
            headers = ReadRecord(out error);
            if (error != null)
            {
                headers = null;
                throw new FormatException(error);
            }
            if (headers == null)
                headers = new string[0];
            fieldCount = headers.Length;
        }

        private void OnParseError(FormatException error)
        {
            switch (DefaultParseErrorAction)
            {
                case ParseErrorAction.AdvanceToNextLine:
                    return;
                case ParseErrorAction.RaiseEvent:
                    EventHandler<ParseErrorEventArgs> handler = ParseError;
                    if (handler == null)
                        throw error;
                    handler(this, new ParseErrorEventArgs(error));
                    return;
                default:
                    throw error;
            }
        }

        /// <summary>
        /// The next non-empty record's fields, or null at the end of the text. On broken quoting
        /// the rest of the line is passed over and error tells why.
        /// </summary>
        private string[] ReadRecord(out string error)
        {
            error = null;
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            bool afterQuote = false;
            int c = reader.Read();
            while (c == '\r' || c == '\n')
            {
                if (c == '\n' || reader.Peek() != '\n')
                    line++;
                c = reader.Read();
            }
            if (c == -1)
                return null;
            line++;
            while (true)
            {
                if (quoted)
                {
                    if (c == -1)
                    {
                        error = string.Format("A quoted field opened before line {0} is not closed.", line);
                        return fields.ToArray();
                    }
                    if (c == '"')
                    {
                        if (reader.Peek() == '"')
                        {
                            reader.Read();
                            field.Append('"');
                        }
                        else
                        {
                            quoted = false;
                            afterQuote = true;
                        }
                    }
                    else
                    {
                        if (c == '\n' || (c == '\r' && reader.Peek() != '\n'))
                            line++;
                        field.Append((char)c);
                    }
                }
                else if (c == delimiter)
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                    afterQuote = false;
                }
                else if (c == '\r' || c == '\n' || c == -1)
                {
                    if (c == '\r' && reader.Peek() == '\n')
                        reader.Read();
                    fields.Add(field.ToString());
                    return fields.ToArray();
                }
                else if (afterQuote)
                {
                    error = string.Format("Line {0} has text after a field's closing quote.", line);
                    while (c != '\r' && c != '\n' && c != -1)
                        c = reader.Read();
                    if (c == '\r' && reader.Peek() == '\n')
                        reader.Read();
                    return fields.ToArray();
                }
                else if (c == '"' && field.Length == 0)
                {
                    quoted = true;
                }
                else
                {
                    field.Append((char)c);
                }
                c = reader.Read();
            }
        }
    }

    public sealed class ParseErrorEventArgs : EventArgs
    {
        private readonly FormatException error;

        public ParseErrorEventArgs(FormatException error)
        {
            this.error = error;
        }

        public FormatException Error
        {
            get { return error; }
        }
    }
}
