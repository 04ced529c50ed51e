/*
 * Turns an exception and its inner chain into dialog text: a short message, a list of inner
 * messages and a technical dump of types, messages and stack traces. TargetInvocationException
 * wrappers at the top of the chain are skipped for the short and extended messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;

namespace Bramelor.Starter
{
    public static class ExceptionExtension
    {
        public static string GetTechnicalInfo(this Exception e)
        {
            StringBuilder result = new StringBuilder();
            result.Append("<TechnicalInformationAboutError>\r\n");

            // Walks down to the innermost exception; for A wrapping B the output is A's block,
            // "next inner:", then B's block.
            for (Exception ex = e; ex != null; )
            {
                result.Append(ex.GetType().ToString());
                result.Append(":");
                result.Append(ex.Message);
                result.Append("\r\n----------------------------\r\n");
                result.Append(ex.StackTrace);
                result.Append("\r\n----------------------------\r\n");
                ex = ex.InnerException;
                if (ex != null)
                    result.Append("next inner: \r\n ");
            }

            result.Append("\r\n</TechnicalInformationAboutError>");
            return result.ToString();
        }

        public static string GetExceptionMessage(this Exception e)
        {
            Exception ex = e;
            // Stops at the first exception that is not a TargetInvocationException or has no inner
            // one; a TargetInvocationException wrapping an IOException returns the IOException
            // message.
            while (ex.InnerException != null && ex is TargetInvocationException)
                ex = ex.InnerException;
            return ex.Message;
        }

        public static string GetExceptionExtendedMessage(this Exception e, bool full)
        {
            // get all exceptions
            Exception ex = e;
            List<Exception> exceptions = new List<Exception>();
            while (ex != null)
            {
                // Only leading TargetInvocationExceptions are dropped, because once anything is
                // added the count is no longer zero.
                if (exceptions.Count == 0 && ex is TargetInvocationException)
                {
                }
                else
                {
                    exceptions.Add(ex);
                }
                ex = ex.InnerException;
            }
            // Without full, the first kept exception is removed, as its message normally equals
            // the one from GetExceptionMessage.
            if (!full)
                exceptions.RemoveAt(0);
            // message list
            List<string> messages = exceptions.Select(x => x.Message).ToList();
            string exceptionMessage = GetExceptionMessage(e);

            // return messages string
            string result = string.Join("\r\n", messages.ToArray());
            // Null stands for "nothing extra"; a single exception with full false leaves no
            // messages and returns null.
            if (string.IsNullOrEmpty(result))
                return null;
            // It is shame, but exception message and extended message could be the same :-)
            else if (!full && result == exceptionMessage)
                return null;
            else
                return result;
        }
    }
}
