/*
 * Registers the rate sync task: the constructor passes the provider to ActivateTaskBase, selects
 * SynchronizeRatesTree as its window tree, and sets the caption and icon.
 */
namespace Bramelor.Interconnect.App
{
    using Bramelor.Application;
    using Bramelor.Interconnect.Properties;
    using Bramelor.UI;

    public class ActivateSynchronizeRates : ActivateTaskBase
    {
        public ActivateSynchronizeRates(ITypedServiceProvider receiver)
            : base(receiver)
        {
            _treeType = typeof(SynchronizeRatesTree);

            Caption = "Sync Rates";
            Image = Resources.iconLeftmenuSR;
        }
    }
}
