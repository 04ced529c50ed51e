/*
 * Two commands created by reflection through IExcelAdapterHelper.InvokeCommand. The constructor
 * receives the service provider, InitializeParameters receives the workbook, and Execute hands
 * that workbook to the registered workbook manager, either to bind its tool form or to run the
 * test export.
 */
using System.Reflection;
using System.Windows.Forms;
using Bramelor.Excel.Interop;

namespace Bramelor.Interconnect.Demo
{
	/// <summary>
	/// Привязка Тулбара
	/// </summary>
	 [Obfuscation(Exclude=true,ApplyToMembers=true)]
	class BindToWorkbookCommand : Bramelor.Application.ICommand
	{
		Bramelor.Application.ITypedServiceProvider _serviceProvider;
		Workbook _workbook;

		public BindToWorkbookCommand(Bramelor.Application.ITypedServiceProvider serviceProvider)
		{
			_serviceProvider = serviceProvider;
		}

		public void InitializeParameters(Workbook workbook)
		{
			_workbook = workbook;
		}
		
		public void Execute()
		{
			var wm = _serviceProvider.GetService<IWorkbookManager>();
			wm.BindToWorkbook(_workbook);
		}
	 }

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	class RunTestCommand : Bramelor.Application.ICommand
	{
		Bramelor.Application.ITypedServiceProvider _serviceProvider;
		Workbook _workbook;

		public RunTestCommand(Bramelor.Application.ITypedServiceProvider serviceProvider)
		{
			_serviceProvider = serviceProvider;
		}

		public void InitializeParameters(Workbook workbook)
		{
			_workbook = workbook;
		}

		public void Execute()
		{
			// The registered IWorkbookManager must also implement ITestCommanWorkbookManager, as
			// WorkbookManager does.
			var wm = (_serviceProvider.GetService<IWorkbookManager>() as ITestCommanWorkbookManager);
			wm.RunTestCommand(_workbook);
		}
	}
}
