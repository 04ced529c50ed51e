/*
 * Defines a window tree rooted at PrepareXlsPriceDocumentWindow, and an activation task that
 * refers to that tree by type and shows the same caption.
 */
using Bramelor.Application;
using System.Reflection;

namespace Bramelor.Interconnect.UI
{
    public class PrepareXlsPriceDocumentWindowTree : ApplicationWindowsTree
    {
        public PrepareXlsPriceDocumentWindowTree()
            : base()
        {
            RootWindow = new ApplicationWindowInfrastructure<PrepareXlsPriceDocumentWindow>(this);
            RootWindow.Name = "Prepare XlsPriseDocument";
        }
    }

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class ActivateXlsPriseDocumentPrepare : ActivateTaskBase
    {
        public ActivateXlsPriseDocumentPrepare(ITypedServiceProvider receiver)
            : base(receiver)
        {
            // The task keeps the tree's Type rather than an instance, so this constructor builds
            // no tree.
            _treeType = typeof(PrepareXlsPriceDocumentWindowTree);
            Caption = "Prepare XlsPriseDocument";
        }
    }
}
