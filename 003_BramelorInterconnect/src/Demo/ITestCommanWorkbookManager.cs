using Bramelor.Excel.Interop;

namespace Bramelor.Interconnect.Demo {
	/// <summary>
	/// Интерфейс использующийся для привязки/редактора почти построенного запроса.
	/// </summary>
	internal interface ITestCommanWorkbookManager: IWorkbookManager {
        #region Methods
		/// <summary>
		/// Adds a test run on a given workbook to the binding inherited from IWorkbookManager.
		/// </summary>
		void RunTestCommand(Workbook wb);
	    #endregion
    }
}
