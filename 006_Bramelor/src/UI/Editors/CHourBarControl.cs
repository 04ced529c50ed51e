using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// A bar of the day's half hours. A click turns a half hour on or off, and dragging sets the
    /// half hours passed over the same way; Left and Right move the focus, Space turns the
    /// focused half hour. Each change raises ValueChanged.
    /// </summary>
    [ToolboxItem(false)]
    public class CHourBarControl : Control
    {
        private const int CellCount = 48;

        private DayTimeCell _value = DayTimeCell.Empty;
        private DayTimeCell _dragOrigin;
        private int _dragStart = -1;
        private bool _dragState;
        private int _focusIndex;

        public event EventHandler ValueChanged;

        public CHourBarControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Size = new Size(CellCount * 4 + 1, 22);
            BorderColour = Color.Black;
            CheckedColour = Color.SteelBlue;
            UnCheckedColour = Color.White;
            FocusColour = Color.Black;
            FocusColour3D = Color.White;
            TabStop = true;
        }

        public Color BorderColour { get; set; }
        public Color CheckedColour { get; set; }
        public Color UnCheckedColour { get; set; }
        public Color FocusColour { get; set; }
        public Color FocusColour3D { get; set; }

        /// <summary>
        /// Whether Tab moves the focus along the bar instead of leaving it.
        /// </summary>
        [DefaultValue(false)]
        public bool OverrideTabKey { get; set; }

        /// <summary>
        /// Width of a half hour; the bar may be scaled with its form.
        /// </summary>
        private int CellWidth
        {
            get { return Math.Max(1, (Width - 1) / CellCount); }
        }

        /// <summary>
        /// Setting the value repaints the bar and raises no event.
        /// </summary>
        public DayTimeCell Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int hourMark = Height / 3;
            using (SolidBrush on = new SolidBrush(CheckedColour))
            using (SolidBrush off = new SolidBrush(UnCheckedColour))
            using (Pen border = new Pen(BorderColour))
            {
                for (int i = 0; i < CellCount; i++)
                    e.Graphics.FillRectangle(_value[i] ? on : off, i * CellWidth, 0, CellWidth, Height - 1);
                // A full line at each hour, a short one at each half hour.
                for (int i = 0; i <= CellCount; i++)
                    e.Graphics.DrawLine(border, i * CellWidth, i % 2 == 0 ? 0 : Height - hourMark, i * CellWidth, Height - 1);
                e.Graphics.DrawRectangle(border, 0, 0, CellCount * CellWidth, Height - 1);
            }
            if (Focused)
            {
                Rectangle focus = new Rectangle(_focusIndex * CellWidth + 1, 1, CellWidth - 1, Height - 3);
                using (Pen light = new Pen(FocusColour3D))
                using (Pen dark = new Pen(FocusColour))
                {
                    e.Graphics.DrawRectangle(light, focus);
                    e.Graphics.DrawLine(dark, focus.Left, focus.Bottom, focus.Right, focus.Bottom);
                }
            }
        }

        private int CellAt(int x)
        {
            return Math.Max(0, Math.Min(CellCount - 1, x / CellWidth));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            Focus();
            _dragStart = _focusIndex = CellAt(e.X);
            _dragOrigin = _value;
            _dragState = !_value[_dragStart];
            SetRange(_dragStart, _dragStart);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragStart < 0 || e.Button != MouseButtons.Left)
                return;
            _focusIndex = CellAt(e.X);
            SetRange(Math.Min(_dragStart, _focusIndex), Math.Max(_dragStart, _focusIndex));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragStart = -1;
        }

        /// <summary>
        /// Sets the half hours first..last, on top of the value the drag started from.
        /// </summary>
        private void SetRange(int first, int last)
        {
            DayTimeCell value = _dragOrigin;
            for (int i = first; i <= last; i++)
                value[i] = _dragState;
            SetValue(value);
        }

        private void SetValue(DayTimeCell value)
        {
            bool changed = value.ToInt64() != _value.ToInt64();
            _value = value;
            Invalidate();
            if (changed && ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Space:
                    return true;
                case Keys.Tab:
                case Keys.Shift | Keys.Tab:
                    return OverrideTabKey;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyData)
            {
                case Keys.Right:
                case Keys.Tab:
                    _focusIndex = Math.Min(CellCount - 1, _focusIndex + 1);
                    break;
                case Keys.Left:
                case Keys.Shift | Keys.Tab:
                    _focusIndex = Math.Max(0, _focusIndex - 1);
                    break;
                case Keys.Space:
                    DayTimeCell value = _value;
                    value[_focusIndex] = !value[_focusIndex];
                    SetValue(value);
                    break;
            }
            Invalidate();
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
