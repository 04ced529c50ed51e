/*
 * Provides a SplitContainer whose left panel shows a scrollable, expandable tree of TaskItem rows,
 * with a button in the right panel that collapses the left panel. The root TaskItem backs the
 * TaskItems collection. The nested CenterPanel flattens the expanded part of that tree, starting
 * at a scroll index, into row rectangles on each paint, and then draws and hit-tests against them.
 * The two TaskMenuScrollControl strips move that index one row per press, repeated by a timer
 * while held. RefreshScrollButtons, run on every container paint, copies the panel's overflow
 * flags into the strips' Enabled state. The AutoHidePictureBox toggles Collapsed through a
 * black-pixel template mask.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace Bramelor.UI
{
    /// <summary>
    /// Panel1 holds the task list with its top and bottom scroll strips, and Panel2 holds the
    /// collapse button; the container also paints the splitter strip itself.
    /// </summary>
    public class MainContainer : SplitContainer
    {
        private AutoHidePictureBox _pictureBox;
        private TaskMenuScrollControl _topScroll;
        private TaskMenuScrollControl _bottomScroll;
        private CenterPanel _centerPanel;

        public MainContainer()
        {
            // UserPaint with double buffering lets OnPaint and OnPaintBackground draw the splitter
            // strip without flicker, and ResizeRedraw repaints it on every resize.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            base.BackColor = Color.FromArgb(100, 100, 100);
            this.Panel1.BackColor = Color.FromArgb(227, 227, 227);
            this.Panel2.BackColor = Color.FromArgb(210, 210, 210);
            base.TabStop = false;
            
            // FixedPanel.Panel1 keeps the task list's width when the container resizes, so only
            // Panel2 grows or shrinks.
            this.FixedPanel = FixedPanel.Panel1;
            // The static constructor has already created _imageList, so ImageSize is available
            // here; with the ImageList default of 16x16 this gives 16 * 2 + 5 = 37 pixels, the
            // width Collapsed treats as folded.
            this.Panel1MinSize = _imageList.ImageSize.Width * 2 + 5;
                
            this._pictureBox = new AutoHidePictureBox(this);
            this.Panel2.Controls.Add(this._pictureBox);
            this.Panel2.ControlAdded += new ControlEventHandler(Panel2_ControlAdded);
            this.Panel2.Resize += new EventHandler(Panel2_Resize);
            // Recording the starting distance lets Collapsed = false restore a sensible width even
            // when the panel was never collapsed first.
            this._oldSplitterDistance = this.SplitterDistance;

            
            this._topScroll = new TaskMenuScrollControl();
            this._topScroll.ScrollStyles = AnchorStyles.Top;
            this._topScroll.Padding = new Padding(0, 27, 0, 0);
            this.Panel1.Controls.Add(this._topScroll);
            this._topScroll.Dock = DockStyle.Top;
            this._topScroll.Height = 40;

            this._bottomScroll = new TaskMenuScrollControl();
            this._bottomScroll.ScrollStyles = AnchorStyles.Bottom;
            this.Panel1.Controls.Add(this._bottomScroll);
            this._bottomScroll.Dock = DockStyle.Bottom;

            this.Panel1.Resize += new EventHandler(Panel1_Resize);

            // The root must exist before anything reads TaskItems, because that getter wraps _root
            // on first use and CenterPanel reads it while painting.
            this._root = new TaskItem(this);
            this._root.Expand();

            this._centerPanel = new CenterPanel(this);
            this.Panel1.Controls.Add(this._centerPanel);
            this._centerPanel.Dock = DockStyle.Fill;
            // A Fill-docked control is laid out after the edge-docked ones when it is at the front
            // of the z-order, so bringing it forward makes it take only the space between the two
            // scroll strips.
            this._centerPanel.BringToFront();


            this._topScroll.Height = 27;
            this._bottomScroll.Height = 24;

            // Both strips start disabled; RefreshScrollButtons enables them once a layout pass
            // reports rows hidden above or below.
            this._topScroll.Enabled = this._bottomScroll.Enabled = false;

            

            // A change of scroll index re-runs the layout and updates the strips' Enabled state,
            // so a strip greys out as soon as its end is reached.
            this._centerPanel.StartTaskItemDisplayIndexChanged += new EventHandler<EventArgs>(_centerPanel_StartTaskItemDisplayIndexChanged);
            this._centerPanel.MouseWheel += new MouseEventHandler(_centerPanel_MouseWheel);

            // Press, release and leave on either strip feed the shared hold-to-scroll state
            // (_hotScrollControl, _startTime, _timer).
            this._bottomScroll.MouseDown += new MouseEventHandler(Scroll_Down);
            this._topScroll.MouseDown += new MouseEventHandler(Scroll_Down);
            this._bottomScroll.MouseUp += new MouseEventHandler(Scroll_Up);
            this._topScroll.MouseUp += new MouseEventHandler(Scroll_Up);
            this._bottomScroll.MouseLeave += new EventHandler(Scroll_MouseLeave);
            this._topScroll.MouseLeave += new EventHandler(Scroll_MouseLeave);
            this._timer.Tick += new EventHandler(_timer_Tick);
            this.SplitterMoving += new SplitterCancelEventHandler(MainContainer_SplitterMoving);
            this.SplitterMoved += new SplitterEventHandler(MainContainer_SplitterMoved);
        }

        #region Control Members

        /// <summary>
        /// Draws the visible task rows, tracks the hovered row as the container's SelectedTaskItem,
        /// and toggles expansion or opens context menus on click; its layout maps are rebuilt on
        /// every paint and on every RefreshScrollButtons call.
        /// </summary>
        private class CenterPanel : Control
        {
            private MainContainer _ownerMainContainer;
            private Image _expand; 
            private Image _collaps;

            /// <summary>
            /// Flags combine: Top means rows exist above the scroll index, Bottom means at least
            /// one row did not fit below; both can be set at once.
            /// </summary>
            [Flags()]
            public enum ScrollEnabled
            {
                None = 0, Top = 1, Bottom = 2
            }

            private ScrollEnabled _scrollEnabled = ScrollEnabled.None;

            private Color _groupSeparator = Color.FromArgb(185, 185, 185);
            private Color _selectedBackColor = Color.FromArgb(210, 210, 210);
            private Color _selectedBorderColor = Color.FromArgb(210, 210, 210);
            /// <summary>
            /// The two maps hold the same pairs in opposite directions: rectangle-to-item drives
            /// painting and hit testing, and item-to-rectangle lets a single row be redrawn on
            /// hover changes. RefreshPaintCollections clears and refills both, locking them in this
            /// order.
            /// </summary>
            private Dictionary<Rectangle, TaskItem> _rectangleTaskItem = new Dictionary<Rectangle, TaskItem>();
            private Dictionary<TaskItem, Rectangle> _taskItemRectangle = new Dictionary<TaskItem, Rectangle>();
            /// <summary>
            /// Index into the flattened display list of the first row drawn; only
            /// RefreshPaintCollections may lower it directly, without raising the change event.
            /// </summary>
            private int _startTaskItemDisplayIndex = 0;
            /// <summary>
            /// Set when the hovered row changes and cleared once a balloon is shown, so a truncated
            /// name pops up at most once per hover.
            /// </summary>
            private bool _canShowBalloon = false;
            /// <summary>
            /// True while a row's context menu is open, so the pointer leaving for the menu does
            /// not clear the selection.
            /// </summary>
            private bool _mouseContext = false;
            private ContextMenuStrip _currentContextMenuStrip = null;
            public CenterPanel(MainContainer mainContainer)
            {
                _ownerMainContainer = mainContainer;
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.Selectable, true);
                _expand = Properties.Resources.closepoint;
                _collaps = Properties.Resources.openpoint;
                this.Font = mainContainer.Font;
            }

            /// <summary>
            /// Resolves the container through the live parent chain (SplitterPanel, then
            /// MainContainer) and yields null when the panel is not hosted that way, unlike
            /// _ownerMainContainer, which is fixed at construction.
            /// </summary>
            private MainContainer ParentMainContainer
            {
                get
                {
                    Control parentSplitter = Parent as SplitterPanel;
                    if (parentSplitter != null)
                        return parentSplitter.Parent as MainContainer;
                    else
                        return null;
                }
            }

            public ScrollEnabled ScrollButtonEnabled
            {
                get { return _scrollEnabled; }
            }

            
            /// <summary>
            /// Layout is rebuilt before drawing so every paint reflects the current expansion
            /// state, scroll index and size.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                RefreshPaintCollections();
                NewPaint(e);
            }

            /// <summary>
            /// Fills only the clip area with BackColor; rows then draw over it.
            /// </summary>
            protected override void OnPaintBackground(PaintEventArgs e)
            {
                using (Brush brush = new SolidBrush(this.BackColor))
                {
                    e.Graphics.FillRectangle(brush, e.ClipRectangle);
                }
            }

            /// <summary>
            /// Copies the map under the lock and draws from the copy, so the lock is not held while
            /// drawing. Each row is handed over as a PaintEventArgs whose ClipRectangle is the
            /// row's bounds, which OnDrawTaskItem reads as its layout box.
            /// </summary>
            private void NewPaint(PaintEventArgs e)
            {
                KeyValuePair<Rectangle, TaskItem>[] rectangleTaskItemArray;
                lock (_rectangleTaskItem)
                {
                    rectangleTaskItemArray = _rectangleTaskItem.ToArray();
                }

                foreach (KeyValuePair<Rectangle, TaskItem> rectangleTaskItem in rectangleTaskItemArray)
                {
                    PaintEventArgs pe = new PaintEventArgs(e.Graphics, rectangleTaskItem.Key);
                    OnDrawTaskItem(pe, rectangleTaskItem.Value);
                }

            }

            /// <summary>
            /// Indents by 10 pixels per Level beyond the first: Level 1 starts text at rect.X + 5
            /// and Level 2 at rect.X + 15. It then draws the highlight band, an optional group
            /// separator, the icon, the possibly shortened name and, for items with children, the
            /// expander glyph, advancing x after each piece.
            /// </summary>
            protected virtual void OnDrawTaskItem(PaintEventArgs e, TaskItem item)
            {
                int x = e.ClipRectangle.X + 5 + 10 * (this.Level(item) - 1);

                // The icon band is aligned to the row's bottom edge. For example, a 20-pixel row
                // at Y 0 with a 16-pixel image gives imageHeight 17 and y = 0 + 20 - 17 = 3.
                int imageHeight = 24;
                if (item.GetImage() != null)
                    imageHeight = item.GetImage().Height + 1;

                int y = e.ClipRectangle.Y + e.ClipRectangle.Height - imageHeight;



                // The band is repainted in BackColor when the row is not selected, because hover
                // changes redraw single rows through CreateGraphics without a background pass;
                // this fill is what erases an old highlight.
                if (this.ParentMainContainer != null && item == ParentMainContainer.SelectedTaskItem)
                {
                    using (Brush brush = new SolidBrush(this._selectedBackColor))
                    {
                        e.Graphics.FillRectangle(brush, new Rectangle(0, y - 1, this.Width, imageHeight + 2));
                    }
                }
                else
                {
                    using (Brush brush = new SolidBrush(this.BackColor))
                    {
                        e.Graphics.FillRectangle(brush, new Rectangle(0, y - 1, this.Width, imageHeight + 3));
                    }

                }



                // Items with children get a separator along the row's bottom edge, from the indent
                // to 5 pixels short of the right side.
                if (item.TaskItems.Count > 0)
                {
                    using (Pen pen = new Pen(this._groupSeparator))
                    {
                        e.Graphics.DrawLine(pen, x, e.ClipRectangle.Y + e.ClipRectangle.Height, e.ClipRectangle.X + e.ClipRectangle.Width - 5, e.ClipRectangle.Y + e.ClipRectangle.Height);
                    }

                }

                if (item.GetImage() != null)
                {
                    if (this.Enabled)
                        e.Graphics.DrawImage(item.GetImage(), new Rectangle(x, y, item.GetImage().Width, item.GetImage().Height));
                    else
                        ControlPaint.DrawImageDisabled(e.Graphics, item.GetImage(), x, y, this.BackColor);

                    // Text starts one pixel after the icon.
                    x = x + item.GetImage().Width + 1;
                }

                using (Brush brush = new SolidBrush(this.ForeColor))
                {
                    string itemName = item.Name;
                    Font font = this.Font;
                    // Items with children are drawn in a bold copy of the panel font.
                    if (item.TaskItems.Count > 0)
                        font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);

                    int stringWidth = -1;
                    string sufixStr = string.Empty;

                    // Shortens the name one character at a time, appending "...", until text plus
                    // indent (plus the expander width for groups) fits in the panel width. For
                    // example, with Width 100, x 21 and a 95-pixel name, the first measure gives
                    // 117, so characters are dropped until the total is at most 100. The loop also
                    // stops when the name is empty.
                    while (stringWidth > this.Width || stringWidth == -1)
                    {
                        if (stringWidth != -1)
                        {
                            itemName = itemName.Substring(0, itemName.Length - 1);
                            sufixStr = "...";
                        }

                        stringWidth = x + (int)e.Graphics.MeasureString(itemName + sufixStr, font).Width + 1;

                        if (item.TaskItems.Count > 0)
                            stringWidth = x + (int)e.Graphics.MeasureString(itemName + sufixStr, font).Width + 1 + this._expand.Width;

                        if (itemName.Length == 0)
                            break;


                    }

                    // Nothing is drawn if every character was dropped. The text is centred in the
                    // icon band, e.g. imageHeight 17 with Font.Height 13 gives an offset of 2.
                    if (itemName.Length > 0)
                    {
                        using (StringFormat sf = new StringFormat())
                        {
                            sf.FormatFlags = StringFormatFlags.NoClip;
                            if (this.Enabled)
                                e.Graphics.DrawString(itemName + sufixStr, font, brush, new PointF(x, y + (imageHeight - this.Font.Height) / 2));
                            else
                                using (Brush brush1 = new SolidBrush(Color.FromArgb(200, 200, 200)))
                                {
                                    e.Graphics.DrawString(itemName + sufixStr, font, brush1, new PointF(x, y + (imageHeight - this.Font.Height) / 2));
                                }
                            // Moves x past the text so the expander glyph sits right after it.
                            x = x + (int)e.Graphics.MeasureString(itemName + sufixStr, font).Width + 1;
                        }
                    }
                    // The full name is offered as a balloon only for the hovered row, only when it
                    // was shortened, and only once per hover, as gated by _canShowBalloon.
                    if (this.ParentMainContainer != null && item == this.ParentMainContainer.SelectedTaskItem && sufixStr != string.Empty)
                        if (!this.IsBalloonActive() && this._canShowBalloon)
                        {
                            this.ShowBalloon(string.Empty, item.Name, ToolTipIcon.None, AnchorStyles.None, e.ClipRectangle);
                            _canShowBalloon = false;
                        }
                }

                // Collapsed groups show the _expand image and expanded ones show _collaps.
                if (item.TaskItems.Count > 0)
                {
                    Image image = _expand;
                    if (item.IsExpanded)
                        image = _collaps;
                    if (this.Enabled)
                        e.Graphics.DrawImage(image, new Rectangle(x, y, image.Width, image.Height));
                    else
                        ControlPaint.DrawImageDisabled(e.Graphics, image, x, y, this.BackColor);

                }



            }

            #region Scroll
            internal event EventHandler<EventArgs> StartTaskItemDisplayIndexChanged;
            /// <summary>
            /// The setter ignores negative and unchanged values, so scrolling up at the top is a
            /// no-op. There is no upper bound here; RefreshPaintCollections pulls the index back
            /// when rows would leave empty space.
            /// </summary>
            internal int StartTaskItemDisplayIndex
            {
                get
                {
                    return _startTaskItemDisplayIndex;
                }
                set
                {
                    if (value != _startTaskItemDisplayIndex && value >= 0)
                    {
                        _startTaskItemDisplayIndex = value;
                        if (StartTaskItemDisplayIndexChanged != null)
                            StartTaskItemDisplayIndexChanged(this, EventArgs.Empty);
                    }

                }
            }

            /// <summary>
            /// Lays out rows from the scroll index: each row is (int)Font.Size + 12 pixels tall
            /// with a 1-pixel gap, and the first row that would pass the panel's bottom sets Bottom
            /// and stops. For example, with Height 100 and font size 8, rows sit at y 0, 21, 42 and
            /// 63; the next would end at 104, so four rows show and Bottom is set.
            /// </summary>
            internal void RefreshPaintCollections()
            {
                int y = 0;
                int fontHeight = (int)this.Font.Size;
                lock (_rectangleTaskItem)
                {
                    lock (_taskItemRectangle)
                    {
                        _rectangleTaskItem.Clear();
                        _taskItemRectangle.Clear();
                        List<TaskItem> displayList = this.DisplayTask(_ownerMainContainer.TaskItems);
                        this._scrollEnabled = ScrollEnabled.None;
                        for (int i = _startTaskItemDisplayIndex; i < displayList.Count; i++)
                        {
                            int itemHeight = fontHeight + 12;
                            // Items with children get 4 extra pixels, except the very first item
                            // of the whole flattened list.
                            if (displayList[i].TaskItems.Count > 0 && i > 0)
                                itemHeight = fontHeight + 16;
                            Rectangle rect = new Rectangle(0, y, this.DisplayRectangle.Width - 1, itemHeight);
                            if (rect.Y + rect.Height > this.Height)
                            {
                                this._scrollEnabled |= ScrollEnabled.Bottom;
                                break;
                            }

                            this._rectangleTaskItem.Add(rect, displayList[i]);
                            this._taskItemRectangle.Add(displayList[i], rect);

                            y += itemHeight + 1;
                        }
                    }
                }

                // Any index above zero means rows are hidden above.
                if (this._startTaskItemDisplayIndex > 0)
                    this._scrollEnabled |= ScrollEnabled.Top;

                
                    
                // When scrolled, with everything after the index fitting and room left for one
                // more standard row, the index is stepped back and the layout rerun. This fills
                // the panel from above instead of leaving a gap at the bottom. The recursion ends
                // at index 0 or once a row overflows.
                if (this._startTaskItemDisplayIndex > 0 && (this._scrollEnabled & ScrollEnabled.Bottom) != ScrollEnabled.Bottom && 
                    y + fontHeight + 12 < this.Height)
                {
                    this._startTaskItemDisplayIndex--;
                    this.RefreshPaintCollections();
                }


            }


            #endregion


            
            /// <summary>
            /// Flattens the tree in display order: each item, then, only if it is expanded, its
            /// descendants depth-first.
            /// </summary>
            private List<TaskItem> DisplayTask(TaskItemCollection parentCollection)
            {
                List<TaskItem> parentList = new List<TaskItem>();
                this.DisplayTask(parentCollection, parentList);
                return parentList;
            }

            private void DisplayTask(TaskItemCollection parentCollection, List<TaskItem> parentList)
            {
                foreach (TaskItem item in parentCollection)
                {
                    parentList.Add(item);
                    if (item.IsExpanded)
                        DisplayTask(item.TaskItems, parentList);
                }
            }

            /// <summary>
            /// Counts ancestors up the Parent chain: 0 with no parent, -1 when the direct parent is
            /// collapsed, otherwise the number of ancestors. Rows passed here come from
            /// DisplayTask, whose parents are all expanded.
            /// </summary>
            private int Level(TaskItem taskItem)
            {
                if (taskItem.Parent == null)
                    return 0;
                else if (!taskItem.Parent.IsExpanded)
                    return -1;
                else
                {
                    int count = 0;
                    TaskItem parent = taskItem.Parent;
                    while (parent != null)
                    {
                        parent = parent.Parent;
                        count++;
                    }
                    return count;
                }
            }



            /// <summary>
            /// Returns the first row rectangle containing the point, or null for the 1-pixel gaps
            /// between rows and the space below the last row.
            /// </summary>
            public TaskItem GetTaskItemAt(Int32 x, Int32 y)
            {
                TaskItem taskItem = null;
                KeyValuePair<Rectangle, TaskItem>[] rectangleTaskItemArray;
                lock (_rectangleTaskItem)
                {
                    rectangleTaskItemArray = _rectangleTaskItem.ToArray();
                }
                foreach (KeyValuePair<Rectangle, TaskItem> rectangleTaskItem in rectangleTaskItemArray)
                {
                    if (rectangleTaskItem.Key.Contains(x, y))
                    {
                        taskItem = rectangleTaskItem.Value;
                        break;
                    }
                }
                return taskItem;
            }


            /// <summary>
            /// Hovering selects: the row under the pointer becomes SelectedTaskItem, or null over
            /// empty space. When the selection changes, only the old and new rows are redrawn on a
            /// CreateGraphics surface rather than invalidating the whole panel, and leaving the old
            /// row hides any balloon.
            /// </summary>
            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                TaskItem taskItem = this.GetTaskItemAt(e.X, e.Y);

                TaskItem oldTask = null;
                if (this.ParentMainContainer != null)
                    oldTask = this.ParentMainContainer.SelectedTaskItem;

                this.ParentMainContainer.SelectedTaskItem = taskItem;
                // Nothing changed, so no redraw and no new balloon chance.
                if (taskItem == null && oldTask == null)
                    return;

                if (taskItem == oldTask)
                    return;

                this._canShowBalloon = true;
 

                Graphics g = this.CreateGraphics();

                // The old row may have scrolled out of the layout maps, in which case there is
                // nothing to repaint.
                if (oldTask != null && this._taskItemRectangle.ContainsKey(oldTask))
                {
                    PaintEventArgs pe = new PaintEventArgs(g, this._taskItemRectangle[oldTask]);
                    OnDrawTaskItem(pe, oldTask);
                    this.HideBalloonInstance();
                }

                if (taskItem != null && this._taskItemRectangle.ContainsKey(taskItem))
                {
                    PaintEventArgs pe = new PaintEventArgs(g, this._taskItemRectangle[taskItem]);
                    OnDrawTaskItem(pe, taskItem);
                }

            
            }


            /// <summary>
            /// Leaving the panel clears the hover selection and redraws that row, except when a
            /// context menu opened, which pulls the pointer away. In both cases _mouseContext is
            /// reset and the balloon hidden.
            /// </summary>
            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);

                if (this.ParentMainContainer.SelectedTaskItem != null && !this._mouseContext)
                {
                    Graphics g = this.CreateGraphics();
                    TaskItem oldTask = this.ParentMainContainer.SelectedTaskItem;
                    this.ParentMainContainer.SelectedTaskItem = null;

                    if (this._taskItemRectangle.ContainsKey(oldTask))
                    {
                        PaintEventArgs pe = new PaintEventArgs(g, this._taskItemRectangle[oldTask]);
                        OnDrawTaskItem(pe, oldTask);
                    }
                }
                this._mouseContext = false;
                this.HideBalloonInstance();
            }

            /// <summary>
            /// A left click toggles the hovered item between expanded and collapsed, raises
            /// TaskItemClick with it, and invalidates so the next paint rebuilds the row layout. A
            /// right click opens the item's own ContextMenuStrip at the pointer, if it has one.
            /// </summary>
            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                if (this.ParentMainContainer.SelectedTaskItem != null)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (this.ParentMainContainer.SelectedTaskItem.IsExpanded)
                            this.ParentMainContainer.SelectedTaskItem.Collapse();
                        else
                            this.ParentMainContainer.SelectedTaskItem.Expand();

                        this.ParentMainContainer.OnTaskItemMouseClick(new TaskItemEventArgs(this.ParentMainContainer.SelectedTaskItem));

                        this.Invalidate();
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        if (this.ParentMainContainer.SelectedTaskItem != null && this.ParentMainContainer.SelectedTaskItem.ContextMenuStrip != null)
                        {
                            // Marks the menu as open before it takes the pointer, so the resulting
                            // OnMouseLeave keeps the selection.
                            this._mouseContext = true;
                            this._currentContextMenuStrip = this.ParentMainContainer.SelectedTaskItem.ContextMenuStrip;
                            this._currentContextMenuStrip.Show(this, e.Location);
                            this._currentContextMenuStrip.Closed += new ToolStripDropDownClosedEventHandler(ContextMenuStrip_Closed);
                        }
                    }
                }
            }

            /// <summary>
            /// Detaches itself, then runs OnMouseLeave so the selection and highlight go through
            /// the same clearing path as a pointer leave, which only clears when _mouseContext is
            /// false. It ends by refreshing the scroll strips, which also rebuilds the layout.
            /// </summary>
            void ContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
            {
                if (this._currentContextMenuStrip != null)
                {
                    this._currentContextMenuStrip.Closed -= new ToolStripDropDownClosedEventHandler(ContextMenuStrip_Closed);
                    this._currentContextMenuStrip = null;
                    this.OnMouseLeave(EventArgs.Empty);
                }

                if (this.ParentMainContainer != null)
                    this.ParentMainContainer.RefreshScrollButtons(); 
            }

        }




        #endregion

       

        /// <summary>
        /// Hidden from the property grid; it is the hover selection driven by CenterPanel and
        /// cleared by the wheel handler.
        /// </summary>
        [Browsable(false)]
        public TaskItem SelectedTaskItem
        {
            get
            {
                // An item that now reports a different MainContainer, for example after leaving
                // this tree, is dropped from the selection on read.
                if (this._selectedTaskItem != null && this._selectedTaskItem.MainContainer != this)
                    this._selectedTaskItem = null;
                return this._selectedTaskItem;
            }
            set
            {
                if (value == this._selectedTaskItem)
                    return;

                

                if (value == null)
                {
                    this._selectedTaskItem = null;
                }
                else
                {
                    // Items belonging to another container are ignored, keeping the current
                    // selection.
                    if (value.MainContainer != this)
                        return;

                    // Every collapsed ancestor is expanded so the item appears in the flattened
                    // display list. The setter does not repaint; callers invalidate or redraw the
                    // affected rows.
                    TaskItem parent = value.Parent;
                    while (parent != null)
                    {
                        if (!parent.IsExpanded)
                            parent.Expand();
                        parent = parent.Parent;
                    }
                    this._selectedTaskItem = value;

                }

                
                
            }
        }

        #region Properties

        /// <summary>
        /// Collapsed means the splitter sits exactly at Panel1MinSize. Setting true remembers the
        /// current distance before moving to the minimum, and setting false moves back to the
        /// remembered distance.
        /// </summary>
        [DefaultValue(false)]
        public bool Collapsed
        {
            get
            {
                return this.SplitterDistance == this.Panel1MinSize;
            }
            set
            {
                if (value)
                {
                    _oldSplitterDistance = this.SplitterDistance;
                    this.SplitterDistance = Panel1MinSize;
                }
                else
                {
                    this.SplitterDistance = _oldSplitterDistance;
                }
            }
        }

        /// <summary>
        /// Forwards the font to the task list, which sizes rows from Font.Size. _centerPanel is
        /// null until the constructor creates it, so fonts set before that only reach the base
        /// control.
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                if (this._centerPanel != null)
                    this._centerPanel.Font = value;
            }
        }


        /// <summary>
        /// Exposes the image list shared by every MainContainer, since _imageList is static.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImageList ImageList
        {
            get { return _imageList; }
        }

        /// <summary>
        /// Static, so every instance edits the same image collection; Content serialization writes
        /// its images through the designer.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public static ImageList.ImageCollection MainImageCollection
        {
            get { return _imageList.Images; }
        }

        /// <summary>
        /// Created on first access as a collection over _root, so items added here become the
        /// root's children and appear in the list.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TaskItemCollection TaskItems
        {
            get
            {
                if (_taskItems == null)
                {
                    _taskItems = new TaskItemCollection(this._root);
                }
                return _taskItems;
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Delegates to the root item, which holds the tree.
        /// </summary>
        public Int32 GetTaskItemCount(Boolean includeSubTrees)
        {
            return _root.GetTaskItemCount(includeSubTrees);
        }
        #endregion

        #region Event Members


        /// <summary>
        /// Carries the item that was clicked; the setter is private, so the item is fixed at
        /// construction.
        /// </summary>
        public class TaskItemEventArgs : EventArgs
        {
            private TaskItem _taskItem;
            public TaskItem TaskItem
            {
                get { return _taskItem; }
                private set { _taskItem = value; }
            }

            public TaskItemEventArgs(TaskItem taskItem)
            {
                this.TaskItem = taskItem;
            }
        }

        public event EventHandler<TaskItemEventArgs> TaskItemClick;

        /// <summary>
        /// Called by CenterPanel after a left click has already toggled the item's expansion, so
        /// handlers see the new state.
        /// </summary>
        protected internal virtual void OnTaskItemMouseClick(TaskItemEventArgs e)
        {
            if (TaskItemClick != null)
                TaskItemClick(this, e);
        }


        #endregion

        #region Form Member

        private void Panel1_Resize(object sender, EventArgs e)
        {
          

        }

        /// <summary>
        /// Centres the collapse button vertically at the left edge of Panel2; for example, Panel2
        /// height 400 and button height 60 give y 170.
        /// </summary>
        private void Panel2_Resize(object sender, EventArgs e)
        {
            this._pictureBox.Location = new Point(0, (this.Panel2.Height - this._pictureBox.Height) / 2);
        }

        /// <summary>
        /// Keeps the collapse button above any control added to Panel2 later.
        /// </summary>
        private void Panel2_ControlAdded(object sender, ControlEventArgs e)
        {
            this._pictureBox.BringToFront();
        }


        #region splitter paint
        /// <summary>
        /// Each paint first refreshes the scroll strips, which reruns the task-list layout, then
        /// draws the splitter strip before the base painting.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            this.RefreshScrollButtons();
            SplitterPaint(e);
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            this.RefreshScrollButtons();
            SplitterPaint(e);
            base.OnPaintBackground(e);
        }

        /// <summary>
        /// Renders the full splitter image and shifts the clip rectangle into splitter coordinates
        /// (subtracting SplitterRectangle's origin). It passes both to ImageExtension.Crop and
        /// draws the result into the clip area, greyed when disabled.
        /// </summary>
        private void SplitterPaint(PaintEventArgs e)
        {
            Image img = GetPaintImage(new Rectangle(0, 0, this.SplitterRectangle.Width, this.SplitterRectangle.Height));
            Rectangle rect = new Rectangle(e.ClipRectangle.X - this.SplitterRectangle.X, e.ClipRectangle.Y - this.SplitterRectangle.Y,
                e.ClipRectangle.Width, e.ClipRectangle.Height);
            Image crop = ImageExtension.Crop(img, rect);
            if (this.Enabled)
                e.Graphics.DrawImage(crop, e.ClipRectangle);
            else
                ControlPaint.DrawImageDisabled(e.Graphics, crop, e.ClipRectangle.X, e.ClipRectangle.Y, this.BackColor);
        }

        /// <summary>
        /// Draws three 1-pixel columns of fixed greys, then a fourth column in three segments whose
        /// lighter middle segment lines up with the collapse button. For example, Panel2 400 high
        /// and a 60-high button give a first segment from 0 to 173, a middle one from 174 to 225
        /// and a last one from 226 to the bottom.
        /// </summary>
        private Image GetPaintImage(Rectangle rectangle)
        {
            Bitmap bmp = new Bitmap(rectangle.Width, rectangle.Height);

            using (Graphics g = Graphics.FromImage(bmp))
            {
                Color color = Color.FromArgb(77, 77, 77);
                using (Pen pen = new Pen(color)) g.DrawLine(pen, new Point(0, 0), new Point(0, rectangle.Height));
                color = Color.FromArgb(100, 100, 100);
                using (Pen pen = new Pen(color)) g.DrawLine(pen, new Point(1, 0), new Point(1, rectangle.Height));
                color = Color.FromArgb(107, 107, 107);
                using (Pen pen = new Pen(color)) g.DrawLine(pen, new Point(2, 0), new Point(2, rectangle.Height));

                color = Color.FromArgb(90, 90, 90);
                int y = (this.Panel2.Height - this._pictureBox.Height) / 2 + 3;


                using (Pen pen = new Pen(color))
                {
                    g.DrawLine(pen, new Point(3, 0), new Point(3, y));
                    y++;
                }
                color = Color.FromArgb(110, 112, 115);
                using (Pen pen = new Pen(color))
                {
                    g.DrawLine(pen, new Point(3, y), new Point(3, y + this._pictureBox.Height - 9));
                    y += this._pictureBox.Height - 9 + 1;
                }

                color = Color.FromArgb(90, 90, 90);
                using (Pen pen = new Pen(color)) g.DrawLine(pen, new Point(3, y), new Point(3, rectangle.Y + rectangle.Height));


            }
            return bmp;
        }
        #endregion

        #endregion

        /// <summary>
        /// Keeps the strips' Enabled state in step with every scroll-index change.
        /// </summary>
        private void _centerPanel_StartTaskItemDisplayIndexChanged(object sender, EventArgs e)
        {
            this.RefreshScrollButtons();
        }

        /// <summary>
        /// A WinForms Timer defaults to a 100 ms interval, so once the 500 ms hold delay has passed
        /// a held strip scrolls about ten rows per second.
        /// </summary>
        private Timer _timer = new Timer();
        private TaskItem _selectedTaskItem = null;
        /// <summary>
        /// A left press scrolls one row at once, then records which strip is held and when, and
        /// starts the repeat timer.
        /// </summary>
        private void Scroll_Down(object sender, MouseEventArgs e)
        {
            TaskMenuScrollControl taskMenuScrollControl = sender as TaskMenuScrollControl;
            if (taskMenuScrollControl != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    TaskScroll(taskMenuScrollControl);
                    this._hotScrollControl = taskMenuScrollControl;
                    this._startTime = DateTime.Now;
                    this._timer.Start();
                }

            }
        }
        

        /// <summary>
        /// Releasing, or leaving as in the next handler, clears the held strip, and the next timer
        /// tick stops the timer.
        /// </summary>
        void Scroll_Up(object sender, MouseEventArgs e)
        {
            this._hotScrollControl = null;
        }

        void Scroll_MouseLeave(object sender, EventArgs e)
        {
            this._hotScrollControl = null;
        }


        TaskMenuScrollControl _hotScrollControl = null;
        DateTime _startTime = DateTime.Now;
        /// <summary>
        /// The bottom strip moves the first shown row down one and the top strip moves it up one;
        /// the setter ignores a move below zero. Invalidating makes the next paint rebuild the
        /// layout.
        /// </summary>
        private void TaskScroll(TaskMenuScrollControl sender)
        {
            if (sender == this._bottomScroll)
                this._centerPanel.StartTaskItemDisplayIndex = this._centerPanel.StartTaskItemDisplayIndex + 1;
            if (sender == this._topScroll)
                this._centerPanel.StartTaskItemDisplayIndex = this._centerPanel.StartTaskItemDisplayIndex - 1;
            this._centerPanel.Invalidate();
        }

        /// <summary>
        /// Ticks inside the first 500 ms after the press do nothing, which delays auto-repeat.
        /// After that, each tick scrolls again until the strip is released, left, or disabled
        /// because its end was reached, and then the timer stops.
        /// </summary>
        void _timer_Tick(object sender, EventArgs e)
        {
            if ((DateTime.Now - _startTime).TotalMilliseconds < 500)
                return;

            if (this._hotScrollControl != null && !this._hotScrollControl.Enabled)
                this._hotScrollControl = null;
            if (this._hotScrollControl == null)
                this._timer.Stop();
            else
                this.TaskScroll(this._hotScrollControl);
        }

        /// <summary>
        /// Wheel toward the user (negative Delta) scrolls down and wheel away scrolls up, each only
        /// while the matching strip is enabled. The hover selection is cleared first because a
        /// different row now lies under the pointer.
        /// </summary>
        private void _centerPanel_MouseWheel(object sender, MouseEventArgs e)
        {

            if (e.Delta < 0 && _bottomScroll.Enabled)
            {
                this.SelectedTaskItem = null;
                this.TaskScroll(this._bottomScroll);
            }
            else if (e.Delta > 0 && _topScroll.Enabled)
            {
                this.SelectedTaskItem = null;
                this.TaskScroll(this._topScroll);
            }
            this._centerPanel.Invalidate();
            
        }

       
        


        /// <summary>
        /// Returns early while any child is still null, such as a paint arriving during
        /// construction. Otherwise it rebuilds the task-list layout and sets each strip's Enabled
        /// from the resulting Top and Bottom flags.
        /// </summary>
        internal void RefreshScrollButtons()
        {
            if (this._centerPanel == null || this._topScroll == null || this._bottomScroll == null)
                return;
            _centerPanel.RefreshPaintCollections();
            this._topScroll.Enabled = (this._centerPanel.ScrollButtonEnabled & CenterPanel.ScrollEnabled.Top) == CenterPanel.ScrollEnabled.Top;
            this._bottomScroll.Enabled = (this._centerPanel.ScrollButtonEnabled & CenterPanel.ScrollEnabled.Bottom) == CenterPanel.ScrollEnabled.Bottom;
            this._topScroll.Invalidate();
            this._bottomScroll.Invalidate();
        }

        /// <summary>
        /// Focus is handed to the task list, which is Selectable and receives the wheel messages.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            this._centerPanel.Focus();
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Restores the default cursor set during a splitter drag and takes focus, which OnGotFocus
        /// passes on to the task list.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
                this.Cursor = Cursors.Default;
            this.Focus();
        }
        

        

        #region Scroll Control

        /// <summary>
        /// A strip that paints a framed gradient with a direction arrow and tracks hover and
        /// pressed state; the actual scrolling is wired up by MainContainer's handlers.
        /// </summary>
        private class TaskMenuScrollControl : Panel
        {


          
            private Image _moveLeft;
            private Image _moveRight;
            private Image _moveTop;
            private Image _moveBottom;
            private MainContainer _mainContainer = null;
            private AnchorStyles _scrollStyles = AnchorStyles.Top;




            public TaskMenuScrollControl()
            {
                this.SetStyle(ControlStyles.Selectable, false);
                this.SetStyle(ControlStyles.ResizeRedraw, true);
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

                
                _moveLeft = Properties.Resources.moveLeft;
                _moveRight = Properties.Resources.moveRight;
                _moveTop = Properties.Resources.moveTop;
                // The downward arrow is a clone of the up arrow turned 180 degrees, so _moveTop
                // keeps its orientation.
                _moveBottom = (Image)_moveTop.Clone();

                _moveBottom.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }



            /// <summary>
            /// The arrow is centred and drawn only while enabled, so a disabled strip shows just
            /// its background.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                if (this.ScrollImage != null && this.Enabled)
                    e.Graphics.DrawImage(this.ScrollImage, new Point((this.Width - ScrollImage.Width) / 2, (this.Height - ScrollImage.Height) / 2));
            }


            /// <summary>
            /// Finds the container lazily through Parent.Parent (the SplitterPanel's parent),
            /// because the strip has no parent yet when constructed. While that container is
            /// missing or disabled, the background is drawn greyed.
            /// </summary>
            protected override void OnPaintBackground(PaintEventArgs pevent)
            {
                
                if (_mainContainer == null)
                    if (this.Parent != null)
                    {
                        _mainContainer = this.Parent.Parent as MainContainer;
                       
                    }
                if (_mainContainer != null && _mainContainer.Enabled)
                    pevent.Graphics.DrawImage(GetPaintImage(pevent.ClipRectangle), new Point(0, 0));
                else
                    ControlPaint.DrawImageDisabled(pevent.Graphics, GetPaintImage(pevent.ClipRectangle), pevent.ClipRectangle.X, pevent.ClipRectangle.Y, this.BackColor);

            }

            /// <summary>
            /// Builds a full-size bitmap: a dark border on the top, left and bottom, a lighter
            /// inner rectangle, and a vertical gradient fill. Hover uses brighter colours split
            /// into two halves, and pressed uses the base colours. For example, Height 24 gives a
            /// fill rectangle at (2, 2) that is 20 pixels high.
            /// </summary>
            private Image GetPaintImage(Rectangle rectable)
            {
                Rectangle rectangle = new Rectangle(0, 0, this.Width, this.Height);
                Bitmap bmp = new Bitmap(rectangle.Width, rectangle.Height);

                using (Graphics g = Graphics.FromImage(bmp))
                {
                    Color color = Color.FromArgb(77, 77, 77);

                    // draw border
                    using (Pen pen = new Pen(color))
                    {
                        g.DrawLine(pen, new Point(0, 0), new Point(rectangle.Width, 0));
                        g.DrawLine(pen, new Point(0, 0), new Point(0, rectangle.Height - 1));
                        g.DrawLine(pen, new Point(0, rectangle.Height - 1), new Point(rectangle.Width, rectangle.Height - 1));

                    }
                    color = Color.FromArgb(120, 120, 120);
                    using (Pen pen = new Pen(color))
                    {
                        g.DrawRectangle(pen, new Rectangle(1, 1, rectangle.Width - 2, rectangle.Height - 3));
                    }
                    // fill background

                    Rectangle rect = new Rectangle(2, 2, rectangle.Width - 3, rectangle.Height - 4);
                    // Skips the fill when the strip is too small to leave an inner area.
                    if (rect.Width > 0 && rect.Height > 0)
                    {
                        Color color1 = Color.FromArgb(100, 100, 100);
                        Color color2 = Color.FromArgb(115, 115, 115);


                        if (this._mouseMove && !this._mouseDown)
                        {
                            color1 = Color.FromArgb(115, 115, 115);
                            color2 = Color.FromArgb(135, 135, 135);
                        }
                        if (_mouseDown)
                        {
                            color2 = Color.FromArgb(115, 115, 115);
                            color1 = Color.FromArgb(100, 100, 100);
                        }

                        // Both hover brushes span the whole fill rectangle, so each half shows
                        // only its part of a gradient: the top half rises toward the lighter grey
                        // and the bottom half falls back to 115.
                        if (this._mouseMove && !this._mouseDown)
                        {
                            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, color1, color2, System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                                g.FillRectangle(brush, rect.X, rect.Y, rect.Width, rect.Height / 2);

                            using (Brush brush1 = new System.Drawing.Drawing2D.LinearGradientBrush(rect, color2, Color.FromArgb(115, 115, 115), System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                                g.FillRectangle(brush1, rect.X, rect.Y + rect.Height / 2, rect.Width, rect.Height - rect.Height / 2);
                        }
                        else
                            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, color1, color2, System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                                g.FillRectangle(brush, rect);

                    }
                }



                return bmp;
            }

            /// <summary>
            /// Copies the given region of the image into a new bitmap of the same pixel format.
            /// </summary>
            private Image Crop(Image image, Rectangle rect)
            {
                var bmp = new Bitmap(rect.Width, rect.Height, image.PixelFormat);
                Graphics.FromImage(bmp).DrawImage(image, new Rectangle(Point.Empty, rect.Size), rect, GraphicsUnit.Pixel);
                return bmp;
            }

            #region Properties
            /// <summary>
            /// Chooses the arrow matching ScrollStyles; a combined value or None yields null, and
            /// OnPaint then draws no arrow.
            /// </summary>
            private Image ScrollImage
            {
                get
                {
                    Image image = null;
                    switch (this._scrollStyles)
                    {
                        case AnchorStyles.Bottom:
                            image = this._moveBottom;
                            break;
                        case AnchorStyles.Left:
                            image = this._moveLeft;
                            break;
                        case AnchorStyles.Right:
                            image = this._moveRight;
                            break;
                        case AnchorStyles.Top:
                            image = this._moveTop;
                            break;
                        default:
                            break;
                    }
                    return image;
                }
            }

            /// <summary>
            /// Setting the style repaints so the new arrow shows at once.
            /// </summary>
            public AnchorStyles ScrollStyles
            {
                get { return this._scrollStyles; }
                set { this._scrollStyles = value; this.Invalidate(); }
            }

            #endregion

            #region Overridden Events
            private bool _mouseMove = false;
            /// <summary>
            /// Hover and pressed flags invalidate only when they change, so repeated move events do
            /// not trigger repaints.
            /// </summary>
            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                if (!_mouseMove)
                {
                    this._mouseMove = true;
                    this.Invalidate();
                }
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                if (_mouseMove)
                {
                    this._mouseMove = false;
                    this.Invalidate();
                }
            }
            private bool _mouseDown = false;
            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                if (e.Button == MouseButtons.Left && !this._mouseDown)
                {
                    this._mouseDown = true;
                    this.Invalidate();
                }
            }


            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left && this._mouseDown)
                {
                    this._mouseDown = false;
                    this.Invalidate();
                }
            }

            /// <summary>
            /// Clears hover and pressed state so a strip disabled while held or hovered looks
            /// normal when it is enabled again.
            /// </summary>
            protected override void OnEnabledChanged(EventArgs e)
            {
                this._mouseMove = false;
                this._mouseDown = false;
                base.OnEnabledChanged(e);
            }
            #endregion
        }
        #endregion

        #region ImageList Stuff

        /// <summary>
        /// Static and filled once by the static constructor before any instance exists, which the
        /// instance constructor relies on for Panel1MinSize.
        /// </summary>
        private static ImageList _imageList;
        private TaskItem _root;
        private TaskItemCollection _taskItems;
        private int _oldSplitterDistance;

        /// <summary>
        /// Adds the two resource icons to the shared list at 32-bit colour depth.
        /// </summary>
        static MainContainer()
        {
            _imageList = new ImageList();
            _imageList.ColorDepth = ColorDepth.Depth32Bit;
            _imageList.TransparentColor = Color.Transparent;
            _imageList.Images.Add(Properties.Resources.icofolder);
            _imageList.Images.Add(Properties.Resources.icolist);
        }
        #endregion

       
        /// <summary>
        /// The splitter shows the VSplit cursor while dragging and returns to the default once
        /// moved.
        /// </summary>
        private void MainContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void MainContainer_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            this.Cursor = Cursors.VSplit;
        }

       


        /// <summary>
        /// The collapse button: Image holds the normal, hot or pressed face, the arrow is drawn on
        /// top, and only pixels that are black in the template image count as the button.
        /// </summary>
        private class AutoHidePictureBox : PictureBox
        {
            private Image _buttonNormal;
            private Image _buttonHot;
            private Image _buttonPressed;
            private Image _buttonTemplate;
            private Image _moveLeft;
            private Image _moveRight;
            


            private MainContainer _parent;

            public AutoHidePictureBox(MainContainer parent)
            {
                this._parent = parent;
                this._buttonTemplate = Properties.Resources.ButtonTemplate;
                _buttonNormal = Properties.Resources.ButtonNormal;
                _buttonHot = Properties.Resources.ButtonHot;
                _buttonPressed = Properties.Resources.ButtonPressed;
                _moveLeft = Properties.Resources.moveLeft;
                _moveRight = Properties.Resources.moveRight;
                this.Image = _buttonNormal;
                // Sizes the box to the normal face image right away.
                OnResize(EventArgs.Empty);
            }



            /// <summary>
            /// Shows a left arrow while the panel is open and a right arrow when collapsed, centred
            /// using _moveLeft's size for both. When disabled, both the face and the arrow are
            /// drawn greyed.
            /// </summary>
            protected override void OnPaint(PaintEventArgs pe)
            {
                Image img = _moveLeft;
                if (this._parent.Collapsed)
                    img = _moveRight;

                if (this.Enabled)
                {
                    base.OnPaint(pe);

                    pe.Graphics.DrawImage(img, new Rectangle((this.Width - _moveLeft.Width) / 2, (this.Height - _moveLeft.Height) / 2,
                        _moveLeft.Width, _moveLeft.Height));
                }
                else
                {
                    ControlPaint.DrawImageDisabled(pe.Graphics, _buttonNormal, pe.ClipRectangle.X, pe.ClipRectangle.Y, this.BackColor);
                    ControlPaint.DrawImageDisabled(pe.Graphics, img, (this.Width - _moveLeft.Width) / 2, (this.Height - _moveLeft.Height) / 2,
                        this.BackColor);

                }

            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                // The pressed face appears only when the press lands inside the template's button
                // area.
                if (e.Button == MouseButtons.Left && IsButtonArea(e.Location))
                    this.Image = _buttonPressed;
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (e.Button == MouseButtons.Left)
                    this.Image = _buttonNormal;
            }


            /// <summary>
            /// The face switches between hot and normal as the pointer crosses the template's
            /// button shape.
            /// </summary>
            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                if (IsButtonArea(e.Location))
                    this.Image = _buttonHot;
                else
                    this.Image = _buttonNormal;
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                if (this.Image == this._buttonHot)
                    this.Image = _buttonNormal;
            }


            /// <summary>
            /// A left click inside the button area toggles Collapsed, and the next paint picks the
            /// arrow from the new state.
            /// </summary>
            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                if (e.Button == MouseButtons.Left && IsButtonArea(e.Location))
                    this._parent.Collapsed = !this._parent.Collapsed;
            }



            /// <summary>
            /// A point is inside the button when its pixel in the template bitmap is black. Points
            /// outside the bitmap make GetPixel throw, and the catch turns that into false.
            /// </summary>
            private bool IsButtonArea(Point point)
            {

                try
                {
                    return (((Bitmap)_buttonTemplate).GetPixel(point.X, point.Y).ToArgb() == (Color.Black).ToArgb());
                }
                catch
                {
                    return false;
                }



            }

            /// <summary>
            /// Keeps the box exactly the size of its current face image; setting Size raises Resize
            /// again, but with an unchanged size that settles at once.
            /// </summary>
            protected override void OnResize(EventArgs e)
            {
                this.Size = Image.Size;
                base.OnResize(e);
            }
        }



         

    }
}
