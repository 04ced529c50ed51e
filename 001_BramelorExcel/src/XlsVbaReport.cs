namespace Bramelor.Excel
{
    using System;
    using System.Reflection;
    using Bramelor.Excel.Interop;

    /// <summary>
    /// Runs the VBA procedures of an add-in workbook (such as ExcelService.xla) in one Excel
    /// instance, either one the caller already has or a new one.
    /// </summary>
    public class XlsVbaReport : IDisposable
    {
        private Application _application;

        private XlsVbaReport(Application application)
        {
            _application = application;
        }

        public static XlsVbaReport GetXlsVbaReport(Application application)
        {
            return new XlsVbaReport(application);
        }

        /// <summary>
        /// Starts a new Excel instance, shown or hidden.
        /// </summary>
        public static XlsVbaReport GetNewXlsVbaReport(Boolean visible)
        {
            Application application = (Application)Activator.CreateInstance(Type.GetTypeFromProgID("Excel.Application"));
            application.Visible = visible;
            return new XlsVbaReport(application);
        }

        public Application GetExcelApplication()
        {
            return _application;
        }

        public Boolean Visible
        {
            set { _application.Visible = value; }
        }

        /// <summary>
        /// Runs macro (a procedure, or Module.Procedure) of the add-in workbook addinBook with the
        /// given arguments and returns its result. Application.Run has only optional parameters
        /// after the macro name, so it is invoked late-bound. A macro that fails or is not there
        /// throws.
        /// </summary>
        public Object RunVbaProc(String macro, String addinBook, params Object[] args)
        {
            Object[] runArgs = new Object[args.Length + 1];
            runArgs[0] = addinBook + "!" + macro;
            args.CopyTo(runArgs, 1);
            return _application.GetType().InvokeMember("Run", BindingFlags.InvokeMethod, null, _application, runArgs);
        }

        /// <summary>
        /// Drops the reference to the Excel instance; the instance itself stays open.
        /// </summary>
        public void ClearComReferens()
        {
            _application = null;
        }

        public void Dispose()
        {
            ClearComReferens();
        }
    }
}
