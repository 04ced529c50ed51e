/*
 * Builds the window hierarchy for rate work in its constructor. The edit-rates node is the root
 * and the import-rates node is its child. Each of these two nodes also gets its own SQL editor
 * child window.
 */
using Bramelor.Application;

namespace Bramelor.Interconnect.App
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class ImportRatesTree : ApplicationWindowsTree
    {
        ApplicationWindow _dbMangerOwner;

        public ImportRatesTree()
        {
            var editInfrastructure = new EditRatesInfrastructure(this)
            {
                Name = "Edit Rates"
            };
            // The root must be assigned before children are added through RootWindow.
            RootWindow = editInfrastructure;
            var importInfrastructure = new ImportRatesInfrastructure(this);
            // ActivateImportRates finds this node with Single among the root's children, so adding
            // a second import node here would make that lookup throw.
            RootWindow.Childs.Add(importInfrastructure);
            editInfrastructure.Childs.Add(new ApplicationWindowInfrastructure<Bramelor.UI.SQLEditorWindow>(this)
            {
                Name = "SQL Editor",
                Image = Bramelor.UI.SQLEditorWindow.InstrumentImage
            });
            importInfrastructure.Childs.Add(new ApplicationWindowInfrastructure<Bramelor.UI.SQLEditorWindow>(this)
            {
                Name = "SQL Editor",
                Image = Bramelor.UI.SQLEditorWindow.InstrumentImage
            });
        }

        public ApplicationWindow DbMangerOwner
        {
            get { return _dbMangerOwner; }
            set { _dbMangerOwner = value; }
        }
    }
}
