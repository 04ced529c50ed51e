using System;
using System.Linq;

using NI.Actions;
using NI.Data;
using NI.Data.Currency;
using NI.Data.CustomerApplication;
using NI.VG.Adapters.Advanced.DataBase;
using NI.Data.Performance.Performance_Overall;
using NI.Data.TariffEngine.TariffGroup;
using NI.Data.TariffEngine2.TariffGroup;
using NI.Data.Trunks.Trunk;
using NI.ServiceApi.CBilling;
using NI.ServiceApi.CDoc;
using NI.ServiceApi.CInventoryScheme;
using NI.ServiceApi.CLocation;
using NI.Vega.Common;
using NI.Vega.Common.Parameters;
using NI.Vega.Constants;
using NI.Vega.GUI.Kernel.DataBase;
using NI.Vega.Security;

namespace Bramelor.Application.Tests
{
    /// <summary>
    /// Opens a Tool2NTree window tree and then activates the nested page "Page 221" under "Page
    /// 22".
    /// </summary>
    public class Run221Command : ActivateTaskBase
    {
        public Run221Command(ITypedServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            _treeType = typeof(Tool2NTree);
            this.Caption = "Run221";
        }

        protected override void OnTreeCreated(ApplicationWindowsTree tree)
        {
            base.OnTreeCreated(tree);
            // Single throws if the root has no child named "Page 22", or more than one, or the
            // same for "Page 221" under it, so page names must stay unique in the tree.
            tree.RootWindow.Childs.Single(x => x.Name == "Page 22").Childs.Single(x => x.Name == "Page 221").Activate();
        }
    }
}
