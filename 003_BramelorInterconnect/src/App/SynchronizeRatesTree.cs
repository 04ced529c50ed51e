/*
 * Builds the window tree for the rates sync task: a SynchronizeRatesWindow root named "Sync
 * Rates", with one SQL editor child window that uses the editor's own icon.
 */
namespace Bramelor.Interconnect.App
{
    using Bramelor.Application;
    using Bramelor.UI;

    public class SynchronizeRatesTree : ApplicationWindowsTree
    {
        public SynchronizeRatesTree()
        {
            RootWindow = new ApplicationWindowInfrastructure<SynchronizeRatesWindow>(this);
            RootWindow.Name = "Sync Rates";

            RootWindow.Childs.Add(new ApplicationWindowInfrastructure<SQLEditorWindow>(this) { Name = "SQL Editor", Image = SQLEditorWindow.InstrumentImage });
        }
    }
}
