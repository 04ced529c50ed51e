/*
 * Wraps one WeekDaysTimeTable for a property grid. The grid shows it as one expandable line, the
 * timetable text with line breaks turned into semicolons, whose children are a view per rate band
 * plus the uncovered text. Each band property builds a new WeekDaysTimeTable from the wrapped
 * table's string for that band, so editing a view leaves the wrapped table unchanged. The
 * drop-down editor writes changes back through SetNewValue, which raises ValueChanged only when
 * the short string differs.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Bramelor.Interconnect.App
{
  [TypeConverter(typeof(WeekDaysTimeTableWrapperTypeConverter))]
  [Editor(typeof(WeekDaysTimeTableWrapperDropDownEditor), typeof(UITypeEditor))]
  public class WeekDaysTimeTablePropertyGridWrapper
  {
    /// <summary>
    /// Keeps a reference to the given table, not a copy, and sets that table's culture, so the
    /// caller's object changes too.
    /// </summary>
    public WeekDaysTimeTablePropertyGridWrapper(WeekDaysTimeTable timeframes)
    {
      _timeframes = timeframes;
      _timeframes.CurrentCulture = WeekDaysTimeTable.RecommendCulture;
    }

    [Editor(typeof(TimeTableColorPartEditor), typeof(UITypeEditor))]
    public WeekDaysTimeTable Peak
    {
      get
      {
        // Builds a copy from band 1's string, blanks the copy's rate name 1 and sets its culture
        // before the grid receives it.
        WeekDaysTimeTable tfs = new WeekDaysTimeTable(_timeframes.GetWeekDaysTimeTableString(1));
        tfs.RateNames[1] = string.Empty;
        tfs.CurrentCulture = WeekDaysTimeTable.RecommendCulture;
        return tfs;
      }
    }

    [DisplayName("Off Peak")]
    [Editor(typeof(TimeTableColorPartEditor), typeof(UITypeEditor))]
    public WeekDaysTimeTable Off_Peak
    {
      get
      {
        // Each "1" in band 2's string is replaced by "2" before parsing, and RateNames[2] of the
        // copy is blanked; Special1 to Special3 repeat this with 3, 4 and 5.
        WeekDaysTimeTable tfs = new WeekDaysTimeTable(_timeframes.GetWeekDaysTimeTableString(2).Replace("1", "2"));
        tfs.RateNames[2] = string.Empty;
        tfs.CurrentCulture = WeekDaysTimeTable.RecommendCulture;
        return tfs;
      }
    }

    [DisplayName("Special 1")]
    [Editor(typeof(TimeTableColorPartEditor), typeof(UITypeEditor))]
    public WeekDaysTimeTable Special1
    {
      get
      {
        WeekDaysTimeTable tfs = new WeekDaysTimeTable(_timeframes.GetWeekDaysTimeTableString(3).Replace("1", "3"));
        tfs.RateNames[3] = string.Empty;
        tfs.CurrentCulture = WeekDaysTimeTable.RecommendCulture;
        return tfs;
      }
    }

    [DisplayName("Special 2")]
    [Editor(typeof(TimeTableColorPartEditor), typeof(UITypeEditor))]
    public WeekDaysTimeTable Special2
    {
      get
      {
        WeekDaysTimeTable tfs = new WeekDaysTimeTable(_timeframes.GetWeekDaysTimeTableString(4).Replace("1", "4"));
        tfs.RateNames[4] = string.Empty;
        tfs.CurrentCulture = WeekDaysTimeTable.RecommendCulture;
        return tfs;
      }
    }

    [DisplayName("Special 3")]
    [Editor(typeof(TimeTableColorPartEditor), typeof(UITypeEditor))]
    public WeekDaysTimeTable Special3
    {
      get
      {
        WeekDaysTimeTable tfs = new WeekDaysTimeTable(_timeframes.GetWeekDaysTimeTableString(5).Replace("1", "5"));
        tfs.RateNames[5] = string.Empty;
        tfs.CurrentCulture = WeekDaysTimeTable.RecommendCulture;
        return tfs;
      }
    }

    [DisplayName("Not covered")]
    [Editor(typeof(TimeTableColorPartEditor), typeof(UITypeEditor))]
    public String Non_covered
    {
      get
      {
        // The uncovered periods are returned as text from ToString(0) rather than as a table.
        return _timeframes.ToString(0);
      }
    }

    public override String ToString()
    {
      // For example, the two-line text "A" and "B" becomes "A;B".
      return _timeframes.ToString().Replace(Environment.NewLine, ";");
    }

    /// <summary>
    /// Hidden from the grid; the drop-down editor reads it to disable the picker.
    /// </summary>
    [Browsable(false)]
    public bool ReadOnly
    {
      get
      {
        return _readOnly;
      }
      set
      {
        _readOnly = value;
      }
    }

    [Browsable(false)]
    public WeekDaysTimeTable RealWeekDaysTimeTable
    {
      get
      {
        return _timeframes;
      }
    }

    public event EventHandler ValueChanged;

    /// <summary>
    /// An unchanged string does nothing, so closing the picker without edits raises no event.
    /// </summary>
    public void SetNewValue(string newWeekDaysTimeTableShortString)
    {
      if (newWeekDaysTimeTableShortString != _timeframes.WeekDaysTimeTableShortString)
      {
        _timeframes.WeekDaysTimeTableShortString = newWeekDaysTimeTableShortString;
        if (ValueChanged != null)
          ValueChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// The single table shared by all band getters, ToString and SetNewValue.
    /// </summary>
    private WeekDaysTimeTable _timeframes;

    private bool _readOnly = false;
  }
}
