using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Excel.Interop;

namespace Bramelor.Interconnect.Demo
{
	/// <summary>
	/// A tool window that works on one Excel workbook; WorkbookManager finds the open tool
	/// windows by their workbook.
	/// </summary>
	public class ExcelToolFormBase : Form
	{
		/// <summary>
		/// The workbook this window is bound to; null once it has let the workbook go.
		/// </summary>
		public Workbook Workbook { get; protected set; }

		/// <summary>
		/// Set when the workbook itself is being closed, so that closing the window is not taken
		/// for the user's close.
		/// </summary>
		public bool WorkbookClosed { get; protected set; }

		public ITypedServiceProvider ServiceProvider { get; protected set; }
	}
}
