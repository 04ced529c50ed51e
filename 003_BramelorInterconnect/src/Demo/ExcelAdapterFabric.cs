using System.Reflection;
using System.Windows.Forms;
using BLToolkit.Data;
using Microsoft.Win32;
using Bramelor.Excel;
using Bramelor.Interconnect.Properties;
using Bramelor.Interconnect.Demo;

namespace Bramelor.Interconnect.Demo
{
	/// <summary>
	/// Инициализация add-in-a до загрузки Эксель-я
	/// </summary>
#if !DEBUG
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
#endif
	class ExcelAdapterFabric
	{
		public Bramelor.Application.ITypedServiceProvider BuildExcelAdapterApplication(Bramelor.Excel.IExcelAdapter excelAdapter)
		{
			var bramelorExSolution = new ExcelAdapterApplication();

			bramelorExSolution.Initialize(excelAdapter);
		  
			return bramelorExSolution;
		}
	}
}
