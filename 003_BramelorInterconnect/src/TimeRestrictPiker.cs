/*
 * Implements a schedule grid in which the user paints 7 day rows by 24 hour columns, or 48
 * half-hour columns, with one of several coloured pens. The grid cells, the day and hour headers
 * and the pen buttons are lightweight satellite objects kept in m_oChildControls. The control
 * hit-tests them itself, forwards mouse events to them and draws them all into one clipped bitmap
 * in OnPaint. Pressing the mouse takes a snapshot of the matrix, and moving it grows a rectangular
 * selection measured against that snapshot. Releasing it calls EndRangeSelection, which rebuilds
 * the per-pen bitmask Value and the 336-character Value2 string and raises ValueChanged. Setting
 * Value or Value2 rebuilds the grid through Initialize and picks half-hour mode from the data.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Collections.Generic;
using Bramelor.UI;
using Bramelor.Interconnect.Properties;

namespace Bramelor.Interconnect
{
    /// <summary>
    ///      ор вибору годин ≥ тижн€
    /// </summary>
    public class TimeRestrictPiker:ScrollableControl
    {
        /// <summary>
        /// —писок €ких слов + в€зки з кольорами
        /// </summary>
        private KeyValuePair<Color, string>[] _pens = null;
        /// <summary>
        ///  ультура €зика слов≥в
        /// </summary>
        private CultureInfo _culture = CultureInfo.CurrentCulture;
        /// <summary>
        /// –озм≥р одн≥Їњ €чейки
        /// </summary>
        private readonly Size _itemSize = new Size(17, 17);
        /// <summary>
        /// Toggles between hour and half-hour columns; its image shows the current mode.
        /// </summary>
        private CButton _buttonHalfHourMode = null;
        /// <summary>
        ///   нопка вибру вс≥х згор
        /// </summary>
        private CButton _buttonSelectAll = null;

        /// <summary>
        /// False gives 24 columns per day and true gives 48; every loop over the matrix columns,
        /// and each cell width, depends on this flag.
        /// </summary>
        private bool _halfHourMode = false;
        /// <summary>
        /// Pen width for the outlines around active-pen regions and around the drag rectangle; the
        /// SelectionLineThickness setter keeps it at 1 or more.
        /// </summary>
        private int _selectionLineThickness = 2;

        /// <summary>
        /// «м≥шенн€ в≥д кра€ табленци
        /// </summary>
        private Point _otstup = new Point(48, 30);
        /// <summary>
        /// Index into _pens used when painting cells; -1 paints cells back to empty ("Not
        /// covered"), and the ActivePen setter allows only -1 up to _pens.Length - 1.
        /// </summary>
        private int _activePen = -1;
        /// <summary>
        /// ‘он €чейок
        /// </summary>
        private Color _emptyColor = Color.FromKnownColor(KnownColor.White);
        /// <summary>
        /// “ак звана сетка р≥божку
        /// </summary>
        private Color _gridColor = Color.FromArgb(180, 180, 180);
        /// <summary>
        /// ¬с€ гама сер≥о€
        /// </summary>
        private Color _grayColor = Color.FromArgb(132, 132, 132);
        /// <summary>
        /// When true, OnPaint skips the outlines around cells of the active pen, but still draws
        /// the drag rectangle.
        /// </summary>
        private bool _hideSelected = false;

        /// <summary>
        /// ћатриц€ часових елемент≥в
        /// </summary>
        private HourControl[,] _matrix = null;
        /// <summary>
        /// Cell under the pointer during a drag, which is the far corner of the selection; null
        /// means the selection is only _beginItem.
        /// </summary>
        private HourControl _curentItem = null;
        /// <summary>
        /// Cell where the current drag started; OnRangeSelection measures the rectangle from here
        /// to _curentItem.
        /// </summary>
        private HourControl _beginItem = null;

        /// <summary>
        /// Last day header the pointer crossed during a day-header drag, so moving inside the same
        /// header does not rerun the selection.
        /// </summary>
        private WeekDayHeaderButton _curentWeekDayHeader = null;

        /// <summary>
        /// Day header on which a day-row drag started; whether it is in _weekDays or _weekDays2
        /// decides which end of the row is the start.
        /// </summary>
        private WeekDayHeaderButton _beginWeekDayHeader = null;

        /// <summary>
        /// Last hour header reached during a column drag, used to skip repeated work while the
        /// pointer stays on one header.
        /// </summary>
        private HoursHeaderButton _curentHoursHeader = null;

        /// <summary>
        /// Hour header on which a column drag started.
        /// </summary>
        private HoursHeaderButton _beginHoursHeader = null;


        /// <summary>
        /// Day headers on the left of the grid, one per matrix row.
        /// </summary>
        private WeekDayHeaderButton[] _weekDays = null;
        /// <summary>
        /// Day headers on the right of the grid, with the same row indexes as _weekDays.
        /// </summary>
        private WeekDayHeaderButton[] _weekDays2 = null;
        /// <summary>
        /// Column headers above the grid, one per matrix column (24 or 48).
        /// </summary>
        private HoursHeaderButton[] _hours = null;

        /// <summary>
        /// Font for the hour numbers drawn along the top in OnPaint.
        /// </summary>
        Font _font = new Font("Arial", 7.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)(204));


        /// <summary>
        /// Every satellite in creation order: cells first, then left and right day headers, hour
        /// headers and pen buttons; HitTest walks it in reverse and GetClippedPaintImage walks it
        /// forward.
        /// </summary>
        private List<CSatelliteControl> m_oChildControls = new List<CSatelliteControl>();

        /// <summary>
        /// True between a mouse press on a cell or header and EndRangeSelection; headers and
        /// OnPaint read it to switch to their drag-time drawing.
        /// </summary>
        private bool _beginRangeSelection = false;

        /// <summary>
        /// Copy of every cell's ColorIndex taken when a drag starts, so OnRangeSelection can
        /// restore cells that fall outside a shrinking rectangle.
        /// </summary>
        private int[,] _beforeSelectionSnapshot = null;

        /// <summary>
        /// Per-pen result: entry k holds pen k and the day/time masks painted with it, as built by
        /// GetValueByPen.
        /// </summary>
        private KeyValuePair<int, WeekDaysDayTimeCellPair[]>[] _value = null;

        /// <summary>
        /// The 336-character form of the grid from ComputeValue2; EndRangeSelection compares
        /// against it to tell whether anything changed.
        /// </summary>
        private string _value2;

        /// <summary>
        /// Satellite that took the last left press; OnMouseClick fires its click only if the
        /// release lands on the same satellite.
        /// </summary>
        private CSatelliteControl _clickOnSattelite = null;

        /// <summary>
        /// Builds the two small buttons above the grid and the default five-pen palette with pen 0
        /// active, then lays out the grid through Initialize.
        /// </summary>
        public TimeRestrictPiker()
        {
            // UserMouse makes the control handle the mouse itself, so OnMouseDown, OnMouseMove and
            // OnMouseUp reach the satellite logic below.
            SetStyle(ControlStyles.UserMouse, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            _buttonSelectAll = new CButtonNonSelecatable();
            _buttonSelectAll.Cursor = Cursors.Arrow;
            _buttonSelectAll.Text = string.Empty;
            // With _otstup (48, 30) this puts the select-all button at (26, 11), just left of the
            // hour header row.
            _buttonSelectAll.Location = new Point(_otstup.X - 22, _otstup.Y - 19);
            _buttonSelectAll.Size = new Size(19, 17);
            UpdateSelectAllButton();
            _buttonSelectAll.Click += (object sender, EventArgs e) =>
                {
                    // Paints every cell of every day with the active pen, or clears them all when
                    // the active pen is -1.
                    for (int j = 0; j < (_halfHourMode ? 48 : 24); j++)
                    {
                        for (int i = 0; i < 7; i++)
                        {
                            _matrix[i, j].ColorIndex = _activePen;
                        }
                    }
                    InvalidateScala();
                    // Commits the fill as one change, so Value, Value2 and the undo copy are
                    // refreshed and ValueChanged fires if the grid differs.
                    EndRangeSelection();
                };
            Controls.Add(_buttonSelectAll);

            _buttonHalfHourMode = new CButtonNonSelecatable();
            _buttonHalfHourMode.Cursor = Cursors.Arrow;
            _buttonHalfHourMode.Text = string.Empty;
            // Right end of the hour header: 48 + 4 + 24 * 17 - 24 = 436.
            _buttonHalfHourMode.Location = new Point(_otstup.X + 4 + _itemSize.Width * 24 - 24, _otstup.Y - 19);
            _buttonHalfHourMode.Size = new Size(19, 17);
            _buttonHalfHourMode.Image = Resources.clockhour;
            _buttonHalfHourMode.Click += (object sender, EventArgs e) =>
            {
                // The setter may refuse to leave half-hour mode; the image line below reads the
                // property back, so it shows the mode actually in effect.
                HalfHourMode = !HalfHourMode;
                _buttonHalfHourMode.Image = HalfHourMode ? Resources.clockhalfanhour : Resources.clockhour;
            };
            Controls.Add(_buttonHalfHourMode);

            // Five default pens pairing a cell colour with the label drawn on its pen button; a
            // cell's ColorIndex indexes this array.
            _pens = new KeyValuePair<Color, string>[] {
                new KeyValuePair<Color, string>(Color.FromArgb(255, 250, 202), "Peak"),
                new KeyValuePair<Color, string>(Color.FromArgb(208, 226, 199), "Off Peak"),
                new KeyValuePair<Color, string>(Color.FromArgb(255, 220, 220), "Weekend Peek"),
                new KeyValuePair<Color, string>(Color.FromArgb(200, 200, 200), "Weekend Off Peak"),
                new KeyValuePair<Color, string>(Color.FromArgb(186, 212, 233), "Other")
            };
            _activePen = 0;

            Initialize();
        }

        /// <summary>
        /// Setting the palette runs Initialize, which creates new cells with ColorIndex -1, so all
        /// painted cells are discarded.
        /// </summary>
        public KeyValuePair<Color, string>[] Pens
        {
            get
            {
                return _pens;
            }
            set
            {
                _pens = value;
                Initialize();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Fixed minimum that fits the grid, the right headers and two rows of pen buttons;
        /// assignments are ignored.
        /// </summary>
        public override Size MinimumSize
        {
            get
            {
                return new Size(483, 211);
            }
            set
            {
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Recreates the cell matrix and all header and pen satellites for the current mode and
        /// palette, dropping every earlier satellite and cell colour. It must run again whenever
        /// _halfHourMode or _pens changes, because matrix size, header count and pen button count
        /// all come from them.
        /// </summary>
        private void Initialize()
        {
            _curentItem = null;

            m_oChildControls.Clear();
            // Indexed [day row, time column]; every other method uses this order, while
            // HourControl's IndexI is the column and IndexJ is the row.
            _matrix = new HourControl[7, _halfHourMode ? 48 : 24];
            _weekDays = new WeekDayHeaderButton[7];
            _weekDays2 = new WeekDayHeaderButton[7];
            _hours = new HoursHeaderButton[_halfHourMode ? 48 : 24];

            // Half-hour cells are half width, rounded up: 17 / 2 = 8, odd so + 1 = 9. With the
            // 1-pixel overlap each column steps 8, so 48 * 8 = 384 = 24 * 16 and both modes have
            // the same total width.
            Size sz = _halfHourMode ? 
                    new Size(_itemSize.Width / 2 + (_itemSize.Width % 2 == 0 ? 0 : 1), _itemSize.Height) : 
                    _itemSize;

            {
                //主体
                for (int i = 0; i < (_halfHourMode ? 48 : 24); i++)
                {
                    for (int j = 0; j < 7; j++)
                    {
                        HourControl hourControl;
                        hourControl = hourControl = new HourControl(this, i, j);
                        _matrix[j, i] = hourControl;
                        // Each cell starts one pixel before the previous one ends, so neighbouring
                        // cells share one border line.
                        hourControl.Location = new Point(_otstup.X + i * sz.Width - i, _otstup.Y + j * sz.Height - j);
                        hourControl.Size = sz;
                        m_oChildControls.Add(hourControl);
                    }
                }
            }

            {
                WeekDays[] odws = WeekDaysExtension.ToWeekDaysArray(WeekDays.Sunday | WeekDays.Monday | WeekDays.Tuesday | WeekDays.Wednesday | WeekDays.Thursday | WeekDays.Friday | WeekDays.Saturday, _culture);
                for (int i = 0; i < 7; i++)
                {
                    WeekDayHeaderButton weekDayHeaderButton;
                    weekDayHeaderButton = weekDayHeaderButton = new WeekDayHeaderButton(this, i, false);
                    _weekDays[i] = weekDayHeaderButton;
                    // Left headers fill the margin from x = 4 up to the grid and share the cells'
                    // 16-pixel row step.
                    weekDayHeaderButton.Location = new Point(4, _otstup.Y + i * _itemSize.Height - i);
                    weekDayHeaderButton.Size = new Size(_otstup.X - 4, _itemSize.Height);
                    m_oChildControls.Add(weekDayHeaderButton);
                }

                for (int i = 0; i < 7; i++)
                {
                    WeekDayHeaderButton weekDayHeaderButton;
                    weekDayHeaderButton = weekDayHeaderButton = new WeekDayHeaderButton(this, i, true);
                    _weekDays2[i] = weekDayHeaderButton;
                    int t = _halfHourMode ? 48 : 24;
                    // Right headers begin just past the last column at 48 + 1 + 384 = 433 in both
                    // modes, because the grid width is the same.
                    weekDayHeaderButton.Location = new Point(_otstup.X + 1 + t * sz.Width - t, _weekDays[i].Y);
                    weekDayHeaderButton.Size = _weekDays[i].Size;
                    m_oChildControls.Add(weekDayHeaderButton);
                }
            }
            {
                //顶面 小时
                for (int i = 0; i < (_halfHourMode ? 48 : 24); i++)
                {
                    HoursHeaderButton hoursHeaderButton;
                    hoursHeaderButton = hoursHeaderButton = new HoursHeaderButton(this, i);
                    _hours[i] = hoursHeaderButton;
                    // Hour headers sit one cell height above the grid, aligned with each column
                    // and as wide as it.
                    hoursHeaderButton.Location = new Point(_otstup.X + i * sz.Width - i, _otstup.Y - _itemSize.Height);
                    hoursHeaderButton.Size = sz;
                    m_oChildControls.Add(hoursHeaderButton);
                }
            }

            {
                int t = 0, s = 0;
                // Runs one step past the last pen, because button i shows pen i - 1; the first
                // button is pen -1 ("Not covered"). Five pens give six buttons.
                for (int i = 0; i <= _pens.Length; i++, s++)
                {
                    // Wraps to a new row every three buttons: s is the column within the row and t
                    // the row.
                    if (i != 0 && i % 3 == 0)
                    {
                        s = 0;
                        t++;
                    }
                    PenButton pen;
                    pen = pen = new PenButton(this, i - 1);
                    // Buttons overlap by one pixel on both axes; row 0 starts at Saturday's header
                    // bottom (30 + 6 * 16 + 17 = 143) plus 8, so at y = 151.
                    pen.Location = new Point(_otstup.X - 3 + 131 * s - s, _weekDays[6].Bounds.Bottom + _itemSize.Height / 2 + t * 23 - t);
                    pen.Size = new Size(131, 23);
                    m_oChildControls.Add(pen);
                }
            }
        }

        #region 坐标 刻度 点击 选择 起点, 终点
        /// <summary>
        /// Repaints only the cell area. The hour constants also fit half-hour mode, since both
        /// widths come to 24 * 17 - 24 = 384 pixels; the extra pixel covers the last shared border.
        /// </summary>
        private void InvalidateScala()
        {
            int xCountGrid = 24;
            int yCountGrid = 7;

            int width = xCountGrid * _itemSize.Width - xCountGrid;
            int height = yCountGrid * _itemSize.Height - yCountGrid;
            this.Invalidate(new Rectangle(_otstup, new Size(width + 1, height + 1)));
        }
        private void InvalidateScalaWeekDaysHeader()
        {
            // Repaints both day-header columns over the full 7-row height, 1 + 7 * 17 - 7 = 113
            // pixels.
            this.Invalidate(new Rectangle(_weekDays.First().Location, new Size(_weekDays.First().Width, 1 + 7 * _weekDays[0].Height - 7)));
            this.Invalidate(new Rectangle(_weekDays2.First().Location, new Size(_weekDays2.First().Width, 1 + 7 * _weekDays2[0].Height - 7)));
        }

        private void InvalidateScalaHoursHeader()
        {
            // Repaints the hour header strip across all columns, which also clears the highlight
            // of a column the drag has left.
            this.Invalidate(new Rectangle(_hours.First().Location, new Size((_halfHourMode ? 48 : 24) * _hours[0].Width - (_halfHourMode ? 48 : 24), _hours.First().Height)));
        }
        #endregion

        /// <summary>
        /// Marks the arrow keys as input keys, so they reach OnKeyDown and are not used to move
        /// focus away.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    e.IsInputKey = true;
                    break;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <remarks>
        /// 1. ≈сли сделать не скроллебл ,то нажатие по кнопкам не работает
        /// </remarks>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            switch (e.KeyCode)
            {
                case Keys.Z:
                    // Ctrl+Z swaps in the previous Value, and the keystroke is suppressed so no
                    // character is produced.
                    if (e.Control)
                    {
                        e.SuppressKeyPress = true;
                        Undo();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Repaints so OnPaint can add the focus border.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
        }

        /// <summary>
        /// Repaints so OnPaint removes the focus border.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }


        /// <summary>
        /// ѕоказывает выбранные €чейки
        /// </summary>
        [DefaultValue(false)]
        public bool HideSelected
        {
            get
            {
                return _hideSelected;
            }
            set
            {
                // Only the cell area needs repainting, since the outlines are drawn there.
                _hideSelected = value;
                this.InvalidateScala();
            }
        }
        /// <summary>
        /// ѕоказывать по полчаса
        /// </summary>
        [DefaultValue(false)]
        public bool HalfHourMode
        {
            get
            {
                return _halfHourMode;
            }
            set
            {
                // Leaving half-hour mode merges pairs of half-hour cells into one hour cell, so
                // that is refused unless each pair already has the same colour.
                if (value == _halfHourMode) return;
                HourControl[,] matrixSaved = _matrix;
                // Scans the days for the first hour whose two halves differ and keeps a cell to
                // point the warning at.
                if (HalfHourMode == true)
                {
                    HourControl inc = null;
                    for (int i = 0; i < 7; i++)
                    {
                        for (int j = 0; j < (_halfHourMode ? 48 : 24); j += 2)
                        {
                            if (matrixSaved[i, j].ColorIndex != matrixSaved[i, j + 1].ColorIndex)
                            {
                                // Prefers the half painted with the active pen; otherwise the
                                // first half if it is painted and the second is not the active
                                // pen; otherwise the second half.
                                if (matrixSaved[i, j].ColorIndex == _activePen)
                                    inc = matrixSaved[i, j];
                                else if (matrixSaved[i, j + 1].ColorIndex != _activePen &&
                                            matrixSaved[i, j].ColorIndex != -1
                                        )
                                    inc = matrixSaved[i, j];
                                else
                                    inc = matrixSaved[i, j + 1];
                                break;
                            }
                        }
                        if (inc != null) break;
                    }
                    if (inc != null)
                    {
                        // Shows the warning over the chosen cell and returns, so the mode and
                        // matrix stay as they were.
                        ControlExtension.ShowBalloon(this, "Warning", "To convert all frames should contain full hours", ToolTipIcon.Warning,
                            AnchorStyles.Top, new Rectangle(inc.Location, inc.Size));
                        return;
                    }
                }
                _halfHourMode = value;
                // Initialize replaces _matrix with the new size, but matrixSaved still holds the
                // old cells and their colours for the copy below.
                Initialize();
                if (matrixSaved.Length != _matrix.Length)
                {
                    for (int i = 0; i < 7; i++)
                        for (int j = 0; j < (_halfHourMode ? 48 : 24); j++)
                        {
                            if (_halfHourMode)
                            {
                                // Going to half-hour mode, half-hour columns 2k and 2k + 1 both
                                // take hour k's colour; the j++ below skips the column just
                                // filled.
                                _matrix[i, j].ColorIndex = matrixSaved[i, j / 2].ColorIndex;
                                _matrix[i, j + 1].ColorIndex = matrixSaved[i, j / 2].ColorIndex;
                                j++;
                            }
                            else
                            {
                                // Going back to hours, hour j takes the colour of half-hour column
                                // 2j; the check above has already made 2j and 2j + 1 equal.
                                _matrix[i, j].ColorIndex = matrixSaved[i, j * 2].ColorIndex;
                            }
                        }
                }
                this.Invalidate();
            }
        }
        [DefaultValue(2)]
        public int SelectionLineThickness
        {
            get
            {
                return _selectionLineThickness;
            }
            set
            {
                // A thickness below 1 would give no visible outline, so it is rejected.
                if (value < 1) throw new ArgumentException("Invalide line thickness.");
                _selectionLineThickness = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// ћова
        /// </summary>
        public System.Globalization.CultureInfo Culture
        {
            get
            {
                return _culture;
            }
            set
            {
                // The culture sets the day order and day names; neutral cultures are rejected.
                if (value.IsNeutralCulture) throw new ArgumentException("Neutral culture not allowed.");
                _culture = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Draws in four steps: a bitmap of background and satellites for the clip area, selection
        /// outlines, hour numbers and ticks, and a border when focused.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            //1.
            if (e.ClipRectangle.Width > 0 && e.ClipRectangle.Height > 0)
            {
                // The bitmap carries the background as well, which is why OnPaintBackground does
                // nothing.
                using (Image imgClip = this.GetClippedPaintImage(e.ClipRectangle))
                {
                    e.Graphics.DrawImage(imgClip, e.ClipRectangle.Location);
                }
            }

            Size sz = _halfHourMode ?
                    new Size(_itemSize.Width / 2 + (_itemSize.Width % 2 == 0 ? 0 : 1), _itemSize.Height) :
                    _itemSize;
            //2.
            if (_beginItem != null && _beginRangeSelection)
            {
                int i1 = _beginItem.IndexI;
                int j1 = _beginItem.IndexJ;
                // With no current cell the rectangle is one cell: width and height of 1.
                int i2 = 1;
                int j2 = 1;
                if (_curentItem != null)
                {
                    // Sorts the two corners, so a drag up or to the left gives a positive width
                    // and height.
                    int[] ia = new int[] { _beginItem.IndexI, _curentItem.IndexI };
                    int[] ja = new int[] { _beginItem.IndexJ, _curentItem.IndexJ };
                    i1 = ia.Min();
                    i2 = ia.Max() - i1 + 1;
                    j1 = ja.Min();
                    j2 = ja.Max() - j1 + 1;
                }
                DrawSelectionRect(e.Graphics, i1, i2, j1, j2);
            }
            else
            {
                if (!_hideSelected)
                {
                    // When not dragging, every cell of the active pen draws the edges it shares
                    // with different colours, which outlines each region of that pen.
                    for (int j = 0; j < 7; j++)
                    {
                        for (int i = 0; i < (_halfHourMode ? 48 : 24); i++)
                        {
                            DrawSelectionRect(e.Graphics, i, j);
                        }
                    }
                }
            }
            //3. paint header text hours
            using (StringFormat sf = new StringFormat())
            using (Brush br = new SolidBrush(_grayColor))
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                sf.FormatFlags = StringFormatFlags.LineLimit;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                // Always draws 24 labels at hour boundaries, so half-hour mode shows the same
                // numbers.
                for (int i = 0; i < 24; i++)
                {
                    if (i == 0)
                    {
                        // An extra "0" centred on the grid's left edge marks the start of the day.
                        Rectangle rectZero = new Rectangle(new Point(_otstup.X + -_itemSize.Width + 1 + _itemSize.Width / 2 + (_itemSize.Width % 2 == 0 ? 0 : 1), _otstup.Y - _itemSize.Height - 2), _itemSize);
                        e.Graphics.DrawString(0.ToString(), _font, br, rectZero, sf);
                    }
                    // Label i + 1 is centred on the boundary after hour i: for i = 0 the 17-pixel
                    // box spans x 57 to 74 around the line at 64. The last label is "0" again.
                    Rectangle rect = new Rectangle(new Point(_otstup.X + i * _itemSize.Width - i + _itemSize.Width / 2 + (_itemSize.Width % 2 == 0 ? 0 : 1), _otstup.Y - _itemSize.Height - 2), _itemSize);
                    if (i + 1 == 24)
                        e.Graphics.DrawString(0.ToString(), _font, br, rect, sf);
                    else
                        e.Graphics.DrawString((i + 1).ToString(), _font, br, rect, sf);
                }
            }

            //4.

            using (Pen pen = new Pen(_gridColor))
            {
                // One 3-pixel tick above the grid for each column boundary: 25 in hour mode and 49
                // in half-hour mode.
                for (int i = 0; i <= (_halfHourMode ? 48 : 24); i++)
                {
                    Point a = new Point(_otstup.X + i * sz.Width - i, _otstup.Y - 1); //¬верх
                    Point b = a; b.Offset(0, -3);
                    e.Graphics.DrawLine(pen, a, b);
                }
            }

            // Inset border around the whole control shows keyboard focus, needed for Ctrl+Z.
            if (this.Focused)
                e.Graphics.DrawBorderInset(this.ClientRectangle, Color.Black, Color.FromArgb(180, 180, 180),
                    Color.FromArgb(180, 180, 180), Color.FromArgb(255, 255, 255));
        }
        /// <summary>
        /// Draws the outline edges of one cell (column i1, row j1) if it belongs to the active pen.
        /// An edge is drawn only on the grid border or where the neighbour has another colour, so
        /// adjacent active cells merge into one outlined region.
        /// </summary>
        private void DrawSelectionRect(Graphics gr, int i1, int j1)
        {
            if (_matrix[j1, i1].ColorIndex != _activePen) return;
            int i2 = 1;
            int j2 = 1;

            Size sz = _halfHourMode ? new Size(_itemSize.Width / 2 + (_itemSize.Width % 2 == 0 ? 0 : 1), _itemSize.Height) : _itemSize;
            int SelectionLineThickness = _selectionLineThickness;

            // Moves each edge inward by about half the pen width: thickness 1 gives 0, thickness 2
            // gives 1 + 0 - 2 = -1, and thickness 3 gives 1 + 1 - 3 = -1.
            int offset = (SelectionLineThickness / 2) + (SelectionLineThickness % 2 == 0 ? 0 : 1) - SelectionLineThickness;

            Rectangle rect = new Rectangle(new Point(_otstup.X + i1 * sz.Width - i1, _otstup.Y + j1 * sz.Height - j1),
                new Size(i2 * sz.Width - i2, j2 * sz.Height - j2));
            using (Pen pen = new Pen(_grayColor, SelectionLineThickness))
            {
                // Top edge: first row, or the row above has a different colour.
                if (j1 == 0 || _matrix[j1, i1].ColorIndex != _matrix[j1 - 1, i1].ColorIndex)
                    gr.DrawLine(pen, rect.Left, rect.Top - offset, rect.Right + (SelectionLineThickness == 1 ? 0 : 1), rect.Top - offset);

                // Right edge: last column, or the next column differs.
                if ((i1 + 1) == (_halfHourMode ? 48 : 24) || _matrix[j1, i1].ColorIndex != _matrix[j1, i1 + 1].ColorIndex)
                    gr.DrawLine(pen, rect.Right - offset - SelectionLineThickness + 1, rect.Top, rect.Right - offset - SelectionLineThickness + 1, rect.Bottom + (SelectionLineThickness == 1 ? 0 : 1));

                // Bottom edge: last of the 7 rows, or the row below differs.
                if ((j1 + 1) == (7) || _matrix[j1, i1].ColorIndex != _matrix[j1 + 1, i1].ColorIndex)
                    gr.DrawLine(pen, rect.Left, rect.Bottom - offset - SelectionLineThickness + 1, rect.Right + (SelectionLineThickness == 1 ? 0 : 1), rect.Bottom - offset - SelectionLineThickness + 1);

                // Left edge: first column, or the previous column differs.
                if (i1 == 0 || _matrix[j1, i1].ColorIndex != _matrix[j1, i1 - 1].ColorIndex)
                    gr.DrawLine(pen, rect.Left - offset, rect.Top, rect.Left - offset, rect.Bottom + (SelectionLineThickness == 1 ? 0 : 1));
            }
        }
        /// <summary>
        /// –исует рисунок иллюминации
        /// </summary>
        /// <param name="gr"></param>
        /// <param name="i1"></param>
        /// <param name="i2"></param>
        /// <param name="j1"></param>
        /// <param name="j2"></param>
        private void DrawSelectionRect(Graphics gr, int i1, int i2, int j1, int j2)
        {
            // Draws one rectangle over i2 columns by j2 rows starting at column i1, row j1, inset
            // by half the pen width so the line stays inside the cells.
            Size sz = _halfHourMode ?
                        new Size(_itemSize.Width / 2 + (_itemSize.Width % 2 == 0 ? 0 : 1), _itemSize.Height) :
                        _itemSize;
            int SelectionLineThickness = _selectionLineThickness;

            Point location = new Point(
                    _otstup.X + i1 * sz.Width - i1 + SelectionLineThickness / 2, 
                    _otstup.Y + j1 * sz.Height - j1 + SelectionLineThickness / 2);

            // Example: thickness 2, one hour cell: 17 - 1 - 2 = 14, then + 1 for the even
            // thickness gives 15 pixels wide.
            int wi = i2 * sz.Width - i2 - SelectionLineThickness / 2 * 2;
            wi += SelectionLineThickness % 2 != 0 ? 0 : 1;
            int he = j2 * sz.Height - j2 - SelectionLineThickness / 2 * 2;
            he += SelectionLineThickness % 2 != 0 ? 0 : 1;
            Rectangle rect = new Rectangle(location, new Size(wi, he));

            using (Pen pen = new Pen(_grayColor, SelectionLineThickness))
            {

                gr.DrawRectangle(pen, rect);
            }
        }

        /// <summary>
        /// Left empty because OnPaint fills BackColor and BackgroundImage into its bitmap; painting
        /// here as well would paint the area twice.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        /// <summary>
        /// Returns the deepest satellite under a point in control coordinates, or null. Walking the
        /// list in reverse lets later-added satellites win where bounds overlap.
        /// </summary>
        private CSatelliteControl HitTest(Point oPoint)
        {
            Point oModPoint = new Point(oPoint.X, oPoint.Y);

            CSatelliteControl oHitControl = null;
            foreach (CSatelliteControl oControl in m_oChildControls.ToArray().Reverse())
            {
                if (oControl.Bounds.Contains(oModPoint))
                {
                    Point oRelPoint = oModPoint;
                    oRelPoint.Offset(-oControl.X, -oControl.Y);
                    // Satellite children are tested in coordinates relative to their parent; if
                    // none contains the point, the parent itself is the hit.
                    oHitControl = HitTestRecursive(oRelPoint, oControl);
                    if (oHitControl == null)
                        oHitControl = oControl;
                    break;
                }
            }
            return oHitControl;
        }

        /// <summary>
        /// Same search one level down; the point is already relative to oControl.
        /// </summary>
        private CSatelliteControl HitTestRecursive(Point oPoint, CSatelliteControl oControl)
        {
            CSatelliteControl oHitControl = null;
            foreach (CSatelliteControl oSubControl in oControl.ChildControls.ToArray().Reverse())
            {
                if (oSubControl.Bounds.Contains(oPoint))
                {
                    Point oRelPoint = oPoint;
                    oRelPoint.Offset(-oSubControl.X, -oSubControl.Y);
                    oHitControl = HitTestRecursive(oRelPoint, oSubControl);
                    if (oHitControl == null)
                        oHitControl = oSubControl;
                    break;
                }
            }
            return oHitControl;
        }

        /// <summary>
        /// A drag on an hour header selects a whole column: it starts at day row 0 and the current
        /// corner is set to row 6 at once.
        /// </summary>
        private void BeginHoursSelection()
        {
            _beginItem = _matrix[0, _beginHoursHeader.Index];
            BeginRangeSelection();
            _curentItem = _matrix[6, _beginHoursHeader.Index];
            OnRangeSelection(_curentItem);
        }
        private void BeginDaysSelection()
        {
            // Left headers drag from column 0 toward the last column and right headers do the
            // reverse; either way the rectangle covers the whole row.
            bool leftSelection = _weekDays.Contains(_beginWeekDayHeader);
            _beginItem = _matrix[_beginWeekDayHeader.Index, leftSelection ? 0 : (_halfHourMode ? 48 : 24) - 1];
            BeginRangeSelection();
            _curentItem = _matrix[_beginWeekDayHeader.Index, leftSelection ? (_halfHourMode ? 48 : 24) - 1 : 0];
            OnRangeSelection(_curentItem);
        }
        /// <summary>
        /// Starts a drag: sets the flag headers read, snapshots every cell colour for
        /// OnRangeSelection, and paints the begin cell at once, so a click with no move still
        /// paints one cell.
        /// </summary>
        private void BeginRangeSelection()
        {
            _beginRangeSelection = true;
            _beforeSelectionSnapshot = new int[7, (_halfHourMode ? 48 : 24)];
            for (int i = 0; i < (_halfHourMode ? 48 : 24); i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    _beforeSelectionSnapshot[j, i] = _matrix[j, i].ColorIndex;
                }
            }
            if (_beginItem.ColorIndex != _activePen) _beginItem.ColorIndex = _activePen;
        }
        /// <summary>
        /// Ends a drag or bulk change. Value and the undo copy are refreshed only when the
        /// 336-character string differs from the last one, so painting cells with the colour they
        /// already had raises no ValueChanged.
        /// </summary>
        private void EndRangeSelection()
        {
            _beginRangeSelection = false;
            _beforeSelectionSnapshot = null;
            this.Invalidate();
            string textBackup = ComputeValue2();
            if (_value2 != textBackup)
            {
                _value2 = textBackup;
                // One entry per pen, pen index as key, each holding that pen's masks from
                // GetValueByPen.
                KeyValuePair<int, WeekDaysDayTimeCellPair[]>[] kvpaVal = new KeyValuePair<int, WeekDaysDayTimeCellPair[]>[_pens.Length];
                for (int i = 0; i < _pens.Length; i++)
                {
                    kvpaVal[i] = new KeyValuePair<int, WeekDaysDayTimeCellPair[]>(i, GetValueByPen(i));
                }
                // The replaced value becomes the Ctrl+Z target.
                _undoValue = _value;
                _value = kvpaVal;
                OnValueChanged(EventArgs.Empty);
            }
        }

        #region Undo
        /// <summary>
        /// Raised after a drag, a select-all, Value2 assignment or undo changes the stored value;
        /// assigning Value itself does not raise it.
        /// </summary>
        public event EventHandler ValueChanged;

        private void OnValueChanged(EventArgs args)
        {
            if (ValueChanged != null)
                ValueChanged(this, args);
        }
        /// <summary>
        /// Swaps the current Value with the saved one, so a second Ctrl+Z restores the state the
        /// first one replaced.
        /// </summary>
        private void Undo()
        {
            // Compares references; EndRangeSelection always builds a new array, so distinct states
            // give distinct references.
            if (_undoValue != null && _undoValue != this.Value)
            {
                var curValue = this.Value;
                this.Value = _undoValue;
                _undoValue = curValue;
                // Keeps _value2 in step with the restored grid, so the next EndRangeSelection
                // compares against it and not against the undone state.
                _value2 = ComputeValue2();
                this.OnValueChanged(EventArgs.Empty);
            }
        }
        #endregion
        private KeyValuePair<int, WeekDaysDayTimeCellPair[]>[] _undoValue;
        /// <summary>
        /// Per-pen schedule: each key is a pen index and each value lists day sets with a 48-bit
        /// half-hour mask. Bit 2h and bit 2h + 1 are the two halves of hour h.
        /// </summary>
        [DefaultValue((string)null)]
        public KeyValuePair<int, WeekDaysDayTimeCellPair[]>[] Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;

                bool halfMode_ = false;
                // First pass: if any pair of bits 2k and 2k + 1 differs, for example only bit 0
                // set (first half of hour 0), the data needs half-hour mode.
                foreach (KeyValuePair<int, WeekDaysDayTimeCellPair[]> kvp in _value)
                {
                    foreach (WeekDaysDayTimeCellPair wdtp in kvp.Value)
                    {
                        // Entries with no days or an empty mask paint nothing, so they cannot
                        // force half-hour mode.
                        if (wdtp.WeekDays == WeekDays.None || wdtp.DayTimeCell.ToInt64() == 0) continue;
                        for (int i = 0; i < 48; i += 2)
                        {
                            ulong ll = (ulong)wdtp.DayTimeCell.ToInt64();
                            if (ll.GetBit(i) != ll.GetBit(i + 1))
                            {
                                halfMode_ = true;
                                break;
                            }
                        }
                        if (halfMode_)
                            break;
                    }
                    if (halfMode_)
                        break;
                }
                // The mode is set from the data before Initialize, so the new matrix has the
                // matching number of columns.
                _halfHourMode = halfMode_;
                // Initialize leaves every cell empty (-1), so only cells named in the value get a
                // colour; where pens overlap, the later entry in _value wins.
                Initialize();
                foreach (KeyValuePair<int, WeekDaysDayTimeCellPair[]> kvp in _value)
                {
                    foreach (WeekDaysDayTimeCellPair wdtp in kvp.Value)
                    {
                        // Matrix row i holds the day at position i of the culture's week, the
                        // same row order used by the headers and GetValueByPen.
                        WeekDays[] wda = WeekDaysExtension.ToWeekDaysArray(WeekDays.Sunday | WeekDays.Monday | WeekDays.Tuesday | WeekDays.Wednesday | WeekDays.Thursday | WeekDays.Friday | WeekDays.Saturday, _culture);
                        for (int i = 0; i < 7; i++)
                        {
                            if ((wdtp.WeekDays & wda[i]) != WeekDays.None)
                            {
                                ulong vals = (ulong)wdtp.DayTimeCell.ToInt64();
                                for (int j = 0; j < 48; j += 2)
                                {
                                    if (_halfHourMode)
                                    {
                                        // Half-hour mode copies each bit to its own column.
                                        if (vals.GetBit(j)) _matrix[i, j].ColorIndex = kvp.Key;
                                        if (vals.GetBit(j + 1)) _matrix[i, j + 1].ColorIndex = kvp.Key;
                                    }
                                    else
                                    {
                                        // Hour mode reads only the even bit of each pair; the
                                        // first pass found every pair equal.
                                        if (vals.GetBit(j)) _matrix[i, j / 2].ColorIndex = kvp.Key;
                                    }
                                }
                            }
                        }
                    }
                }
                // Value2 is recomputed to match, but no ValueChanged is raised here.
                _value2 = ComputeValue2();
                Invalidate();
            }
        }

        /// <summary>
        /// Encodes the grid as 7 days by 48 half-hours. Each character is the first digit of
        /// ColorIndex + 1, so an empty cell is '0' and pen 0 is '1'.
        /// </summary>
        private string ComputeValue2()
        {
            //336
            //7 Дней * 48 ячеек -  кол-во индексов ( цветов )
            StringBuilder sb = new StringBuilder(7 * 48);
            // Fills all 336 places with a placeholder first so the indexer can set any position;
            // both branches below overwrite all 48 per day.
            sb.Append('x', sb.Capacity);
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < (_halfHourMode ? 48 : 24); j++)
                {
                    if (_halfHourMode)
                    {
                        sb[j + i * 48] = (_matrix[i, j].ColorIndex + 1).ToString()[0];
                    }
                    else
                    {
                        // In hour mode each hour fills two characters, so the string has the same
                        // layout in both modes: hour 3 of day 0 goes to positions 6 and 7.
                        sb[j * 2 + i * 48] = (_matrix[i, j].ColorIndex + 1).ToString()[0];
                        sb[j * 2 + i * 48 + 1] = (_matrix[i, j].ColorIndex + 1).ToString()[0];
                    }
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Значение в поддерживаемом представлении
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Value2
        {
            get
            {
                return _value2;
            }
            set
            {
                // Null is treated as an all-empty grid.
                if (value == null) value = new String('0', 7 * 48);
                StringBuilder sb = new StringBuilder(value);
                // Only a string of exactly 7 * 48 characters is accepted; anything else throws
                // InvalidDataException.
                if (sb.Length != 7*48)
                    throw new InvalidDataException();
                _halfHourMode = false;
                // Steps in pairs; since each day holds 48 characters, a pair never spans two days.
                // Any pair with two different characters selects half-hour mode.
                for (int i = 0; i < sb.Length; i += 2)
                {
                    if (sb[i] != sb[i + 1])
                    {
                        _halfHourMode = true;
                        break;
                    }
                }

                Initialize();
                for (int i = 0; i < 7; i++)
                {
                    for (int j = 0; j < (_halfHourMode ? 48 : 24); j++)
                    {
                        if (_halfHourMode)
                            _matrix[i, j].ColorIndex = Convert.ToInt32(sb[j + i * 48].ToString()) - 1;
                        else
                            _matrix[i, j].ColorIndex = Convert.ToInt32(sb[j * 2 + i * 48].ToString()) - 1;
                    }
                }
                _value2 = sb.ToString();
                // Rebuilds Value from the new grid so both forms agree; ValueChanged is raised,
                // but the undo copy is not updated here.
                KeyValuePair<int, WeekDaysDayTimeCellPair[]>[] kvpaVal = new KeyValuePair<int, WeekDaysDayTimeCellPair[]>[_pens.Length];

                for (int i = 0; i < _pens.Length; i++)
                {
                    kvpaVal[i] = new KeyValuePair<int, WeekDaysDayTimeCellPair[]>(i, GetValueByPen(i));
                }
                _value = kvpaVal;
                this.Invalidate();
                OnValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Метод возвращает значения матрици для одного цвета в поддерживаемом представлении
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private WeekDaysDayTimeCellPair[] GetValueByPen(int index)
        {
            // Row i of the matrix is the day at position i of this array, the same order used by
            // the headers and the Value setter.
            WeekDays[] wda = WeekDaysExtension.ToWeekDaysArray(
                WeekDays.Sunday | WeekDays.Monday | WeekDays.Tuesday | WeekDays.Wednesday | WeekDays.Thursday | WeekDays.Friday | WeekDays.Saturday, _culture);
            WeekDaysDayTimeCellPair[] wdtpa1 = new WeekDaysDayTimeCellPair[7];
            for (int i = 0; i < wdtpa1.Length; i++)
                wdtpa1[i] = new WeekDaysDayTimeCellPair(wda[i]);
            for (int i = 0; i < 7; i++)
            {
                ulong ui = 0;
                // mask holds the bit of the current half-hour. In half-hour mode it doubles once
                // per column; in hour mode it doubles twice per column, once on entry and once in
                // the body.
                ulong mask = 1;
                for (int j = 0; j < (_halfHourMode ? 48 : 24); j++)
                {
                    if (j != 0) mask *= 2;
                    if (_halfHourMode)
                    {
                        if (_matrix[i, j].ColorIndex == index)
                            ui |= mask;
                    }
                    else
                    {
                        if (_matrix[i, j].ColorIndex == index)
                        {
                            // In hour mode a painted hour sets both of its bits: hour 0 sets bits
                            // 0 and 1, giving a mask of 3.
                            ui |= mask;
                            mask *= 2;
                            ui |= mask;
                        }
                        else mask *= 2;
                    }
                }
                wdtpa1[i].DayTimeCell = DayTimeCell.FromInt64((long)ui);
                }
            List<WeekDaysDayTimeCellPair> wdtp = new List<WeekDaysDayTimeCellPair>();
            // Empty masks are dropped; for each remaining mask the days carrying an equal ToInt64
            // value are ORed into one WeekDays. Example: Monday and Tuesday with the same mask
            // give one pair, Monday | Tuesday.
            IEnumerable<DayTimeCell> dtcs = wdtpa1.Select(x => x.DayTimeCell).Where(x => x.ToInt64() != 0).Distinct();
            foreach (var dtc in dtcs)
            {
                var wds = wdtpa1.Where(x => x.DayTimeCell.ToInt64() == dtc.ToInt64()).Select(x => x.WeekDays);
                WeekDays sum_wds = WeekDays.None;

                foreach (var wd in wds) sum_wds |= wd;

                wdtp.Add(new WeekDaysDayTimeCellPair(sum_wds) { DayTimeCell = dtc });
            }
            return wdtp.ToArray();
        }
        #region иллуминация
        /// <summary>
        /// Repaints the matrix for the current drag: cells inside the rectangle from _beginItem to
        /// _curentItem take the active pen, and all others go back to their snapshot colour, so
        /// shrinking the rectangle undoes cells it no longer covers.
        /// </summary>
        private void OnRangeSelection(HourControl hourControl)
        {
            int i1 = _beginItem.IndexI;
            int i2 = _beginItem.IndexI;
            int j1 = _beginItem.IndexJ;
            int j2 = _beginItem.IndexJ;
            if (_curentItem != null)
            {
                int[] ia = new int[] { _beginItem.IndexI, _curentItem.IndexI };
                int[] ja = new int[] { _beginItem.IndexJ, _curentItem.IndexJ };
                i1 = ia.Min();
                i2 = ia.Max();
                j1 = ja.Min();
                j2 = ja.Max();
            }
            for (int i = 0; i < (_halfHourMode ? 48 : 24); i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    if (i >= i1 && i <= i2 && j >= j1 && j <= j2)
                    {
                        // Assigns only when the colour differs, since each ColorIndex assignment
                        // invalidates the cell.
                        if (_matrix[j, i].ColorIndex != _activePen) _matrix[j, i].ColorIndex = _activePen;
                    }
                    else
                    {
                        if (_matrix[j, i].ColorIndex != _beforeSelectionSnapshot[j, i])
                        {
                            _matrix[j, i].ColorIndex = _beforeSelectionSnapshot[j, i];
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// ¬ыбок в палитре
        /// </summary>
        [DefaultValue(0)]
        public int ActivePen
        {
            get
            {
                return _activePen;
            }
            set
            {
                // Accepts -1 (the "Not covered" pen) through _pens.Length - 1.
                if (value >= _pens.Length || value < -1) throw new ArgumentException("Invalid pen.");
                _curentItem = null;
                _activePen = value;
                this.Invalidate();
                // Redraws the select-all swatch in the new pen colour.
                UpdateSelectAllButton();
                if (ActivePenChanged != null)
                    ActivePenChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler ActivePenChanged;

        /// <summary>
        /// Puts a copy of the select-all icon on the button with a swatch in the active pen colour,
        /// or white for the empty pen; the shared resource image is not drawn on.
        /// </summary>
        private void UpdateSelectAllButton()
        {
            Image img = (Resources.selectall.Clone() as Image);
            Color color = _activePen != -1 ? _pens[_activePen].Key : Color.FromKnownColor(KnownColor.White);

            using (Graphics gr = Graphics.FromImage(img))
            using (Pen pn = new Pen(color))
            using (Brush br = new SolidBrush(color))
            {
                // Both calls draw in the same colour over the same area, giving a solid swatch at
                // (4, 5).
                gr.DrawRectangle(pn, 4, 5, 6, 5);
                gr.FillRectangle(br, 4, 5, 8, 5);
            }
            _buttonSelectAll.Image = img;
        }


        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            // EventArgs carries no position, so the pointer is read from Cursor.Position and
            // converted to client coordinates.
            CSatelliteControl oControl = this.HitTest(this.PointToClient(Cursor.Position));
            if (oControl != null)
            {
                oControl.InvokeMouseHover(e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ChangeEnterControl(null);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // A click counts only if the release lands on the same satellite the left press hit,
            // like a normal button.
            if (_clickOnSattelite != null)
            {
                CSatelliteControl oControl = this.HitTest(e.Location);
                if (oControl != null && _clickOnSattelite == oControl)
                    _clickOnSattelite.InvokeClick();
            }
            _clickOnSattelite = null;
        }
        private CSatelliteControl _enterControl = null;
        /// <summary>
        /// Tracks which satellite the pointer is over and sends leave to the old one and enter to
        /// the new one. Null means the pointer has left all satellites.
        /// </summary>
        private void ChangeEnterControl(CSatelliteControl _oControl)
        {
            CSatelliteControl oSControl = null;
            if (_oControl != null)
            {
                if (_enterControl != _oControl)
                {
                    if (_enterControl != null)
                    {
                        oSControl = _enterControl;
                        // _enterControl is cleared before the leave notice, so code run by that
                        // notice does not see the old satellite as current.
                        _enterControl = null;
                        oSControl.InvokeMouseLeave(EventArgs.Empty);
                    }
                    _enterControl = _oControl;
                    _enterControl.InvokeMouseEnter(EventArgs.Empty);
                }
            }
            else
            {
                if (_enterControl != null)
                {
                    oSControl = _enterControl;
                    _enterControl = null;
                    oSControl.InvokeMouseLeave(EventArgs.Empty);
                }
            }

        }
        /// <summary>
        /// Forwards the move to the satellite under the pointer and, while the left button is held,
        /// extends the active drag by the kind of satellite it started on.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            CSatelliteControl oControl = this.HitTest(e.Location);
            ChangeEnterControl(oControl);
            if (oControl != null)
            {
                oControl.InvokeMouseMove(e);
                if (e.Button == MouseButtons.Left)
                {
                    if (oControl is HourControl)
                    {
                        HourControl hourControl = oControl as HourControl;
                        if (_beginItem != null && _beginRangeSelection)
                        {
                            // Back on the begin cell the current corner is cleared, so the
                            // selection collapses to that one cell.
                            if (_beginItem == hourControl)
                            {
                                _curentItem = null;
                                OnRangeSelection(hourControl);
                                InvalidateScala();
                            }
                            else if (_curentItem != hourControl)// 1.
                            {
                                // Runs only when the pointer reaches a new cell, which avoids
                                // rebuilding the matrix on every pixel.
                                _curentItem = hourControl;
                                OnRangeSelection(hourControl);
                                InvalidateScala();
                            }
                        }
                    }
                    else if (oControl is WeekDayHeaderButton)
                    {
                        WeekDayHeaderButton wdhb = oControl as WeekDayHeaderButton;
                        if (_beginWeekDayHeader != null && _beginRangeSelection)
                        {
                            bool leftSelection = _weekDays.Contains(_beginWeekDayHeader);
                            if (_curentWeekDayHeader != wdhb)// 1.
                            {
                                _curentWeekDayHeader = wdhb;
                                // A day-header drag keeps the far corner at the opposite end of
                                // the row, so every row between the start and this header is
                                // selected in full.
                                _curentItem = _matrix[wdhb.Index, leftSelection ? (_halfHourMode ? 48 : 24) - 1 : 0];
                                OnRangeSelection(_curentItem);
                                InvalidateScala();
                                InvalidateScalaWeekDaysHeader();
                            }
                        }
                    }
                    else if (oControl is HoursHeaderButton)
                    {
                        HoursHeaderButton hhb = oControl as HoursHeaderButton;

                        if (_beginHoursHeader != null && _beginRangeSelection)
                        {
                            if (_curentHoursHeader != hhb)// 1.
                            {
                                _curentHoursHeader = hhb;
                                // An hour-header drag puts the far corner on row 6, so every
                                // column between the two headers is selected for all seven days.
                                _curentItem = _matrix[6, hhb.Index];
                                OnRangeSelection(_curentItem);
                                InvalidateScala();
                                InvalidateScalaHoursHeader();
                            }
                        }
                    }
                }
            }
            if (oControl == null)
            {
                // Outside every satellite the control shows the arrow instead of the last
                // satellite's cursor.
                if (this.Cursor != Cursors.Arrow)
                    this.Cursor = Cursors.Arrow;
            }
        }
        /// <summary>
        ///  ласик слушани€  контрол€
        /// </summary>
        /// <param name="e">јргументы мышки</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            CSatelliteControl oControl = this.HitTest(e.Location);

            if (oControl != null)
            {
                //1.
                oControl.InvokeMouseDown(e);

                //2.
                if (e.Button == MouseButtons.Left)
                {
                    // Recorded for any satellite so OnMouseClick can match the release against it.
                    _clickOnSattelite = oControl;
                    if (oControl is HourControl)
                    {
                        HourControl hourControl = oControl as HourControl;
                        _beginItem = hourControl;
                        _curentItem = null;
                        // _beginItem is set first because BeginRangeSelection paints it.
                        BeginRangeSelection();
                        InvalidateScala();
                    }
                    else if (oControl is WeekDayHeaderButton)
                    {
                        _beginWeekDayHeader = oControl as WeekDayHeaderButton;
                        _curentWeekDayHeader = null;
                        BeginDaysSelection();
                        InvalidateScala();
                    }
                    else if (oControl is HoursHeaderButton)
                    {
                        _beginHoursHeader = oControl as HoursHeaderButton;
                        _curentHoursHeader = null;
                        BeginHoursSelection();
                        InvalidateScala();
                    }
                }
            }
        }
        /// <summary>
        ///  ласик слушани€  контрол€
        /// </summary>
        /// <param name="e">јргументы мышки</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            CSatelliteControl oControl = this.HitTest(e.Location);
            if (oControl != null)
            {
                oControl.InvokeMouseUp(e);
            }
            if (_beginRangeSelection)
                EndRangeSelection();
        }

        /// <summary>
        /// Returns a new bitmap the size of oClipRect holding the back colour, the matching part of
        /// the background image and every satellite that meets the clip area. The caller owns and
        /// disposes it.
        /// </summary>
        private Image GetClippedPaintImage(Rectangle oClipRect)
        {
            Bitmap bmp = new Bitmap(oClipRect.Width, oClipRect.Height);
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                using (SolidBrush br = new SolidBrush(this.BackColor))
                {
                    gr.FillRectangle(br, new Rectangle(Point.Empty, oClipRect.Size));
                }
                Rectangle rect;
                if (this.BackgroundImage != null)
                {
                    rect = oClipRect;
                    // The background image is taken from the scrolled position so it lines up with
                    // the visible area.
                    rect.Offset(-AutoScrollPosition.X, -AutoScrollPosition.Y);
                    gr.DrawImage(this.BackgroundImage, new Rectangle(Point.Empty, oClipRect.Size), rect, GraphicsUnit.Pixel);
                }
                foreach (CSatelliteControl oControl in m_oChildControls)
                {
                    rect = oControl.Bounds;
                    // Satellite bounds are in layout coordinates; when AutoScroll is on they are
                    // moved by the scroll position before the clip test.
                    if (AutoScroll) rect.Offset(AutoScrollPosition.X, AutoScrollPosition.Y);
                    if (oClipRect.IntersectsWith(rect))
                    {
                        oControl.DrawToClippedBitmap(new PaintEventArgs(gr, oClipRect));
                    }
                }
            }
            return bmp;
        }

        #region Класс контрол "триммера час туки"
        /// <summary>
        /// One grid cell, which stores its pen index and shows it as its BackColor.
        /// </summary>
        private class HourControl : CSatelliteControl
        {
            private static Cursor _curSelect;

            static HourControl()
            {
                // The custom cursor is loaded once and shared by all cells.
                _curSelect = CursorLoader.LoadCursorFrom(Resources.select);
            }

            /// <summary>
            /// Column index (hour or half-hour), the second matrix index.
            /// </summary>
            private readonly int _indexI = 0;
            /// <summary>
            /// Day row index, the first matrix index.
            /// </summary>
            private readonly int _indexJ = 0;

            public HourControl(Control oOwner, int indexI, int indexJ)
                : base(oOwner)
            {
                _indexI = indexI;
                _indexJ = indexJ;
                // New cells have ColorIndex -1, so they start in the empty colour.
                ApplyColorIndex();
                Cursor = _curSelect;
            }

            public int IndexI
            {
                get
                {
                    return _indexI;
                }
            }

            public int IndexJ
            {
                get
                {
                    return _indexJ;
                }
            }

            private int _colorIndex = -1;
            public int ColorIndex
            {
                get
                {
                    return _colorIndex;
                }
                // Each assignment updates the BackColor and repaints the cell, even if the value
                // is unchanged.
                set
                {
                    _colorIndex = value;
                    ApplyColorIndex();
                    this.Invalidate();
                }
            }

            private void ApplyColorIndex()
            {
                // -1 shows the empty colour; any other value must be a valid index into the
                // owner's _pens.
                if (_colorIndex == -1)
                    BackColor = (Owner as TimeRestrictPiker)._emptyColor;
                else
                    BackColor = (Owner as TimeRestrictPiker)._pens[_colorIndex].Key;
            }

            protected override void OnDrawBorder(PaintEventArgs oArgs, Rectangle oRelocatedRect)
            {
                ControlPaint.DrawBorder(oArgs.Graphics, oRelocatedRect, (Owner as TimeRestrictPiker)._gridColor, ButtonBorderStyle.Solid);
            }
            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                TimeRestrictPiker parent = Owner as TimeRestrictPiker;
                // During a drag the highlighted header range can change, so both header strips are
                // repainted in full; otherwise only this cell's day headers and hour header need
                // to drop their highlight.
                if (parent._beginRangeSelection)
                {
                    parent.InvalidateScalaWeekDaysHeader();
                    parent.InvalidateScalaHoursHeader();
                }
                else
                {
                    parent._weekDays[_indexJ].Invalidate();
                    parent._weekDays2[_indexJ].Invalidate();
                    parent._hours[_indexI].Invalidate();
                }
            }
            /// <summary>
            /// Mirrors OnMouseLeave so the headers for the row and column under the pointer pick up
            /// their highlight.
            /// </summary>
            protected override void OnMouseEnter(EventArgs e)
            {
                base.OnMouseEnter(e);
                TimeRestrictPiker parent = Owner as TimeRestrictPiker;
                if (parent._beginRangeSelection)
                {
                    parent.InvalidateScalaWeekDaysHeader();
                    parent.InvalidateScalaHoursHeader();
                }
                else
                {
                    parent._weekDays[_indexJ].Invalidate();
                    parent._weekDays2[_indexJ].Invalidate();
                    parent._hours[_indexI].Invalidate();
                }
            }
        }
        #endregion

        #region Класс контрол левой части для выбора дней недели

        //один класс левой правой частей табл≥ци вибору 

        private class WeekDayHeaderButton : CSatelliteControl
        {
            private int _index;
            /// <summary>
            /// Chooses text alignment, cursor and the 180-degree turn of the highlight image, so
            /// the arrow faces the grid from either side.
            /// </summary>
            private readonly bool _rightSide = false;

            private static Cursor _curRight;
            private static Cursor _curLeft;

            static WeekDayHeaderButton()
            {
                _curRight = CursorLoader.LoadCursorFrom(Resources.selectright);
                _curLeft = CursorLoader.LoadCursorFrom(Resources.selectleft);
            }

            Font _font = new Font("Arial", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte)(204));
            /// <summary>
            /// Text colour for weekend days; other days use the owner's gray.
            /// </summary>
            Color _redColor = Color.FromArgb(229, 156, 149);
            public WeekDayHeaderButton(Control oOwner, int index, bool rightSide)
                : base(oOwner)
            {
                _index = index;
                _rightSide = rightSide;

            }

            public int Index
            {
                get
                {
                    return _index;
                }
            }
            /// <summary>
            /// Set between mouse enter and leave.
            /// </summary>
            private bool _enter = false;
            protected override void OnDrawBackground(PaintEventArgs oArgs, Rectangle oRelocatedRect)
            {
                TimeRestrictPiker parent = (Owner as TimeRestrictPiker);

                // Hover highlight applies only when no drag is running; during a drag the selected
                // rows decide it.
                if (_enter && !parent._beginRangeSelection)
                {
                    using (Image img = Resources.SchedulePosition.Resize(Size))
                    {
                        if (_rightSide)
                            img.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        oArgs.Graphics.DrawImage(img, oRelocatedRect.Location);
                    }
                }
                else
                {
                    if (parent._beginRangeSelection)
                    {
                        // Rows from the begin cell to the current cell, in either order, are
                        // highlighted.
                        int f = parent._beginItem.IndexJ;
                        int t = parent._curentItem != null ? parent._curentItem.IndexJ : parent._beginItem.IndexJ;
                        if (t < f)
                        {
                            int temp = t;
                            t = f;
                            f = temp;
                        }
                        if (_index >= f && _index <= t)
                        {
                            using (Image img = Resources.SchedulePosition.Resize(Size))
                            {
                                if (_rightSide)
                                    img.RotateFlip(RotateFlipType.Rotate180FlipNone);
                                oArgs.Graphics.DrawImage((Image)img, oRelocatedRect.Location);
                            }
                        }
                    }
                    else
                    {
                        // With no drag, the header of the hovered cell's row is highlighted.
                        if (parent._enterControl is HourControl && _index == (parent._enterControl as HourControl).IndexJ)
                        {
                            using (Image img = Resources.SchedulePosition.Resize(Size))
                            {
                                if (_rightSide)
                                    img.RotateFlip(RotateFlipType.Rotate180FlipNone);
                                oArgs.Graphics.DrawImage(img, oRelocatedRect.Location);
                            }
                        }
                    }
                }
                using (StringFormat sf = new StringFormat())
                {
                    // Text is aligned toward the grid: right-aligned on the left side and
                    // left-aligned on the right side.
                    sf.Alignment = _rightSide ? StringAlignment.Near : StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Center;
                    sf.FormatFlags = StringFormatFlags.LineLimit;
                    sf.Trimming = StringTrimming.EllipsisCharacter;
                    WeekDays[] wds = WeekDaysExtension.ToWeekDaysArray(WeekDays.Sunday | WeekDays.Monday | WeekDays.Tuesday | WeekDays.Wednesday | WeekDays.Thursday | WeekDays.Friday | WeekDays.Saturday, parent._culture);
                    Rectangle rect = oRelocatedRect;
                    // Saturday and Sunday are drawn in red, found by day value, so the colour
                    // follows the day even when the culture reorders them.
                    using (Brush br = new SolidBrush((wds[_index] == WeekDays.Saturday || wds[_index] == WeekDays.Sunday) ? _redColor : parent._grayColor))
                    {
                        oArgs.Graphics.DrawString(wds[_index].ToWeekDaysString(parent._culture), _font, br, rect, sf);
                    }
                }
            }
            protected override void OnMouseEnter(EventArgs e)
            {
                // During a drag the normal cursor is shown, since a new header drag cannot start
                // until the button is released.
                if ((Owner as TimeRestrictPiker)._beginRangeSelection)
                    Cursor = Cursors.Default;
                else
                    this.Cursor = _rightSide ? _curRight : _curLeft;
                base.OnMouseEnter(e);
                _enter = true;
                Invalidate();
            }
            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                _enter = false;
                Invalidate();
            }
            protected override void OnDrawBorder(PaintEventArgs oArgs, Rectangle oRelocatedRect)
            {
            }

            protected override void OnMouseHover(EventArgs e)
            {
                base.OnMouseHover(e);

                var parent = Owner as TimeRestrictPiker;
                WeekDays[] wds = WeekDaysExtension.ToWeekDaysArray(WeekDays.Sunday | WeekDays.Monday | WeekDays.Tuesday | WeekDays.Wednesday | WeekDays.Thursday | WeekDays.Friday | WeekDays.Saturday, parent._culture);
            }
        }
        #endregion

        #region Класс контрол верхней части для выбора часов
        /// <summary>
        /// Column label above the grid that highlights the same way as the day headers, using
        /// column indexes.
        /// </summary>
        private class HoursHeaderButton : CSatelliteControl
        {
            private static Cursor _curUp;

            static HoursHeaderButton()
            {
                _curUp = CursorLoader.LoadCursorFrom(Resources.selectup);
            }
            public HoursHeaderButton(Control oOwner, int index)
                : base(oOwner)
            {
                _index = index;
            }

            public int Index
            {
                get
                {
                    return _index;
                }
            }
            private int _index;
            private bool _enter = false;
            protected override void OnDrawBackground(PaintEventArgs oArgs, Rectangle oRelocatedRect)
            {

                TimeRestrictPiker parent = (Owner as TimeRestrictPiker);

                if (_enter && !parent._beginRangeSelection)
                {
                    // The image is resized to swapped width and height and then turned 90 degrees,
                    // so after turning it exactly fills the column-shaped header.
                    using (Image img = Resources.SchedulePosition.Resize(new Size(Height, Width)))
                    {
                        img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        oArgs.Graphics.DrawImage(img, oRelocatedRect.Location);
                    }
                }
                else
                {
                    if (parent._beginRangeSelection)
                    {
                        // During a drag, columns from the begin cell to the current cell, in
                        // either order, are highlighted.
                        int f = parent._beginItem.IndexI;
                        int t = parent._curentItem != null ? parent._curentItem.IndexI : parent._beginItem.IndexI;
                        if (t < f)
                        {
                            int temp = t;
                            t = f;
                            f = temp;
                        }
                        if (_index >= f && _index <= t)
                        {
                            using (Image img = Resources.SchedulePosition.Resize(new Size(Height, Width)))
                            {
                                img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                oArgs.Graphics.DrawImage(img, oRelocatedRect.Location);
                            }
                        }
                    }
                    else
                    {
                        // With no drag, the header above the hovered cell is highlighted.
                        if (parent._enterControl is HourControl && _index == (parent._enterControl as HourControl).IndexI)
                        {
                            using (Image img = Resources.SchedulePosition.Resize(new Size(Height, Width)))
                            {
                                img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                oArgs.Graphics.DrawImage(img, oRelocatedRect.Location);
                            }
                        }
                    }
                }
            }
            protected override void OnMouseEnter(EventArgs e)
            {
                if ((Owner as TimeRestrictPiker)._beginRangeSelection)
                    Cursor = Cursors.Default;
                else
                    Cursor = _curUp;
                base.OnMouseEnter(e);
                _enter = true;
                Invalidate();
            }
            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                _enter = false;
                Invalidate();
            }
            protected override void OnDrawBorder(PaintEventArgs oArgs, Rectangle oRelocatedRect)
            {
            }
        }
        #endregion

        #region Кнопки выбора наборов

        /// <summary>
        /// Palette entry: a colour swatch and label that makes its pen active when clicked; index
        /// -1 is the empty pen.
        /// </summary>
        private class PenButton : CSatelliteControl
        {
            public PenButton(Control owner, int colorIndex)
                : base(owner)
            {
                _colorIndex = colorIndex;
                Cursor = Cursors.Hand;
            }

            protected override void OnClick()
            {
                // Through the ActivePen setter, which repaints, updates the select-all swatch and
                // raises ActivePenChanged.
                base.OnClick();
                (Owner as TimeRestrictPiker).ActivePen = _colorIndex;
            }

            protected override void OnDrawBorder(PaintEventArgs oArgs, Rectangle oRelocatedRect)
            {
                var parent = Owner as TimeRestrictPiker;
                using (Pen pen = new Pen(parent._grayColor, parent._selectionLineThickness))
                {
                    // 16-pixel swatch inset 3 pixels from the button's top-left corner.
                    Rectangle rectPen = new Rectangle(oRelocatedRect.Left + 3, oRelocatedRect.Top + 3, 16, 16);

                    Color color = _colorIndex == -1 ?
                                    (Owner as TimeRestrictPiker)._emptyColor :
                                    (Owner as TimeRestrictPiker)._pens[_colorIndex].Key;

                    using (Brush br = new SolidBrush(color))
                        oArgs.Graphics.FillRectangle(br, rectPen);

                    // The active pen's swatch gets a solid frame in the selection line width; the
                    // others get an inset border.
                    if (parent.ActivePen == _colorIndex)
                        oArgs.Graphics.DrawRectangle(pen, rectPen);
                    else
                        oArgs.Graphics.DrawBorderInset(rectPen);

                    // The empty pen has no palette entry, so its label is fixed here.
                    string value = "Not covered";
                    if (_colorIndex != -1)
                        value = parent._pens[_colorIndex].Value;

                    if (!string.IsNullOrEmpty(value))
                    {
                        using (StringFormat sf = new StringFormat())
                        using (Brush br = new SolidBrush(parent._grayColor))
                        {
                            sf.Alignment = StringAlignment.Near;
                            sf.LineAlignment = StringAlignment.Center;
                            sf.FormatFlags = StringFormatFlags.LineLimit;
                            sf.Trimming = StringTrimming.EllipsisCharacter;
                            // Label fills the rest of the button to the right of the swatch,
                            // trimmed with an ellipsis when too long.
                            Rectangle rect = new Rectangle(rectPen.Right + 3, oRelocatedRect.Top, oRelocatedRect.Right - (rectPen.Right + 3), oRelocatedRect.Height);
                            oArgs.Graphics.DrawString(value, Font, br, rect, sf);
                        }
                    }
                }
            }

            /// <summary>
            /// Empty so the owner's background shows through; all drawing is done in OnDrawBorder.
            /// </summary>
            protected override void OnDrawBackground(PaintEventArgs oArgs, Rectangle oRelocatedRect)
            {
            }

            private int _colorIndex;
        }
        #endregion
    }
}
