/*
 * Holds saved settings for one grid column: display position, format string, visibility and width,
 * plus a frozen-totals flag and a totals property name. Each constructor fills only one group; the
 * other keeps its defaults (0, null, false).
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using Bramelor.UI.Grid.Settings;

namespace Bramelor.UI.Grid.Settings
{
    public sealed class ColumnsInfo
    {
        #region Fields

        private int _columnsDisplayIndex;
        private string _columnsFormat;
        private bool _columnsVisibility;
        private int _columnsWidth;
        private bool _frozenTotals;
        private string _totalProperty;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Sets only the totals settings; display index and width stay 0, the format null and
        /// visibility false.
        /// </summary>
        public ColumnsInfo(bool frozenTotals, string totalProperty)
        {
            this.FrozenTotals = frozenTotals;
            this.TotalProperty = totalProperty;
        }

        /// <summary>
        /// Sets only the layout settings; FrozenTotals stays false and TotalProperty null.
        /// </summary>
        public ColumnsInfo(int displayIndex, string format, bool visible, int width)
        {
            this.ColumnsDisplayIndex = displayIndex;
            this.ColumnsFormat = format;
            this.ColumnsVisibility = visible;
            this.ColumnsWidth = width;
        }

        /// <summary>
        /// Leaves every value at its default, and lets XmlSerializer create instances, since it
        /// requires a public parameterless constructor.
        /// </summary>
        public ColumnsInfo()
        {
        }

        #endregion
        #region Properties

        public int ColumnsDisplayIndex
        {
            get { return this._columnsDisplayIndex; }

            set { this._columnsDisplayIndex = value; }
        }

        public string ColumnsFormat
        {
            get { return this._columnsFormat; }

            set { this._columnsFormat = value; }
        }

        public bool ColumnsVisibility
        {
            get { return this._columnsVisibility; }

            set { this._columnsVisibility = value; }
        }

        public int ColumnsWidth
        {
            get { return this._columnsWidth; }

            set { this._columnsWidth = value; }
        }

        public bool FrozenTotals
        {
            get { return this._frozenTotals; }

            set { this._frozenTotals = value; }
        }

        public string TotalProperty
        {
            get { return this._totalProperty; }

            set { this._totalProperty = value; }
        }

        #endregion
    }
}
