namespace Bramelor.Interconnect.Demo {
	/// <summary>
	/// Интерфейс управления состоянием страницы
	/// </summary>
	internal interface IPageLoadSaveParams {
        #region Properties
		/// <summary>
		/// Имя страницы
		/// </summary>
		string Page { get; set;}
        #endregion

        #region Methods

		/// <summary>
		/// Загрузка параметров страницы из совокупности OperationCache-ов
		/// </summary>
		void LoadPageParams();

		/// <summary>
		/// Сохранение параметров страницы в совокупности OperationCache-ов
		/// </summary>
		void SavePageParams();

	    #endregion

	}
}
