/*
 * Shows a weekly time table as six grid rows, one for each tariff band plus "Not covered", each
 * row giving the band's colour, name and time text read from a WeekDaysTimeTable. Double-clicking
 * the grid opens a TimeRestrictPiker popup loaded with the table's short string and the pens.
 * Edits made there flow back through SetValue, which rewrites the table, refreshes each row's Time
 * and raises ValueChanged. The public Value property reads and writes the table's full string and
 * goes through the same SetValue path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.UI.Grid;

namespace Bramelor.Interconnect.App
{
    public partial class TimeScheduleUserControl : UserControl
    {
        /// <summary>
        /// Row model for the grid; only Time and Blocked raise PropertyChanged, so changes to Color
        /// or Text are not announced.
        /// </summary>
        class ListItem : INotifyPropertyChanged
        {
            public ListItem(Color c, string s, string time, bool blocked) { Color = c; Text = s; Blocked = blocked; Time = time; }

            public KeyValuePair<Color, object> ColoredText { get { return new KeyValuePair<Color, object>(Color, Text); } }

            public Color Color { get; set; }
            public object Text { get; set; }

            string _time;
            public string Time { get { return _time; } set { _time = value; OnPropertyChanged("Time"); } }

            public Importance ImportanceValue { get; set; }

            /// <summary>
            /// Blocked is derived from ImportanceValue: setting true stores Critical, setting false
            /// stores Regular, and reading it is true only for Critical.
            /// </summary>
            public bool Blocked { get { return ImportanceValue == Importance.Critical; } set { ImportanceValue = value ? Importance.Critical : Importance.Regular; OnPropertyChanged("ImportanceValue"); } }

            public object Price { get; set;  }
            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Five colour/name pairs; index i describes grid row i and table band i+1.
        /// </summary>
        KeyValuePair<Color, string>[] _pens;
        WeekDaysTimeTable _wdtt;
        CultureInfo _culture;

        public TimeScheduleUserControl()
        {
            InitializeComponent();
            Initialize();
        }

        void Initialize()
        {
            timeSceduleGrid.ShowHeaderPanel = false;
            _culture = WeekDaysTimeTable.RecommendCulture;
            _pens = new KeyValuePair<Color, string>[] 
			{
				new KeyValuePair<Color, string>(Color.FromArgb(0xff, 0xfa, 0xca),"Peak"),
				new KeyValuePair<Color, string>(Color.FromArgb(0xd0, 0xe2, 0xc7),"Off Peak"),
                new KeyValuePair<Color, string>(Color.FromArgb(0xff, 0xdc, 0xdc), "Special 1"),
                new KeyValuePair<Color, string>(Color.FromArgb(0xc8, 0xc8, 0xc8),"Special 2"),
                new KeyValuePair<Color, string>(Color.FromArgb(0xba,0xd4, 0xe9),"Special 3"),
            };
            // Band names by table index: 0 is "Not covered", and 1 to 5 match the five pens in
            // order.
            _wdtt = new WeekDaysTimeTable(new string[] { "Not covered", "Peak", "Off Peak", "Special 1", "Special 2", "Special 3" });
            _wdtt.CurrentCulture = _culture;

            timeSceduleGrid.SourceController = new ListController<ListItem>();
            // Links row importance to ListItem.ImportanceValue, which Blocked sets.
            timeSceduleGrid.SourceController.ImportanceProperty = "ImportanceValue";

            // _source must exist before SetValue runs at the end of Initialize, because SetValue
            // reads its Count.
            _source = new BindingList<ListItem>();

            timeSceduleGrid.SourceController.DataSource = _source;
            timeSceduleGrid.GridDoubleClicked += (x, y) =>
            {
                var popup = timeSceduleGrid.GetPopUpInstance<TimeRestrictPiker>(true, true);
                popup.ChildControl.BackColor = Color.FromArgb(0xed, 0xed, 0xed);
                popup.ChildControl.Focus();
                popup.ChildControl.Culture = _culture;
                popup.ChildControl.Pens = _pens;
                popup.ChildControl.Value2 = _wdtt.WeekDaysTimeTableShortString;
                // Rows 0 to 4 select the matching pen; on row 5, "Not covered", ActivePen is not
                // set here.
                if(timeSceduleGrid.CurrentRowIndex < _pens.Length)
                    popup.ChildControl.ActivePen = timeSceduleGrid.CurrentRowIndex;

                popup.ChildControl.ValueChanged += (z1, z2) => { SetValue((z1 as TimeRestrictPiker).Value2); };
                popup.ChildControl.ActivePenChanged += (z1, z2) =>
                    {
                        var control = z1 as TimeRestrictPiker;
                        var source = timeSceduleGrid.SourceController as ListController<ListItem>;
                        // A pen index of -1 moves the current row to row 5, "Not covered";
                        // otherwise pen n selects row n.
                        if (control.ActivePen == -1)
                            source.CurrentRowIndex = 5;
                        else
                            source.CurrentRowIndex = control.ActivePen;
                    };
            };

            SetValue(_wdtt.WeekDaysTimeTableShortString);
        }
        BindingList<ListItem> _source;

        void SetValue(string value)
        {
            _wdtt.WeekDaysTimeTableShortString = value;
            // The first call builds all six rows, and later calls only update Time, so the count
            // stays at six and existing rows raise change notices instead of being rebuilt. For
            // example, table band 3 always lands in row 2, and band 0 in row 5.
            if (_source.Count == 0)
            {
                _source.Add(new ListItem(_pens[0].Key, _pens[0].Value, _wdtt.ToString(1), false));
                _source.Add(new ListItem(_pens[1].Key, _pens[1].Value, _wdtt.ToString(2), false));
                _source.Add(new ListItem(_pens[2].Key, _pens[2].Value, _wdtt.ToString(3), false));
                _source.Add(new ListItem(_pens[3].Key, _pens[3].Value, _wdtt.ToString(4), false));
                _source.Add(new ListItem(_pens[4].Key, _pens[4].Value, _wdtt.ToString(5), false));
                _source.Add(new ListItem(Color.White, "Not covered", _wdtt.ToString(0), false));
            }
            else
            {
                _source[0].Time = _wdtt.ToString(1);
                _source[1].Time = _wdtt.ToString(2);
                _source[2].Time = _wdtt.ToString(3);
                _source[3].Time = _wdtt.ToString(4);
                _source[4].Time = _wdtt.ToString(5);
                _source[5].Time = _wdtt.ToString(0);
            }

            OnValueChanged();
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// Hidden from designer serialization, so the form designer does not write a value for it
        /// into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Value { get { return _wdtt.WeekDaysTimeTableFullString; } 
            set 
            {
                // Null becomes 336 '0' characters (7 × 24 × 2), which then passes through the
                // full-string setter like any other value.
                if (value == null)
                    value = new string('0', 7 * 24 * 2);
                _wdtt.WeekDaysTimeTableFullString = value;
                // Re-reads the short string so the rows and ValueChanged follow the new full
                // string.
                SetValue(_wdtt.WeekDaysTimeTableShortString); 
            }
        }

        private void OnValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }
    }

}
