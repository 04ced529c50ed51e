using System.Diagnostics;

namespace Bramelor.Application
{
    /// <summary>
    /// The application's log: each message goes to the trace listeners, under its categories
    /// (e.g. "DataAccess" for the database calls).
    /// </summary>
    public static class Logger
    {
        public static void Write(string message)
        {
            Trace.WriteLine(message);
        }

        public static void Write(string message, string[] categories)
        {
            Trace.WriteLine(message, string.Join(", ", categories));
        }
    }
}
