using System.Collections;
using System.Configuration.Install;
using System.IO;
using ImportRatesInstallerClassLibrary;
using Microsoft.Win32;
using Xunit;

namespace Bramelor.Tests
{
    public class InstallerTests
    {
        private const string AddinKey = @"Software\Microsoft\Office\Excel\Addins\ExcelAdapterAddin.ExcelConnector";

        [Fact]
        public void InstallRegistersTheExcelAddinAndUninstallRemovesIt()
        {
            ImportRatesInstaller installer = new ImportRatesInstaller();
            installer.Context = new InstallContext();
            installer.Context.Parameters["assemblypath"] = Path.Combine(TestPaths.Bin, "ImportRatesInstallerClassLibrary.dll");

            installer.Install(new Hashtable());
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AddinKey))
                Assert.Equal(3, key.GetValue("LoadBehavior"));

            installer.Uninstall(new Hashtable());
            Assert.Null(Registry.CurrentUser.OpenSubKey(AddinKey));
        }
    }
}
