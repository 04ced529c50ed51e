using System;
using System.Windows.Forms;
using Bramelor.Excel.Interop;

namespace Bramelor.Interconnect.Demo {
    /// <summary>
	/// Интерфейс управления экземплярами Microsoft(c) Excel
	/// </summary>
	internal interface IExcelManager : IDisposable {
        #region Properties
		/// <summary>
		/// Возвращает управляющий значок в системном трее операционной системы
		/// </summary>
		NotifyIcon Tray { get; }
		#endregion

        #region Methods

		/// <summary>
		/// Получает экземпляр Microsoft(c) Excel с открытым рабочим томом
		/// </summary>
		Workbook GetTopWorkbook();

		/// <summary>
		/// Получает список открытых экземпляров Microsoft(c) Excel 
		/// с открытым рабочем томом
		/// </summary>
		Workbook[] GetOpenWorkbooks();

		/// <summary>
		/// Подключает трей-редактор к базовому открытому рабочему тому
		/// </summary>
		void BindToTopWorkbook();

		/// <summary>
		/// Подключает трей-редактор к рабочему тому
		/// </summary>
		void BindToWorkbook(Workbook wb);

		#endregion

    }

}
