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
    /// Opens a Tool2NTree window tree without activating any particular page.
    /// </summary>
    public class Run2Command : ActivateTaskBase
    {
        public Run2Command(ITypedServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            _treeType = typeof(Tool2NTree);
            this.Caption = "Run2";
        }
    }
}
