using Bramelor.Excel.Interop;

namespace Bramelor.Interconnect.Demo {
	/// <summary>
	/// Интерфейс привязки
	/// </summary>
	internal interface IWorkbookManager {
        #region Methods

		/// <summary>
		/// Связывания с рабочим томом
		/// </summary>
		/// <param name="wb">Рабочий том</param>
		void BindToWorkbook(Workbook wb);

	    #endregion
    }
}
