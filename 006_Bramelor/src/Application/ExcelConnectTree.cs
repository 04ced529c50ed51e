namespace Bramelor.Application
{
    /// <summary>
    /// Developer Tools ▸ Excel Connect: one window listing the workbooks of the running Excel
    /// instances.
    /// </summary>
    public class ExcelConnectTree : ApplicationWindowsTree
    {
        public ExcelConnectTree()
        {
            this.RootWindow = new ExcelConnectWindowInfrastructure(this);
            this.RootWindow.Name = "Excel Connect";
        }
    }
}
