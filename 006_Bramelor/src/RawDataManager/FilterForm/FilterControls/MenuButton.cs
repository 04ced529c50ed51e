using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RawDataManager.FilterForm.FilterControls
{
    /// <summary>
    /// A button that shows the selected item of its menu and opens the menu when clicked. The
    /// selection is the item's position in Menu.Items, separators included. A click on an item
    /// raises SelectionChanging first; unless a handler cancels it, the item becomes the selection
    /// and SelectionChanged follows, as it does when SelectedIndex is set to another value.
    /// </summary>
    public class MenuButton : UserControl
    {
        public delegate void SelectionChangedEventHandler(object sender, MenuButtonSelectionChangedEventArgs e);
        public delegate void SelectionChangingEventHandler(object sender, MenuButtonSelectionChangingEventArgs e);

        public class MenuButtonSelectionChangedEventArgs : EventArgs
        {
            public MenuButtonSelectionChangedEventArgs(int newSelectedIndex)
            {
                NewSelectedIndex = newSelectedIndex;
            }

            public int NewSelectedIndex { get; private set; }
        }

        public class MenuButtonSelectionChangingEventArgs : CancelEventArgs
        {
            public MenuButtonSelectionChangingEventArgs(int newSelectedIndex)
            {
                NewSelectedIndex = newSelectedIndex;
            }

            public int NewSelectedIndex { get; private set; }
        }

        public event SelectionChangedEventHandler SelectionChanged;
        public event SelectionChangingEventHandler SelectionChanging;

        private readonly Button _button = new Button();
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();
        private int _selectedIndex = -1;

        public MenuButton()
        {
            _button.Dock = DockStyle.Fill;
            _button.FlatStyle = FlatStyle.Flat;
            _button.Click += (sender, e) => _menu.Show(_button, new Point(0, _button.Height));
            _menu.ItemClicked += Menu_ItemClicked;
            Controls.Add(_button);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ContextMenuStrip Menu
        {
            get { return _menu; }
        }

        /// <summary>
        /// The checked item of the menu; the button shows its text.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex == value)
                    return;
                _selectedIndex = value;
                for (int i = 0; i < _menu.Items.Count; i++)
                {
                    ToolStripMenuItem item = _menu.Items[i] as ToolStripMenuItem;
                    if (item != null)
                        item.Checked = i == value;
                }
                _button.Text = value >= 0 && value < _menu.Items.Count ? _menu.Items[value].Text : String.Empty;
                if (SelectionChanged != null)
                    SelectionChanged(this, new MenuButtonSelectionChangedEventArgs(value));
            }
        }

        private void Menu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int index = _menu.Items.IndexOf(e.ClickedItem);
            MenuButtonSelectionChangingEventArgs args = new MenuButtonSelectionChangingEventArgs(index);
            if (SelectionChanging != null)
                SelectionChanging(this, args);
            if (!args.Cancel)
                SelectedIndex = index;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _menu.Dispose();
            base.Dispose(disposing);
        }
    }
}
