/*
 * Brings up the rates import window when the task runs. Once the window tree exists, it stamps the
 * database header with the logged-in user from settings and finds the import node under the root.
 * It restores a minimized main window when arguments were passed, hands the arguments to the
 * import node, then activates it.
 */
using System;
using System.Linq;
using Bramelor.UI;
using System.Windows.Forms;
using Bramelor.Starter;
using Bramelor.Application;

namespace Bramelor.Interconnect.App
{
    public class ActivateImportRates : ActivateTaskBase, ICommandArgs
    {
        string[] _args;

        public ActivateImportRates(ITypedServiceProvider receiver)
            : base(receiver)
        {
            // The tree type is resolved by its assembly-qualified name at run time rather than
            // referenced directly.
            _treeType = Type.GetType("Bramelor.Interconnect.App.ImportRatesTree, ITC.Rates");

            Caption = "Import Rates";
            Image = Properties.Resources.ImportRates;
        }

        protected override void OnTreeCreated(ApplicationWindowsTree tree)
        {
            base.OnTreeCreated(tree);
            // Rates submitted from the tree are signed with the user the program was started as.
            Core.DbManager.HeaderContext.UserName = tree.ServiceProvider.GetService<Bramelor.Application.Settings.ISettingsEntries>()["LoginInfo"]["User"].GetValue<string>();
            // Single throws unless the root has exactly one import child; ImportRatesTree adds
            // exactly one.
            ImportRatesInfrastructure infrastructure = tree.RootWindow.Childs.Single(x =>
                x is ImportRatesInfrastructure) as ImportRatesInfrastructure;
            if (Args != null)
            {
                IUIControl ui = _receiver.GetService<IUIControl>();
                if (ui.MainWindow.WindowState == FormWindowState.Minimized)
                    ui.MainWindow.WindowState = FormWindowState.Normal;
            }
            // Arguments must be set before Activate so the window sees them when it opens.
            infrastructure.ExternalInitArgs = Args;
            infrastructure.Activate();
        }

        public string[] Args 
        {
            get { return _args; }
            set { _args = value; }
        }
    }
}
