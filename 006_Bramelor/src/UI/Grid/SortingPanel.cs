using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Pop-up of a column header for multi-level sorting: the four sort levels in either
    /// direction, and no sorting. A click raises SortSelected with the chosen context (null for
    /// no sorting) and closes the pop-up.
    /// </summary>
    [ToolboxItem(false)]
    public class SortingPanel : UserControl
    {
        private const int LevelCount = 4;
        private readonly ListBox _list;

        public event EventHandler<SortSelectedEventArgs> SortSelected;

        public SortingPanel()
        {
            _list = new ListBox
            {
                Dock = DockStyle.Fill,
                BorderStyle = BorderStyle.None,
                DrawMode = DrawMode.OwnerDrawFixed,
                ItemHeight = 18,
                Font = GridViewStyle.GridFont,
            };
            for (int order = 1; order <= LevelCount; order++)
                _list.Items.Add(new ColumnSortContext(order, ListSortDirection.Ascending));
            for (int order = 1; order <= LevelCount; order++)
                _list.Items.Add(new ColumnSortContext(order, ListSortDirection.Descending));
            _list.Items.Add("No sorting");
            _list.DrawItem += List_DrawItem;
            _list.MouseClick += List_MouseClick;
            Controls.Add(_list);
            BorderStyle = BorderStyle.FixedSingle;
            Size = new Size(160, _list.ItemHeight * _list.Items.Count + 2);
        }

        internal PopUpManager<SortingPanel> Manager { get; set; }

        private void List_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            e.DrawBackground();
            object item = _list.Items[e.Index];
            Bitmap icon = GetIcon(item);
            e.Graphics.DrawImageUnscaled(icon, e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - icon.Height) / 2);
            Rectangle text = new Rectangle(e.Bounds.X + icon.Width + 6, e.Bounds.Y, e.Bounds.Width - icon.Width - 6, e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, GetText(item), e.Font, text, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }

        private static string GetText(object item)
        {
            if (!(item is ColumnSortContext))
                return item.ToString();
            ColumnSortContext context = (ColumnSortContext)item;
            return string.Format("Level {0}, {1}", context.SortOrder, context.SortDirection == ListSortDirection.Ascending ? "A to Z" : "Z to A");
        }

        private static Bitmap GetIcon(object item)
        {
            if (!(item is ColumnSortContext))
                return Properties.Resources.GridSortingIcoDefault;
            ColumnSortContext context = (ColumnSortContext)item;
            bool up = context.SortDirection == ListSortDirection.Ascending;
            switch (context.SortOrder)
            {
                case 1: return up ? Properties.Resources.GridSortingIco1up : Properties.Resources.GridSortingIco1down;
                case 2: return up ? Properties.Resources.GridSortingIco2up : Properties.Resources.GridSortingIco2down;
                case 3: return up ? Properties.Resources.GridSortingIco3up : Properties.Resources.GridSortingIco3down;
                default: return up ? Properties.Resources.GridSortingIco4up : Properties.Resources.GridSortingIco4down;
            }
        }

        private void List_MouseClick(object sender, MouseEventArgs e)
        {
            int index = _list.IndexFromPoint(e.Location);
            if (index < 0)
                return;
            // The pop-up closes first, so the grid repaints its headers after the sort.
            if (Manager != null)
                Manager.ToolStripDropDown.Close();
            object item = _list.Items[index];
            OnSortSelected(new SortSelectedEventArgs(item is ColumnSortContext ? (ColumnSortContext?)item : null));
        }

        protected virtual void OnSortSelected(SortSelectedEventArgs e)
        {
            if (SortSelected != null)
                SortSelected(this, e);
        }
    }
}
