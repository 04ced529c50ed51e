using System;
using System.Configuration;
using System.Data.Common;
using System.Reflection;

namespace Bramelor.Starter
{
    /// <summary>
    /// Starts the main program, or the application the command line names by its type
    /// ("Bramelor.Admin.AdminApplication", "Bramelor.Interconnect.App.RatesApplication, ITC.Rates"):
    /// creates it and calls its Run with the notifier, or its Run without arguments where it takes
    /// none. Run returns once the application's own UI thread has started; the process ends with
    /// that thread.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            StarterUINotifier notifier = new StarterUINotifier();
            try
            {
                Type type = Type.GetType(args.Length > 0 ? args[0] : "Bramelor.Application.BramelorApplication", true);
                notifier.ApplicationName = type.Name;
                object application = Activator.CreateInstance(type, true);
                MethodInfo run = type.GetMethod("Run", new Type[] { typeof(object) });
                if (run != null)
                    run.Invoke(application, new object[] { notifier });
                else
                    type.GetMethod("Run", Type.EmptyTypes).Invoke(application, null);
                return 0;
            }
            catch (Exception ex)
            {
                notifier.ProcessError(ex);
                return 1;
            }
        }
    }

    /// <summary>
    /// What an application reads from its starter (through StarterUINotifierWrapper, by member
    /// name): the connection setting "DDTek" of the config file and the database user named in it.
    /// </summary>
    public class StarterUINotifier
    {
        public string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["DDTek"].ConnectionString; }
        }

        public string User
        {
            get
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = ConnectionString;
                object user;
                return builder.TryGetValue("User Id", out user) || builder.TryGetValue("Username", out user) ? (string)user : null;
            }
        }

        public string ApplicationName { get; set; }

        public void SetProgressText(string text)
        {
            Console.WriteLine(text);
        }

        public void ProcessError(Exception ex)
        {
            Console.Error.WriteLine(ex.GetExceptionMessage());
            Console.Error.WriteLine(ex.GetTechnicalInfo());
        }
    }
}
