using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Bramelor.UI
{
    /// <summary>
    /// One day of a WeekBar, captioned with the culture's short day name. A click or Space turns
    /// it on or off; pressing on a day and dragging over its neighbours sets them all through the
    /// parent bar. Saturday and Sunday have their own colour while off.
    /// </summary>
    [ToolboxItem(false)]
    public class WeekDayControl : Control
    {
        private readonly WeekDays _value;
        private readonly string _dayName;
        private readonly ToolTip _toolTip = new ToolTip();
        private bool _checked;
        private bool _showToolTip;

        public event EventHandler CheckedChanged;

        public WeekDayControl(WeekDays value, CultureInfo culture)
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            _value = value;
            DayOfWeek day;
            WeekDaysExtension.TryToDayOfWeek(value, out day);
            Text = culture.DateTimeFormat.GetAbbreviatedDayName(day);
            _dayName = culture.DateTimeFormat.GetDayName(day);
            Size = new Size(TextRenderer.MeasureText(Text, Font).Width + 8, 18);
            TabStop = true;
            CheckedColor = Color.Green;
            UnCheckedColor = Color.White;
            UnCheckedDayOffColor = Color.LightGreen;
        }

        public WeekDays Value
        {
            get { return _value; }
        }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                Invalidate();
                if (CheckedChanged != null)
                    CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Whether the day's full name shows as a tool tip.
        /// </summary>
        public bool ShowToolTip
        {
            get { return _showToolTip; }
            set
            {
                _showToolTip = value;
                _toolTip.SetToolTip(this, value ? _dayName : null);
            }
        }

        public Color CheckedColor { get; set; }
        public Color UnCheckedColor { get; set; }
        public Color UnCheckedDayOffColor { get; set; }

        public WeekBar ParentBar { get; set; }

        private bool IsDayOff
        {
            get { return _value == WeekDays.Saturday || _value == WeekDays.Sunday; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color back = _checked ? CheckedColor : IsDayOff ? UnCheckedDayOffColor : UnCheckedColor;
            using (SolidBrush brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            if (Focused)
                ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -1, -1));
        }

        /// <summary>
        /// The bar is told of the press before the day turns, so a drag sets its neighbours to
        /// the state this day takes.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            Focus();
            if (ParentBar != null)
            {
                ParentBar.StartTransaction = true;
                ParentBar.MouseTransactionMove(this, e, Checked);
            }
            Checked = !Checked;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && ParentBar != null && ParentBar.StartTransaction)
                ParentBar.MouseTransactionMove(this, e, Checked);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (ParentBar != null)
                ParentBar.StartTransaction = false;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Space)
                Checked = !Checked;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }
    }
}
