using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bramelor;
using Bramelor.Interconnect;
using Bramelor.UI;
using Bramelor.UI.Grid;

/// <summary>
/// Week day restriction editor
/// </summary>
public sealed partial class WeekDayRestrictionEditor : UserControl
{
    /// <summary>
    /// Grid data item
    /// </summary>
    private class ListItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Handlers of the <see cref="PropertyChanged"/> event
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Color colored text field
        /// </summary>
        private Color color;

        /// <summary>
        /// Text colored text field
        /// </summary>
        private object text;

        /// <summary>
        /// Time field
        /// </summary>
        private string time;

        /// <summary>
        /// Importance flag
        /// </summary>
        private Importance importantFlag;

        /// <summary>
        /// Price field
        /// </summary>
        private object price;


        /// <summary>
        /// Initializes a new instance of the <see cref="ListItem"/> class.
        /// </summary>
        /// <param name="c">Color block</param>
        /// <param name="s">Colored text</param>
        /// <param name="time">Time string</param>
        /// <param name="blocked">Blocked state</param>
        public ListItem(Color c, string s, string time, bool blocked)
        {
            this.Color = c;
            // During construction no handler is attached yet, so the Blocked setter's notification
            // reaches nobody.
            this.Text = s;
            this.Blocked = blocked;
            this.Time = time;
        }

        #region Colored text

        /// <summary>
        /// Gets colored text
        /// </summary>
        public KeyValuePair<Color, object> ColoredText
        {
            get
            {
                Color c = this.Color;
                // Built fresh on each read from the current Color and Text; it is a snapshot, not
                // a live view.
                KeyValuePair<Color, object> returnValue = new KeyValuePair<Color, object>(c, this.Text);
                return returnValue;
            }
        }

        /// <summary>
        /// Gets or sets colored text color
        /// </summary>
        public Color Color
        {
            get
            {
                Color returnValue = this.color;
                return returnValue;
            }

            set
            {
                this.color = value;
            }
        }

        /// <summary>
        /// Gets or sets colored text text
        /// </summary>
        public object Text
        {
            get
            {
                object returnValue = this.text;
                return returnValue;
            }

            set
            {
                this.text = value;
            }
        }
        #endregion

        #region Time

        /// <summary>
        /// Gets or sets time
        /// </summary>
        public string Time
        {
            get
            {
                string returnValue = this.time;
                return returnValue;
            }

            set
            {
                this.time = value;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets importance value
        /// </summary>
        public Importance ImportanceValue
        {
            get
            {
                Importance returnValue = this.importantFlag;
                return returnValue;
            }

            set
            {
                this.importantFlag = value;
            }
        }

        /// <summary>
        /// Gets or sets blocked state
        /// </summary>
        public bool Blocked
        {
            get
            {
                // Only Importance.Low counts as blocked; Normal, or any other importance value,
                // reads as false.
                bool returnValue = ImportanceValue == Importance.Low;
                return returnValue;
            }

            set
            {
                // true stores Low and false stores Normal, so after Blocked = false,
                // ImportanceValue is Normal whatever it held before.
                this.ImportanceValue = value ? Importance.Low : Importance.Normal;
                // This is the only setter that raises PropertyChanged; setting other properties,
                // or ImportanceValue directly, sends no notification.
                this.OnPropertyChanged("Blocked");
            }
        }


        #region Price

        /// <summary>
        /// Gets or sets price
        /// </summary>
        public object Price
        {
            get
            {
                object returnValue = this.price;
                return returnValue;
            }

            set
            {
                this.price = value;
            }
        }
        #endregion

        #region <INotifyPropertyChanged> implementation

        /// <summary>
        /// Event for implementing <see cref="INotifyPropertyChanged"/>
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Add and remove lock on the item, so concurrent subscriptions cannot drop a handler
            // while the delegate is being combined.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(this.propertyChanged, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(this.propertyChanged, value);
            }
        }

        /// <summary>
        /// Event invoker
        /// </summary>
        /// <param name="propertyName">Property name</param>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised.
            if (null != this.propertyChanged)
            {
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }

    /// <summary>
    /// Time cell data storage
    /// </summary>
    private KeyValuePair<int, WeekDaysDayTimeCellPair[]>[] timeCells;

    /// <summary>
    /// Pen data storage
    /// </summary>
    private KeyValuePair<Color, string>[] pens;

    /// <summary>
    /// Format provider
    /// </summary>
    private System.Globalization.CultureInfo formatProvider = System.Globalization.CultureInfo.CurrentCulture;


    /// <summary>
    /// Initializes a new instance of the <see cref="WeekDayRestrictionEditor"/> class.
    /// </summary>
    public WeekDayRestrictionEditor()
    {
        this.InitializeComponent();
    }

    #region override methods

    /// <summary>
    /// Raises the <see cref="E:System.Windows.Forms.UserControl.Load"/> event.
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        this.Init("test.xml");
    }

    #endregion

    /// <summary>
    /// Initialize control
    /// </summary>
    /// <param name="fileName">File name</param>
    private void Init(string fileName)
    {
        this.bramelorGrid.ShowHeaderPanel = false;
        this.bramelorGrid.GridMode = GridMode.Edit;
        // Pen i supplies the colour and text for row i and for timeCells[i], so both arrays must
        // keep the same order and length.
        this.pens = new KeyValuePair<Color, string>[] 
        {
            new KeyValuePair<Color, string>(Color.FromArgb(255, 250, 202), "0.10"), 
            new KeyValuePair<Color, string>(Color.FromArgb(208, 226, 199), "0.15"), 
            new KeyValuePair<Color, string>(Color.FromArgb(255, 220, 220), "0.155"), 
            new KeyValuePair<Color, string>(Color.FromArgb(200, 200, 200), "Manual"), 
            new KeyValuePair<Color, string>(Color.FromArgb(186, 212, 233), "Gray")
        };
        this.bramelorGrid.SourceController = new ListController<ListItem>();
        // Ties each row's importance to ListItem.Blocked, so only rows whose Blocked is true carry
        // Importance.Low.
        this.bramelorGrid.SourceController.ImportanceProperty = "Blocked";
        // Five entries, one for each pen; UpdateData reads pens[i] for every entry here.
        this.timeCells = new KeyValuePair<int, WeekDaysDayTimeCellPair[]>[5];
        WeekDaysDayTimeCellPair[] 
            t0 = new WeekDaysDayTimeCellPair[1],
            t1 = new WeekDaysDayTimeCellPair[1],
            t2 = new WeekDaysDayTimeCellPair[2],
            t3 = new WeekDaysDayTimeCellPair[2];
        WeekDays weekDays = WeekDays.Work;
        string start, end;
        DayTimeCell cell;

        #region time cell def initialization
        DayTimeCell.TryParse("9:00", this.formatProvider, out cell, out start, out end);
        t0[0] = new WeekDaysDayTimeCellPair(weekDays);
        t0[0].DayTimeCell = cell;
        this.timeCells[0] = new KeyValuePair<int, WeekDaysDayTimeCellPair[]>(0, t0);
        weekDays = WeekDays.Work;
        DayTimeCell.TryParse("21:00", this.formatProvider, out cell, out start, out end);
        t1[0] = new WeekDaysDayTimeCellPair(weekDays);
        t1[0].DayTimeCell = cell;
        this.timeCells[1] = new KeyValuePair<int, WeekDaysDayTimeCellPair[]>(1, t1);

        weekDays = WeekDays.Sunday;
        DayTimeCell.TryParse("7:00", this.formatProvider, out cell, out start, out end);
        t2[0] = new WeekDaysDayTimeCellPair(weekDays);
        t2[0].DayTimeCell = cell;
        weekDays = WeekDays.Saturday;
        DayTimeCell.TryParse("15:00", this.formatProvider, out cell, out start, out end);
        t2[1] = new WeekDaysDayTimeCellPair(weekDays);
        t2[1].DayTimeCell = cell;
        this.timeCells[2] = new KeyValuePair<int, WeekDaysDayTimeCellPair[]>(2, t2);

        weekDays = WeekDays.Sunday;
        DayTimeCell.TryParse("5:00", this.formatProvider, out cell, out start, out end);
        t3[0] = new WeekDaysDayTimeCellPair(weekDays);
        t3[0].DayTimeCell = cell;
        weekDays = WeekDays.Saturday;
        DayTimeCell.TryParse("20:00", this.formatProvider, out cell, out start, out end);
        t3[1] = new WeekDaysDayTimeCellPair(weekDays);
        t3[1].DayTimeCell = cell;
        this.timeCells[3] = new KeyValuePair<int, WeekDaysDayTimeCellPair[]>(3, t3);

        this.timeCells[4] = new KeyValuePair<int, WeekDaysDayTimeCellPair[]>(3, t3);
        #endregion

        this.UpdateData();
        this.bramelorGrid.GridDoubleClicked += new EventHandler(this.BramelorGrid_GridDataDoubleClicked);
    }

    /// <summary>
    /// Double click on grid
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Events arguments</param>
    private void BramelorGrid_GridDataDoubleClicked(object sender, EventArgs e)
    {
        // The picker shows the current cells and pens; its edits come back only through
        // ValueChanged.
        PopUpManager<TimeRestrictPiker> popup = this.bramelorGrid.GetPopUpInstance<TimeRestrictPiker>(true, true);
        popup.ChildControl.BackColor = Color.FromArgb(237, 237, 237);
        popup.ChildControl.Focus();
        popup.ChildControl.Pens = this.pens;
        popup.ChildControl.Value = this.timeCells;
        // Rows past the last pen, such as the uncovered row appended after the bands, have no pen
        // to activate, so the picker keeps its current pen for them.
        if (this.bramelorGrid.CurrentRowIndex < this.pens.Length)
        {
            popup.ChildControl.ActivePen = this.bramelorGrid.CurrentRowIndex;
        }

        popup.ChildControl.ValueChanged += new EventHandler(this.PopUpChildControl_ValueChanged);
    }

    /// <summary>
    /// Handles the picker's ValueChanged event
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event arguments</param>
    private void PopUpChildControl_ValueChanged(object sender, EventArgs e)
    {
        // This handler is only attached to the picker, so sender is the picker; its whole value
        // replaces the stored cells.
        this.timeCells = (sender as TimeRestrictPiker).Value;
        this.UpdateData();
    }

    /// <summary>
    /// Update data in grid with current value of restricts
    /// </summary>
    private void UpdateData()
    {
        TimeRestrict restrict = new TimeRestrict();
        BindingList<ListItem> data = new BindingList<ListItem>();
        for (int i = 0; i < this.timeCells.Length; i++)
        {
            string str = null;
            str = this.MakeTimeCellString(this.timeCells[i].Value);
            // Indexes pens by the cell list's position, so a value with more entries than pens
            // throws IndexOutOfRangeException.
            ListItem item = new ListItem(this.pens[i].Key, this.pens[i].Value, str, false);
            data.Add(item);
            // All bands go into one restriction so that week coverage is checked across every band
            // together, not per band.
            restrict.List.AddRange(this.timeCells[i].Value);
        }

        IEnumerable<Bramelor.Interconnect.WeekDaysDayTimeCellPair>
            none,
            blocked,
            some;
        string errorMessage;
        restrict.ValidateCoverageWeek(out none, out blocked, out some, out errorMessage);

        // The uncovered row is added only when some part of the week has no band, and it always
        // comes after the band rows.
        if (none.Count() > 0)
        {
            // Created as blocked, so this row reads as Importance.Low while band rows read as
            // Normal.
            data.Add(new ListItem(Color.White, RawDataManager.Properties.Resources.ONTimeRestrictionPickerNotCoverred, this.MakeTimeCellString(none), true));
        }

        // Assigning a new list replaces every row, including any uncovered row from the previous
        // update.
        this.bramelorGrid.SourceController.DataSource = data;
    }

    /// <summary>
    /// Make string for enumeration cells list
    /// </summary>
    /// <param name="cells">Cells enumeration</param>
    /// <returns>String representation</returns>
    private string MakeTimeCellString(IEnumerable<Bramelor.Interconnect.WeekDaysDayTimeCellPair> cells)
    {
        string separator = RawDataManager.Properties.Resources.ONMessagesCommaSpaceDevider;
        // The result always ends with one separator, so an empty list yields just the separator.
        string allTime = string.Join(separator, cells.Select(this.MakeTimeCellString).ToArray()) + separator;
        return allTime;
    }

    /// <summary>
    /// Make string for day time cell
    /// </summary>
    /// <param name="cell">Day time cell</param>
    /// <returns>String representation of cell</returns>
    private string MakeTimeCellString(Bramelor.Interconnect.WeekDaysDayTimeCellPair cell)
    {
        // With a null format the pair is formatted in its default form, and only the culture
        // changes the output.
        string format = null;
        return cell.ToString(format, this.formatProvider);
    }
}
