/*
 * Sets up a window tree whose root hosts an SQL editor window, and hands one lazily created
 * database manager to every new connection request.
 */
namespace Bramelor.UI
{
    using Bramelor.Application;
    using BLToolkit.Data;
    
    public class SQLEditorTree : ApplicationWindowsTree
    {
   
        public SQLEditorTree()
        {
            this.RootWindow = new ApplicationWindowInfrastructure<SQLEditorWindow>(this);
            this.RootWindow.Name = "SQL Editor";
        }
        
        public void SQLEditorTree_EndNewConnection(object sender, SQLEditorControl.ConnectionOptionEventArgs e)
        {

        }
        private BLToolkit.Data.DbManager _dbm = null;
        public void SQLEditorTree_StartNewConnection(object sender, SQLEditorControl.ConnectionOptionEventArgs e)
        {
            // The first request creates the DbManager; later requests get the same instance,
            // placed in Tag along with its connection.
            if (_dbm == null)
                _dbm = new DbManager();

            e.Tag = _dbm;
            e.OperationConnection = _dbm.Connection;
        }
    }
}
