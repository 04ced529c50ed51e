using System;

namespace Bramelor.Interconnect.UI
{
	/// <summary>
	/// Перечисления форматов адресцации ячейки.
	/// </summary>
	[FlagsAttribute]
	public enum RangeFormat
	{
		/// <summary>
		/// Адресация ссылается на рабочий том.
		/// </summary>
		WorkBook = 0x01,
		/// <summary>
		/// Адресация ссылается на рабочий лист.
		/// </summary>
		Sheet = 0x02,
		/// <summary>
		/// Адресация по строке является абсолютной (неуправляемой при выполнении операций копирования/вставки/транспонирования).
		/// </summary>
		RowAbsolute = 0x04,
		/// <summary>
		/// Адресация по столбцу является абсолютной (неуправляемой при выполнении операций копирования/вставки/транспонирования).
		/// </summary>
		ColumnAbsolute = 0x08,
		/// <summary>
		/// Неопределенная адресация.
		/// </summary>
		All = WorkBook | Sheet | RowAbsolute | ColumnAbsolute
	}
}
