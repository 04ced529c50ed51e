/*
 * A bar of one WeekDayControl per day of the week, placed side by side in the culture's order,
 * whose checked states are kept in step with a WeekDays flags Value. When a child's checked state
 * changes, ChildCheckedChanged recomputes the flags and raises ValueChanged; setting Value pushes
 * the flags down to the children. The internal StartTransaction and MouseTransactionMove members
 * handle a drag across days, setting a contiguous run to the opposite of the state recorded at the
 * drag's start. The color, tooltip and culture setters rebuild every child through
 * InitializeComponent and then reapply the saved value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Globalization;

namespace Bramelor.UI
{
    public class WeekBar:ContainerControl
    {
        /// <summary>
        /// Day controls in display order; their list positions drive the range selection during a
        /// drag.
        /// </summary>
        private List<WeekDayControl> _valueList = new List<WeekDayControl>();
        private Pen _borderPen = new Pen(SystemColors.WindowText, 1);
        private bool _startTransaction = false;
        /// <summary>
        /// This field and the four below hold one drag: the value before it started, the day
        /// reached last, the day it started on, the checked state recorded at its start, and
        /// whether the first move is still pending.
        /// </summary>
        private WeekDays _oldTrValue = WeekDays.None;
        private WeekDayControl _currTrCont = null;
        private WeekDayControl _firstTrCont = null;
        private bool _oldSenderDayChecked = false;
        private bool _firstMouseTransactionMove = true;
        private Color _checkedColor = Color.Green;
        private Color _unCheckedColor = Color.White;
        private Color _unCheckedDayOffColor = Color.LightGreen;
        private WeekDays _value = WeekDays.None;
        private CultureInfo _currentCulture = null;
        private bool _showToolTip = false;
        public WeekBar()
        {
            
            // User painting with double buffering and redraw on resize lets OnPaint draw the
            // separator lines between days.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
     
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            _currentCulture = CultureInfo.CurrentCulture;
            InitializeComponent();
            // InitializeComponent leaves _value as computed from the new children; setting AllDays
            // then checks every day.
            Value = WeekDays.AllDays;
        }

        /// <summary>
        /// Unsubscribes and discards the old day controls, then creates one per day in the
        /// culture's order, gives them all the widest width and lays them out left to right with a
        /// 1-pixel gap: a widest width of 30 gives X = 0, 31, 62 and so on. _value is rebuilt from
        /// the children that start checked, and OnResize then fits the bar to them.
        /// </summary>
        private void InitializeComponent()
        {
            if (_valueList.Count > 0)
            {
                foreach (WeekDayControl weekDayControl in _valueList)
                {
                    weekDayControl.CheckedChanged -= new EventHandler(ChildCheckedChanged);
                    weekDayControl.Enter -= new EventHandler(ChildEnter);
                }
                _valueList.Clear();
            }

            Controls.Clear();
            WeekDays[] weekDaysArray = WeekDaysExtension.ToWeekDaysArray(WeekDays.AllDays,_currentCulture);
            _value = WeekDays.None;

            int maxWidth = 0;

            for (int i = 0; i < weekDaysArray.Length; i++)
            {
                WeekDayControl tmpWDayCont = new WeekDayControl(weekDaysArray[i],_currentCulture);

                if (tmpWDayCont.Width > maxWidth)
                    maxWidth = tmpWDayCont.Width;

                Controls.Add(tmpWDayCont);
            }

            int curLocationC = 0;

            for (int i = 0; i < Controls.Count; i++)
            {
                WeekDayControl tmpWDayCont = Controls[i] as WeekDayControl;
                if (tmpWDayCont == null)
                    continue;

                tmpWDayCont.Width = maxWidth;
                tmpWDayCont.ShowToolTip = true;
                tmpWDayCont.Location = new Point(curLocationC, 0);
                curLocationC = tmpWDayCont.Location.X + tmpWDayCont.Width + 1;
                tmpWDayCont.CheckedChanged += new EventHandler(ChildCheckedChanged);
                tmpWDayCont.Enter += new EventHandler(ChildEnter);

                if (tmpWDayCont.Checked)
                    _value |= tmpWDayCont.Value;

                tmpWDayCont.ShowToolTip = _showToolTip;
                tmpWDayCont.CheckedColor = _checkedColor;
                tmpWDayCont.UnCheckedColor = _unCheckedColor;
                tmpWDayCont.UnCheckedDayOffColor = _unCheckedDayOffColor;
                tmpWDayCont.ParentBar = this;
                _valueList.Add(tmpWDayCont);
            }
            this.Invalidate();
            OnResize(EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle clientRect = new Rectangle(0, 0, Width - 1, Height - 1);
            
            // x starts at -1 so each line lands in the gap after a day: with width 30, lines fall
            // at 30, 61 and so on. The last day gets no line, so 7 days draw 6 lines.
            for (int x = -1,i = 0; i < _valueList.Count - 1; i++)
            {
                x += _valueList[i].Width + 1;
                e.Graphics.DrawLine(_borderPen, x, 0, x, Height);
            }
 
            base.OnPaint(e);
        }

        public event EventHandler ValueChanged;
        

        /// <summary>
        /// Recomputes the flags from all children rather than toggling one bit, and raises
        /// ValueChanged only when the result differs, so a change that leaves the union the same
        /// raises nothing.
        /// </summary>
        private void ChildCheckedChanged(object sender, EventArgs e)
        {
            WeekDays oldValue = _value;
            _value = WeekDays.None;

            foreach (WeekDayControl weekDayControl in _valueList)
                if (weekDayControl.Checked)
                    _value |= weekDayControl.Value;

            if (oldValue != _value)
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
        }

        private void ChildEnter(object sender, EventArgs e)
        {
           Invalidate(true);
        }
      
        /// <summary>
        /// Width is the sum of the child widths plus one gap between each pair, starting at -1: 7
        /// days of width 30 give 216. Height is that of the last child enumerated.
        /// </summary>
        private Size DunamicSize
        {
            get
            {
                int width = -1;
                int height = 0;

                foreach (Control control in Controls)
                {
                    height = control.Height;
                    width += control.Width + 1;
                }

                return new Size(width, height);
            }
        }

        /// <summary>
        /// Turning it on snapshots the current value, clears the last reached day and arms the
        /// first move. Turning it off only clears the flag, and setting the same value does
        /// nothing.
        /// </summary>
        internal bool StartTransaction
        {
            get
            {
                return _startTransaction;
            }

            set
            {
                if ((_startTransaction == value))
                    return;
               
                _startTransaction = value;

                if (value)
                {
                    _currTrCont = null;
                    _oldTrValue = _value;
                    _firstMouseTransactionMove = true;
                }
            }
        }

        /// <summary>
        /// The first move after StartTransaction only records the start day and the check argument.
        /// Later moves translate the mouse point from sender's coordinates to the bar's. On
        /// reaching a new day they restore the snapshot, then set every day from the start to that
        /// day to the opposite of the recorded state, so shrinking a drag undoes days it no longer
        /// covers.
        /// </summary>
        internal void MouseTransactionMove(WeekDayControl sender, MouseEventArgs e, bool check)
        {
            if (_firstMouseTransactionMove)
            {
                _oldSenderDayChecked = check;
                _firstMouseTransactionMove = false;
                _firstTrCont = sender;    
            }
            else
            {
                WeekDayControl weekDayControl = GetControlFromPoint(new Point(sender.Location.X + e.X, sender.Location.Y + e.Y));
                if (weekDayControl != null && _currTrCont != weekDayControl )
                {
                    Value = _oldTrValue;
                    _currTrCont = weekDayControl;
                    
                    int firstIndex = _valueList.IndexOf(_firstTrCont);
                    int currIndex = _valueList.IndexOf(weekDayControl);
                    // Example: starting at index 1 and now at 4, the step is +1 and the loop sets
                    // 2, 3 and 4, while the start day is set through the chained assignment. Back
                    // on the start day the step is -1 but the loop does not run, leaving only the
                    // restored snapshot.
                    int firstToCurr = currIndex - firstIndex > 0 ? 1 : -1;
                    int i = 0;

                    while (firstIndex + firstToCurr * i != currIndex)
                    {
                        _firstTrCont.Checked = weekDayControl.Checked = sender.Checked = (!_oldSenderDayChecked);
                        _valueList[firstIndex + firstToCurr * i + firstToCurr].Checked = !_oldSenderDayChecked;
                        i++;
                    }

                    weekDayControl.Focus();
                    this.Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Bounds are inclusive on both sides, so the gap pixel just right of a day counts for that
        /// day. The first match in list order wins, and null means no day was hit.
        /// </summary>
        private WeekDayControl GetControlFromPoint(Point point)
        {
            WeekDayControl findedControl = null;
            
            foreach (WeekDayControl weekDayControl in  _valueList)
                if (!(point.X < weekDayControl.Location.X) 
                    && !(point.X > weekDayControl.Location.X + weekDayControl.Width) 
                    && !(point.Y < weekDayControl.Location.Y) 
                    && !(point.Y > weekDayControl.Location.Y + weekDayControl.Height))
                {
                    findedControl = weekDayControl;
                    break;
                }
            return findedControl;
        }

        protected override void OnResize(EventArgs e)
        {
            // Any outside resize snaps back to the content size; the comparison stops further Size
            // assignments once the size matches.
            if (Size != DunamicSize)
                Size = DunamicSize;
            base.OnResize(e);
        }

        public Color CheckedColor
        {
            get
            {
                return _checkedColor;
            }
            set
            {
                _checkedColor = value;
                // Each setter rebuilds all day controls, which clears the checked state; the value
                // is saved first and restored after the rebuild.
                WeekDays currValue = _value;
                InitializeComponent();
                Value = currValue;
            }
        }

        public Color UnCheckedColor
        {
            get
            {
                return _unCheckedColor;
            }
            set
            {
                _unCheckedColor = value;
                WeekDays currValue = _value;
                InitializeComponent();
                Value = currValue;
            }
        }

        public Color UnCheckedDayOffColor
        {
            get
            {
                return _unCheckedDayOffColor;
            }
            set
            {
                _unCheckedDayOffColor = value;
                WeekDays currValue = _value;
                InitializeComponent();
                Value = currValue;
            }
        }

        [DefaultValue(WeekDays.None)]
        public WeekDays Value
        {
            get
            {
                return _value;
            }

            // A child is checked only when all its bits are in value, so a value holding two days'
            // bits checks just those two. The setter writes only the children's Checked; _value,
            // which the getter returns, is recomputed in ChildCheckedChanged.
            set
            {
               foreach (WeekDayControl weekDayControl in _valueList)
                    if ((weekDayControl.Value & value) == weekDayControl.Value)
                        weekDayControl.Checked = true;
                    else
                        weekDayControl.Checked = false;
               
               this.Invalidate();
            }
        }

        public CultureInfo CurrentCulture
        {
            get
            {
                return _currentCulture;
            }

            // If rebuilding under the new culture throws, the error is shown, the old culture is
            // restored and the bar is rebuilt again. The finally block reapplies the saved value
            // on either path, even if the fallback rebuild throws too.
            set
            {
                CultureInfo currCulture = _currentCulture;
                WeekDays currValue = _value;
                try
                {
                    try
                    {
                        _currentCulture = value;
                        InitializeComponent();
                    }
                    catch (Exception ex)
                    {
                       MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                        _currentCulture = currCulture;
                        InitializeComponent();
                    }
                }
                finally
                {
                    Value = currValue;
                }
            }
        }

        public bool ShowToolTip
        {

            get
            {
                return _showToolTip;
            }
            set
            {
                // An unchanged value returns early, avoiding a rebuild that would recreate every
                // day control.
                if (value == _showToolTip)
                    return;

                _showToolTip = value;
                WeekDays currValue = _value;
                InitializeComponent();
                Value = currValue;
            }
        }


    }
}
