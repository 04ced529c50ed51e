using System;
using System.ComponentModel;
using System.Data;
using BLToolkit.Data;

namespace Bramelor.Interconnect {
	/// <summary>
	/// Flags enum: each member except Default is a distinct power of two, so results can be
	/// combined, for example DbRatesChange | HasWarnings = 20.
	/// </summary>
	[Flags]
	public enum ApplyResult {
		/// <summary>
		/// Zero means no flag is set, so a test with HasFlag(Default) is always true.
		/// </summary>
		Default = 0, 
		NoChanges = 1, 
		ClientCacheChanges = 2, 
		DbRatesChange = 4, 
		HasErrors = 8, 
		HasWarnings = 16
	}

	/// <summary>
	/// Интерфейс описывает параметры набора данных для загрузки данных по тарифам.
	/// </summary>
	public interface IRatesDataSetParams : INotifyPropertyChanged {
		/// <summary>
		/// Количество строк которые можно загрузить в таблицу Rates без вывода предупреждения.
		/// Должно быть обязательно определено перед использованием методов класса EditRatesManager.
		/// </summary>
		int RowLimit { get; }

		/// <summary>
		/// Признак наличия загружаемых данных превышающих лимит.
		/// </summary>
		bool LimitArrive { get; }

		/// <summary>
		/// Сигнал принудительной остановки операции загрузки данных.
		/// </summary>
		bool BreakLoadData { get; }

		/// <summary>
		/// true - в списке загружаемых данных показываються тарифы <see cref="Supplierrates"/>,
		/// false - в списке загружаемых данных показываються тарифы <see cref="Clientrates"/>.
		/// placeholder для dataset'a (редактор шаблонов)
		/// </summary>
		int Direction { get; set; }

		/// <summary>
		/// Начальная дата выборки из базы данных (<see cref="Supplierrates"/>,<see cref="Clientrates"/>)
		/// placeholder для dataset'a (редактор шаблонов)
		/// </summary>
		DateTime StartDate { get; set; }

		/// <summary>
		/// The transaction and connection are read-only here; CurrentDbManeger is the settable
		/// entry point for the database context.
		/// </summary>
		IDbTransaction DbTransaction { get; }

		IDbConnection DbConnection { get; }

		DbManager CurrentDbManeger { get; set; }

		bool WithHistory { get; set; }

		ISynchronizeInvoke SynchronizeInvoke { get; set; }

		void Load();

		void Load(ProgressServiceEventArgs progressService);

		/// <summary>
		/// Returns a combination of ApplyResult flags; callers should test individual bits rather
		/// than compare for equality.
		/// </summary>
		ApplyResult ApplyChanges();

		ApplyResult ApplyChanges(ProgressServiceEventArgs progressService);

		event EventHandler BeginInitialize;

		event EventHandler EndInitialize;
	}
}
