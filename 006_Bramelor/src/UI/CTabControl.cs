using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.Properties;

namespace Bramelor.UI
{
    /// <summary>
    /// Tab control that marks tabs in error or modified. Each tab's marks are kept in a
    /// CTabPositionInfo; a tab shows the error icon in place of its image while it, or a field on
    /// it, has an error, and a "*" after its text while it is modified. Every style other than
    /// Standard draws the tabs itself.
    /// </summary>
    public class CTabControl : TabControl, ITabControlSetError
    {
        private enTabContolStyle _tabContolStyle = enTabContolStyle.Standard;
        private readonly Dictionary<TabPage, CTabPositionInfo> _tabsInfo = new Dictionary<TabPage, CTabPositionInfo>();
        private string _errorString;
        private bool _modified;

        [DefaultValue(enTabContolStyle.Standard)]
        public enTabContolStyle TabContolStyle
        {
            get { return _tabContolStyle; }
            set
            {
                _tabContolStyle = value;
                DrawMode = value == enTabContolStyle.Standard ? TabDrawMode.Normal : TabDrawMode.OwnerDrawFixed;
                // Drawn tabs keep room for the 16-pixel icon in front of the text.
                Padding = value == enTabContolStyle.Standard ? new Point(6, 3) : new Point(16, 3);
                Redraw();
            }
        }

        /// <summary>
        /// Repaints the tabs and the page, e.g. after a tab's image changed.
        /// </summary>
        public void Redraw()
        {
            Invalidate(true);
        }

        /// <summary>
        /// Repaints the row of tab headers only.
        /// </summary>
        public void InvaludateTabsArea()
        {
            for (int i = 0; i < TabCount; i++)
                Invalidate(GetTabRect(i));
        }

        /// <summary>
        /// The error and modified marks of a tab of this control; null for a page it does not hold.
        /// </summary>
        public ISetError GetSetErrorFromTab(TabPage tabPage)
        {
            if (tabPage == null || !TabPages.Contains(tabPage))
                return null;
            CTabPositionInfo info;
            if (!_tabsInfo.TryGetValue(tabPage, out info))
            {
                info = new CTabPositionInfo(this, tabPage);
                _tabsInfo.Add(tabPage, info);
            }
            return info;
        }

        /// <summary>
        /// Mono enters the control while it removes the selected page, before the selected index
        /// leaves it; the page's Enter is skipped then.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            if (SelectedIndex < TabCount)
                base.OnEnter(e);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            TabPage tabPage = e.Control as TabPage;
            if (tabPage != null)
                _tabsInfo.Remove(tabPage);
            base.OnControlRemoved(e);
        }

        #region ITabControlSetError
        public void SetErrorStringToTab(int index, string errorString)
        {
            GetSetErrorFromTab(TabPages[index]).SetErrorString(errorString);
        }

        public bool GetErrorFieldFromTab(int index)
        {
            return GetSetErrorFromTab(TabPages[index]).ErrorField;
        }

        public void SetModified(bool value)
        {
            _modified = value;
        }

        public void SetModified(int index, bool value)
        {
            ((CTabPositionInfo)GetSetErrorFromTab(TabPages[index])).Modified = value;
            InvaludateTabsArea();
        }

        public bool IsModified()
        {
            return _modified;
        }

        public bool IsModified(int index)
        {
            return ((CTabPositionInfo)GetSetErrorFromTab(TabPages[index])).Modified;
        }
        #endregion

        #region ISetError
        public void SetErrorString(string errorString)
        {
            _errorString = errorString;
            InvaludateTabsArea();
        }

        public bool ErrorField
        {
            get { return !string.IsNullOrEmpty(_errorString) || this.GetChildErrorFieldValue(); }
        }

        public bool EditingControl
        {
            get { return false; }
        }
        #endregion

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            TabPage tabPage = TabPages[e.Index];
            CTabPositionInfo info = (CTabPositionInfo)GetSetErrorFromTab(tabPage);
            bool selected = e.Index == SelectedIndex;
            Rectangle bounds = e.Bounds;

            using (SolidBrush back = new SolidBrush(selected ? Color.FromArgb(237, 237, 237) : Color.FromArgb(210, 210, 210)))
                e.Graphics.FillRectangle(back, bounds);

            int x = bounds.X + 4;
            Image image = info.ErrorField ? Resources.error : tabPage.GetImage();
            if (image != null)
            {
                e.Graphics.DrawImage(image, new Rectangle(x, bounds.Y + (bounds.Height - 16) / 2, 16, 16));
                x += 16 + 3;
            }

            string text = info.Modified ? tabPage.Text + "*" : tabPage.Text;
            using (SolidBrush brush = new SolidBrush(Enabled ? Color.FromArgb(70, 70, 70) : Color.FromArgb(200, 200, 200)))
            using (StringFormat format = new StringFormat())
            {
                format.LineAlignment = StringAlignment.Center;
                format.FormatFlags = StringFormatFlags.NoWrap;
                format.Trimming = StringTrimming.EllipsisCharacter;
                e.Graphics.DrawString(text, Font, brush, new Rectangle(x, bounds.Y, bounds.Right - x, bounds.Height), format);
            }
        }
    }

    /// <summary>
    /// The error and modified marks of one tab of a CTabControl.
    /// </summary>
    public class CTabPositionInfo : ISetError
    {
        private readonly CTabControl _owner;
        private string _errorString;

        internal CTabPositionInfo(CTabControl owner, TabPage tabPage)
        {
            _owner = owner;
            TabPage = tabPage;
        }

        public TabPage TabPage { get; private set; }

        internal bool Modified { get; set; }

        public void SetErrorString(string errorString)
        {
            _errorString = errorString;
            _owner.InvaludateTabsArea();
        }

        /// <summary>
        /// True for the tab's own error and for an error in any field on the tab.
        /// </summary>
        public bool ErrorField
        {
            get { return !string.IsNullOrEmpty(_errorString) || this.GetChildErrorFieldValue(); }
        }

        public bool EditingControl
        {
            get { return false; }
        }
    }
}
