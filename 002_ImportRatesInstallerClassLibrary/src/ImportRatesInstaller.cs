/*
 * Hooks Excel-related registration into setup: install requires the helper's Excel-closing check
 * to succeed, then registers the import-rates component from the directory holding this assembly,
 * and uninstall unregisters from that same directory.
 */
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using ImportRatesRegistrator;
using System.IO;

namespace ImportRatesInstallerClassLibrary
{
    [RunInstaller(true)]
    public class ImportRatesInstaller : Installer
    {
        private System.ComponentModel.IContainer components = null;

        public ImportRatesInstaller()
        {
            InitializeComponent();
        }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            // The assemblypath context parameter is this assembly's full file path;
            // GetDirectoryName drops the file name, so a path ending in \Setup\Lib.dll yields the
            // \Setup folder.
            string path = Path.GetDirectoryName(Context.Parameters["assemblypath"]);
            // A false result throws, which fails the install before any registration happens.
            if (!ImportRatesRegistratorServices.CloseAllExcellApplication())
                throw new System.Configuration.Install.InstallException("You don't close excell application");
            ImportRatesRegistratorServices.RegistrImportRates(path);
        }

        public override void Uninstall(IDictionary savedState)
        {
            // Any exception from the base uninstall or from unregistering is swallowed, so
            // uninstall never fails here.
            try
            {
                base.Uninstall(savedState);
                ImportRatesRegistratorServices.UnRegistrImportRates(Path.GetDirectoryName(Context.Parameters["assemblypath"]));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
