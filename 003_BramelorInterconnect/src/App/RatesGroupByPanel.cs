using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Bramelor.UI;

namespace Bramelor.Interconnect.App
{
    /// <summary>
    /// The drop-down of the rate list's "By groups" command: the code columns whose values the
    /// group rows show (the rates are grouped by their reference code); no column checked means no
    /// grouping.
    /// </summary>
    public class RatesGroupByPanel : UserControl, INotifyPropertyChanged
    {
        private static readonly string[] _groupColumns = { "CODE_COUNTRY", "CODE_AREA", "CODE_TYPE" };
        private static readonly string[] _captions = { "Country", "Area", "Type" };

        private CCheckBox[] _checkBoxes;
        private bool _initializing;

        public event PropertyChangedEventHandler PropertyChanged;

        public RatesGroupByPanel()
        {
            _checkBoxes = new CCheckBox[_groupColumns.Length];
            for (int i = 0; i < _groupColumns.Length; i++)
            {
                _checkBoxes[i] = new CCheckBox
                {
                    Name = _groupColumns[i],
                    Text = _captions[i],
                    Location = new System.Drawing.Point(6, 6 + 22 * i),
                    AutoSize = true
                };
                _checkBoxes[i].CheckedChanged += (x, y) =>
                {
                    if (!_initializing && PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("Columns"));
                };
                Controls.Add(_checkBoxes[i]);
            }
            Size = new System.Drawing.Size(120, 12 + 22 * _groupColumns.Length);
        }

        /// <summary>
        /// Checks the columns the list is grouped by now.
        /// </summary>
        public void Initialize(string[] columns)
        {
            _initializing = true;
            try
            {
                foreach (CCheckBox checkBox in _checkBoxes)
                    checkBox.Checked = columns.Contains(checkBox.Name);
            }
            finally
            {
                _initializing = false;
            }
        }

        /// <summary>
        /// The checked columns, in the order the panel lists them.
        /// </summary>
        public string[] Columns
        {
            get { return _checkBoxes.Where(x => x.Checked).Select(x => x.Name).ToArray(); }
        }
    }
}
