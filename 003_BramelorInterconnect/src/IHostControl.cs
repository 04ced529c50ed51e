using System.Windows.Forms;

namespace Bramelor.Interconnect
{
	/// <summary>
	/// Интерфейс для мобильного кода, обеспечивающего использование стандартных WinForms контролов
	/// в среде работы графических контролов.
	/// </summary>
	internal interface IHostControl
	{
		/// <summary>
		/// Содержит элемент управления WinForms, давшего событие.
		/// </summary>
		Control Control { get; set; }
	}
}
