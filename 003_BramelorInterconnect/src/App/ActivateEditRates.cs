/*
 * Two menu tasks open the same rates tree and differ only in caption, menu icon and one flag.
 * After the base handler runs, each one does the same steps in order. It stores the login user
 * from settings as the database header's user name. It takes the tree's root window as an
 * EditRatesInfrastructure. It sets InitParamSupplierRates, and only then calls Activate, so the
 * flag is already in place when activation starts.
 */
using Bramelor.Application;
using System.Drawing;
using Bramelor.Interconnect.Properties;

namespace Bramelor.Interconnect.App {
    public class ActivateEditClientRates : ActivateTaskBase {
        public ActivateEditClientRates(ITypedServiceProvider receiver)
            : base(receiver) {
            // Both tasks point at ImportRatesTree, so one tree class serves client and supplier
            // rate editing.
            _treeType = typeof(ImportRatesTree);
            this.Caption = "Edit Client Rates";
            this.Image = Resources.iconLeftmenuECR;
        }

        protected override void OnTreeCreated(ApplicationWindowsTree tree) {
            base.OnTreeCreated(tree);
            // Rates submitted from the tree are signed with the user the program was started as.
            Core.DbManager.HeaderContext.UserName = tree.ServiceProvider.GetService<Bramelor.Application.Settings.ISettingsEntries>()["LoginInfo"]["User"].GetValue<string>();
            EditRatesInfrastructure editRates = tree.RootWindow as EditRatesInfrastructure;
            // false goes with the client-rates caption, while the sibling task passes true.
            editRates.InitParamSupplierRates = false;
            editRates.Activate();
        }
    }

    public class ActivateEditSupplierRates : ActivateTaskBase {
        public ActivateEditSupplierRates(ITypedServiceProvider receiver)
            : base(receiver) {
            _treeType = typeof(ImportRatesTree);
            this.Caption = "Edit Supplier Rates";
            this.Image = Resources.iconLeftmenuESR;
        }

        protected override void OnTreeCreated(ApplicationWindowsTree tree) {
            base.OnTreeCreated(tree);
            // Rates submitted from the tree are signed with the user the program was started as.
            Core.DbManager.HeaderContext.UserName = tree.ServiceProvider.GetService<Bramelor.Application.Settings.ISettingsEntries>()["LoginInfo"]["User"].GetValue<string>();
            EditRatesInfrastructure editRates = tree.RootWindow as EditRatesInfrastructure;
            // true goes with the supplier-rates caption.
            editRates.InitParamSupplierRates = true;
            editRates.Activate();
        }
    }
}
