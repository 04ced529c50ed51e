using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Interop = Bramelor.Excel.Interop;

namespace Bramelor.Excel.Interop
{
    /// <summary>
    /// Implements extension methods for excel addin development
    /// </summary>
    public static class ExcelExtensions
    {
        /// <summary>
        /// Offsets the row and column by a certain amount.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="rowOffset">The row offset.</param>
        /// <param name="columnOffset">The column offset.</param>
        /// <returns></returns>
        public static Range Offset(this Range range, int rowOffset, int columnOffset)
        {
            // Offset is a parameterized property, so it is read late-bound with GetProperty and
            // the two offsets in this order.
            object[] parm = { rowOffset, columnOffset };
            var result = range.GetType().InvokeMember("Offset",
                      BindingFlags.GetProperty,
                      null,
                      range,
                      parm);

            // Returns null rather than throwing when the call yields something that is not a
            // Range.
            return result as Range;
        }

        /// <summary>
        /// Resize the range to the specified row and column count
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="rowSize">Size of the row.</param>
        /// <param name="columnSize">Size of the column.</param>
        /// <returns></returns>
        public static Range Resize(this Range range, int rowSize, int columnSize)
        {
            // Arguments are positional: row count first, then column count.
            object[] parm ={ rowSize, columnSize };
            var result = range.GetType().InvokeMember("Resize",
                                  BindingFlags.GetProperty,
                                  null,
                                  range,
                                  parm);
            // Returns null rather than throwing when the call yields something that is not a
            // Range.
            return result as Range;
        }

        /// <summary>
        /// Tries the type of the get typed value.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="range">The range.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static bool TryGetTypedValue<T>(this Range range, out T value)
        {
            // On failure the caller gets default(T), so a false result is the only reliable
            // signal.
            value = default(T);
            try
            {
                value = range.GetTypedValue<T>();
                return true;
            }
            catch
            {
                // Any exception means false, including an empty cell and a failed conversion.
                return false;
            }
        }

        /// <summary>
        /// Get the range value as the specific data type.
        /// </summary>
        /// <typeparam name="T">The Data type to return.</typeparam>
        /// <param name="range">The range to return.</param>
        /// <returns></returns>
        public static T GetTypedValue<T>(this Range range)
        {
            object val = range.Value;
            if (val == null)
            {
                // An empty cell is reported as an exception, so no default value is invented for
                // it.
                throw new NullReferenceException();
            }
            Type t = typeof(T);
            // An exact type match skips conversion and returns the stored object unchanged.
            if (val.GetType() == t)
            {
                return (T)val;
            }
            try
            {
                // Convert.ChangeType without a format provider uses the current thread culture for
                // strings and numbers.
                return (T)Convert.ChangeType(val, t);
            }
            catch
            {
                // Only string gets a real fallback; for any other T the cast throws unless the
                // value is already assignable to T.
                if (t == typeof(string))
                {
                    val = val.ToString();
                }
                return (T)val;
            }
        }

        /// <summary>
        /// Tries the type of the get typed value.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="range">The range.</param>
        /// <param name="replaceList">The replace list.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static bool TryGetTypedValue<T>(this Range range, Dictionary<string, string> replaceList, out T value)
        {
            value = default(T);
            try
            {
                // Any failure, including a null replaceList, makes this return false.
                value = range.GetTypedValue<T>(replaceList);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Get the range value as the specific data type, applying the replace list when the direct conversion fails.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="range">The range.</param>
        /// <param name="replaceList">The replace list.</param>
        /// <returns></returns>
        public static T GetTypedValue<T>(this Range range, Dictionary<string, string> replaceList)
        {
            try
            {
                // The replace list is consulted only after the plain conversion fails.
                return range.GetTypedValue<T>();
            }
            catch (Exception)
            {
                // Throws again for an empty cell, so replacements never run on one.
                string strValue = range.GetTypedValue<string>();
                // Each pattern is applied to the result of the previous one, in dictionary
                // enumeration order, so overlapping patterns can depend on that order.
                foreach (var kvPair in replaceList)
                {
                    if (Regex.IsMatch(strValue, kvPair.Key))
                    {
                        // Keys are regular expressions, not literal text. For example, the pair
                        // "\s" to "" turns "1 000" into "1000", which then converts to the int
                        // 1000.
                        strValue = Regex.Replace(strValue, kvPair.Key, kvPair.Value);
                    }
                }
                // A failure here propagates; there is no further fallback.
                return (T)Convert.ChangeType(strValue, typeof(T));
            }
        }

        /// <summary>
        /// Gets the range.
        /// </summary>
        /// <param name="worksheet">The worksheet.</param>
        /// <param name="rangeNameOrAddress">The range name or address.</param>
        /// <returns></returns>
        public static Range GetRange(this Worksheet worksheet, string rangeNameOrAddress)
        {
            // Every comma becomes a semicolon before the lookup, so "A1,B2" is passed as "A1;B2";
            // names containing commas are altered too. A null argument throws here.
            rangeNameOrAddress = rangeNameOrAddress.Replace(',', ';');
            object[] parm = { rangeNameOrAddress};
            var result = worksheet.GetType().InvokeMember("Range",
                      BindingFlags.GetProperty,
                                      null,
                                      worksheet,
                                      parm);

            return result as Range;
        }

        /// <summary>
        /// Gets the range from the application.
        /// </summary>
        /// <param name="excelAppication">The excel appication.</param>
        /// <param name="rangeNameOrAddress">The range name or address.</param>
        /// <returns></returns>
        public static Range GetRange(this Application excelAppication, string rangeNameOrAddress)
        {
            // Every comma becomes a semicolon before the lookup, so "A1,B2" is passed as "A1;B2".
            // A null argument throws here.
            rangeNameOrAddress = rangeNameOrAddress.Replace(',', ';');
            object[] parm = { rangeNameOrAddress };
            var result = excelAppication.GetType().InvokeMember("Range",
                      BindingFlags.GetProperty,
                                      null,
                                      excelAppication,
                                      parm);

            return result as Range;
        }

        /// <summary>
        /// Creates a new workbook.
        /// </summary>
        /// <param name="workbooks">The workbooks.</param>
        /// <returns></returns>
        public static Workbook Add(this Workbooks workbooks)
        {
            // The null template makes the call below pass no arguments at all.
            return Add(workbooks, (string)null);
        }

        /// <summary>
        /// Invoke the add method with the specified template.
        /// </summary>
        /// <param name="workbooks">The workbooks.</param>
        /// <param name="template">The template.</param> 
        /// <returns></returns>
        public static Workbook Add(this Workbooks workbooks, string template)
        {
            //To ensure the assembly works cross culture, set the CurrentCulture to "en-US" for the duration of the invocation
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            // The culture change applies only to this thread and is undone in the finally block
            // even when the call throws.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            object result;
            try
            {
                object[] args = null;
                // A null and an empty template are treated alike, so Add receives no argument.
                if (!string.IsNullOrEmpty(template))
                {
                    args = new object[] { template };
                }
                result = workbooks.GetType().InvokeMember("Add",
                                            BindingFlags.InvokeMethod,
                                            null,
                                            workbooks,
                                            args);
            }
            finally
            {
                //Reset the application CultureInfo
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }
            
            return result as Workbook;
        }

        /// <summary>
        /// Open an existing workbook with the specified values
        /// </summary>
        /// <param name="workbooks">The workbooks.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="readOnly">IF set to <c>true</c> [read only].</param> 
        /// <returns></returns>
        public static Workbook Open(this Workbooks workbooks, string fileName, bool readOnly)
        {
            //To ensure the assembly works cross culture, set the CurrentCulture to "en-US" for the duration of the invocation
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            // The culture change applies only to this thread and is undone in the finally block
            // even when the call throws.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            object result;
            try
            {
                // Arguments are positional and must follow the parameter order of the Open method;
                // the second is always 0.
                object[] args = new object[3];
                args[0] = fileName;
                args[1] = 0;
                args[2] = readOnly;

                result = workbooks.GetType().InvokeMember("Open",
                                            BindingFlags.InvokeMethod,
                                            null,
                                            workbooks,
                                            args);
            }
            finally
            {
                //Reset the application CultureInfo
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }

            return result as Workbook;
        }
        
        /// <summary>
        /// Get the address of the range.
        /// </summary>
        /// <param name="rnd">The range.</param>
        /// <returns></returns>
        public static string GetAddress(this Range rnd)
        {
            string address=string.Empty;
            object[] args = new object[4];
            // Absolute row, absolute column, A1 style, no external reference: a typical result is
            // "$B$3:$C$4".
            args[0] = true;
            args[1] = true;
            args[2] = XlReferenceStyle.xlA1;
            args[3] = false;
            // AddressLocal returns the address in the user's language, and the cast throws if the
            // call does not yield a string.
            address = (string)rnd.GetType().InvokeMember("AddressLocal",
                                                BindingFlags.GetProperty,
                                                null,
                                                rnd,
                                                args);
            return address;
        }
    }
}
