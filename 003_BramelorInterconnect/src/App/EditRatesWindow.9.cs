using System.Data.Common;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Bramelor.Application;
using Bramelor.Interconnect.App.BusinessLogic;
using Bramelor.Interconnect.App.CustomActions;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using Bramelor.Data.Commands;
using Bramelor.UI.Grid;
using Bramelor.ADODB;
using System.Data.OleDb;
using Bramelor.ExcelAdapter;
using Bramelor.UI;
using Bramelor.UI.Grid.Cells;
using Bramelor.UI.Grid.Styles;
using System.Windows.Forms;
using Bramelor.UI.Design;
using Bramelor.UI.Grid.Columns;
using Bramelor.UI.WindowsForms;

namespace Bramelor.Interconnect.App
{
    public partial class EditRatesWindow : ApplicationWindow
    {
    }
}
