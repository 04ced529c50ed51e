/*
 * Lists how a rate import is applied, with a Description text on each mode for display.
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
using System.ComponentModel;

namespace Bramelor.Interconnect.App
{
    public partial class ImportRatesWindow : ApplicationWindow
    {
        public enum ImportMode
        {
            [Description("Full AZ")]
            FullAZ = 1, 
            [Description("Full country(s)")]
            Countries = 2, 
            /// <summary>
            /// ChangesOnly has value 0, so it is the default of an unset ImportMode even though it
            /// is listed last.
            /// </summary>
            [Description("Changes only")]
            ChangesOnly = 0,
        }
    }
}
