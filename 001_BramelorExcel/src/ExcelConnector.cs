/*
 * A COM add-in that Excel drives through IDTExtensibility2. It keeps the Application passed to
 * OnConnection and, once startup completes, creates an ExcelAdapter linked back to this connector.
 * Adapter therefore returns null until OnStartupComplete has run. OnDisconnection notifies the
 * adapter of shutdown only if one was created.
 */
namespace Bramelor.Excel
{
    using System;
    using System.Runtime.InteropServices;
    using Bramelor.Excel.Interop;

    [ProgId("ExcelAdapterAddin.ExcelConnector"), Guid("760B9599-820E-4b97-82AF-F32B1B023E77")]
    public class ExcelConnector : IDTExtensibility2
    {
        private ExcelAdapter _adapter;
        private Application _parentApplication;

        public ExcelAdapter Adapter
        {
            get { return _adapter; }
        }

        public Application ParentApplication
        {
            get { return _parentApplication; }
        }

        public ExcelConnector()
        {
        }
        #region IDTExtensibility2 Members

        public void OnConnection(Object application, ext_ConnectMode connectMode, Object addInInst, ref Array custom)
        {
            _parentApplication = (Application)application;
        }

        public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
        {

            if (_adapter != null) _adapter.OnExcelConnectorShutdown();
        }

        public void OnAddInsUpdate(ref Array custom)
        {
        }

        public void OnStartupComplete(ref Array custom)
        {
            _adapter = new ExcelAdapter();
            _adapter.Connector = this;
        }

        public void OnBeginShutdown(ref Array custom)
        {
        }

        #endregion
    }
}
