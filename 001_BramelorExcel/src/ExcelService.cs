namespace Bramelor.Excel
{
    using System;
    using System.IO;
    using System.Reflection;
    using Bramelor.Excel.Interop;

    /// <summary>
    /// The base service add-in (ExcelService.xla) that GetDataTable and the rate services run their
    /// VBA procedures in, loaded into an Excel instance from this assembly's resources.
    /// </summary>
    public static class ExcelService
    {
        private static string _excelServiceFileName = "ExcelService";

        /// <summary>
        /// Looking up the add-in workbook by name throws when it is not open.
        /// </summary>
        public static bool IsBrameLorServiceInstaled(this Application application)
        {
            bool flag = false;
            try
            {
                object serviceBook = application.Workbooks[_excelServiceFileName + ".xla"];
                flag = true;
            }
            catch { }
            return flag;
        }

        /// <summary>
        /// Writes the embedded add-in to the working directory, opens it read-only and deletes the
        /// file. A build that carries no add-in opens nothing, and the add-in's procedures then
        /// report that they are missing.
        /// </summary>
        public static void InstalBrameLorService(this Application application)
        {
            if (IsBrameLorServiceInstaled(application)) return;
            string resourceName = "Bramelor.Excel." + _excelServiceFileName + ".xla";
            if (Assembly.GetExecutingAssembly().GetManifestResourceInfo(resourceName) == null) return;
            byte[] bs = ExtentionMetods.GetResource(Assembly.GetExecutingAssembly(), resourceName);
            string serviceFileName = string.Empty;
            using (FileStream fs = File.Create(_excelServiceFileName + ".xla"))
            {
                fs.Write(bs, 0, bs.Length);
                serviceFileName = fs.Name;
            }
            ExcelExtensions.Open(application.Workbooks, serviceFileName, true);
            File.Delete(serviceFileName);
        }

        /// <summary>
        /// Closes the add-in only if it is loaded.
        /// </summary>
        public static void UnInstalBrameLorService(this Application application)
        {
            if (!IsBrameLorServiceInstaled(application)) return;
            application.Workbooks[_excelServiceFileName + ".xla"].Close();
        }
    }
}
