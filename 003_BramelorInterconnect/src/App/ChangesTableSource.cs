/*
 * Wraps the rates-changes data table in the typed DataTableSource base so grid code can work with
 * its rows; the class adds no behavior of its own.
 */
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Starter;
using Bramelor.UI;
using Bramelor.UI.Grid;
using System.Data.Common;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using BLToolkit.DataAccess;
using System.Xml.Serialization;

namespace Bramelor.Interconnect.App
{
    public class ChangesTableSource : DataTableSource<RatesChangesDataSet.RATES_CHANGESRow>
    {
        public ChangesTableSource(RatesChangesDataSet.RATES_CHANGESDataTable source)
            : base(source)
        {
        }
    }
}
