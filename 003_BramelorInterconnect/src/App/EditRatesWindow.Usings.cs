using System.Data.Common;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Bramelor.Application;
using Bramelor.Interconnect.App.BusinessLogic;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using Bramelor.UI.Grid;
using System.Data.OleDb;
using Bramelor.UI;
using System.Windows.Forms;

namespace Bramelor.Interconnect.App
{
    public partial class EditRatesWindow : ApplicationWindow
    {
    }
}
