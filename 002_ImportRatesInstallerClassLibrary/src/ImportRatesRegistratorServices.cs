using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ImportRatesRegistrator
{
    /// <summary>
    /// Registers the Excel add-in (BramelorExcel.dll) for the current user: its COM classes, as
    /// regasm /codebase writes them, and the Excel add-in key that makes Excel load the connector.
    /// </summary>
    public static class ImportRatesRegistratorServices
    {
        private const string AddinAssembly = "BramelorExcel.dll";
        private const string AddinProgId = "ExcelAdapterAddin.ExcelConnector";
        private const string AddinKey = @"Software\Microsoft\Office\Excel\Addins\" + AddinProgId;
        private const string ClassesKey = @"Software\Classes\";

        /// <summary>
        /// Asks every running Excel to close and tells whether none is left.
        /// </summary>
        public static bool CloseAllExcellApplication()
        {
            foreach (Process excel in Process.GetProcessesByName("EXCEL"))
            {
                excel.CloseMainWindow();
                excel.WaitForExit(10000);
            }
            return Process.GetProcessesByName("EXCEL").Length == 0;
        }

        public static void RegistrImportRates(string installDir)
        {
            Assembly addin = Assembly.LoadFrom(Path.Combine(installDir, AddinAssembly));
            foreach (Type type in ComClasses(addin))
            {
                string progId = Marshal.GenerateProgIdForType(type);
                string clsid = ClsId(type);
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ClassesKey + progId))
                {
                    key.SetValue("", type.FullName);
                    key.CreateSubKey("CLSID").SetValue("", clsid);
                }
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ClassesKey + @"CLSID\" + clsid))
                {
                    key.SetValue("", type.FullName);
                    key.CreateSubKey("ProgId").SetValue("", progId);
                    RegistryKey server = key.CreateSubKey("InprocServer32");
                    server.SetValue("", "mscoree.dll");
                    server.SetValue("ThreadingModel", "Both");
                    server.SetValue("Class", type.FullName);
                    server.SetValue("Assembly", addin.FullName);
                    server.SetValue("CodeBase", new Uri(addin.Location).AbsoluteUri);
                }
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AddinKey))
            {
                key.SetValue("FriendlyName", "Bramelor Excel Adapter");
                key.SetValue("Description", "Bramelor rate processing in Excel");
                // 3: loaded at Excel's start.
                key.SetValue("LoadBehavior", 3);
            }
        }

        public static void UnRegistrImportRates(string installDir)
        {
            Registry.CurrentUser.DeleteSubKeyTree(AddinKey, false);
            Assembly addin = Assembly.LoadFrom(Path.Combine(installDir, AddinAssembly));
            foreach (Type type in ComClasses(addin))
            {
                Registry.CurrentUser.DeleteSubKeyTree(ClassesKey + Marshal.GenerateProgIdForType(type), false);
                Registry.CurrentUser.DeleteSubKeyTree(ClassesKey + @"CLSID\" + ClsId(type), false);
            }
        }

        private static Type[] ComClasses(Assembly addin)
        {
            return Array.FindAll(addin.GetExportedTypes(), t => t.IsClass && Attribute.IsDefined(t, typeof(ProgIdAttribute)));
        }

        private static string ClsId(Type type)
        {
            return type.GUID.ToString("B").ToUpperInvariant();
        }
    }
}
