using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// Drop-down list of a DropDownListBehavior's items. The selected item's value becomes the
    /// pop-up's Value; a click, or Return in the editor, takes it and closes the list, Escape
    /// closes it without a choice. Up and Down in the editor move through the list. The list
    /// pop-ups of the other behaviours derive from it and give their own items.
    /// </summary>
    [ToolboxItem(false)]
    public class DropDownListPopupControl : PopupControlBase
    {
        private readonly ListBox _listBox;
        private List<KeyValuePair<string, object>> _items = new List<KeyValuePair<string, object>>();

        public DropDownListPopupControl()
        {
            _listBox = new ListBox
            {
                Dock = DockStyle.Fill,
                BorderStyle = BorderStyle.None,
                IntegralHeight = false,
            };
            _listBox.SelectedIndexChanged += ListBox_SelectedIndexChanged;
            _listBox.MouseClick += ListBox_MouseClick;
            Controls.Add(_listBox);
            BackColor = SystemColors.Window;
            MaxItemCount = 10;
        }

        /// <summary>
        /// How many rows the list shows before it scrolls.
        /// </summary>
        public int MaxItemCount { get; set; }

        protected int SelectedItemIndex
        {
            get { return _listBox.SelectedIndex; }
        }

        protected internal override void Initialize(ComboEdit comboEdit, params object[] @params)
        {
            base.Initialize(comboEdit, @params);
            comboEdit.GetTextBox().KeyDown += TextBox_KeyDown;
            ShowItems(GetItems());
        }

        protected internal override void UnInitialize(ComboEdit comboEdit)
        {
            comboEdit.GetTextBox().KeyDown -= TextBox_KeyDown;
            base.UnInitialize(comboEdit);
        }

        /// <summary>
        /// All the items of the editor's behaviour: the text shown and the value taken.
        /// </summary>
        protected virtual IEnumerable<KeyValuePair<string, object>> GetItems()
        {
            DropDownListBehavior behavior = (DropDownListBehavior)ParentComboEdit.CurrentBehavior;
            IEnumerable<KeyValuePair<string, object>> items = behavior.SourceDictionary;
            return behavior.AllowSort ? items.OrderBy(x => x.Key, StringComparer.Create(behavior.CurrentCulture, false)) : items;
        }

        /// <summary>
        /// Fills the list and fits its height to at most MaxItemCount rows.
        /// </summary>
        protected void ShowItems(IEnumerable<KeyValuePair<string, object>> items)
        {
            _items = items.ToList();
            _listBox.BeginUpdate();
            _listBox.Items.Clear();
            foreach (KeyValuePair<string, object> item in _items)
                _listBox.Items.Add(item.Key);
            _listBox.EndUpdate();
            int rows = Math.Max(1, Math.Min(_items.Count, MaxItemCount));
            Size = new Size(Math.Max(Width, ParentComboEdit.Width), rows * _listBox.ItemHeight + 2);
        }

        /// <summary>
        /// Selects the first item whose text starts with the text given, ignoring case; empty
        /// text, or text no item starts with, selects nothing.
        /// </summary>
        public virtual void SetText(string text)
        {
            int index = string.IsNullOrEmpty(text) ? -1
                : _items.FindIndex(x => x.Key.StartsWith(text, StringComparison.CurrentCultureIgnoreCase));
            _listBox.SelectedIndex = index;
        }

        public void SelectFirstItem()
        {
            if (_items.Count > 0)
                _listBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Takes the selected item and closes the list.
        /// </summary>
        protected virtual void Choose()
        {
            if (_listBox.SelectedIndex < 0)
                return;
            Value = _items[_listBox.SelectedIndex].Value;
            DialogResult = DialogResult.OK;
            ParentComboEdit.HideDropControl();
        }

        private void ListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_listBox.SelectedIndex >= 0)
                Value = _items[_listBox.SelectedIndex].Value;
        }

        private void ListBox_MouseClick(object sender, MouseEventArgs e)
        {
            Choose();
        }

        /// <summary>
        /// Up and Down wrap round at the ends of the list.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                case Keys.Up:
                    int next = _listBox.SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1);
                    if (_items.Count > 0)
                        _listBox.SelectedIndex = next >= _items.Count ? 0 : next < 0 ? _items.Count - 1 : next;
                    e.Handled = true;
                    break;
                case Keys.Return:
                    Choose();
                    break;
                case Keys.Escape:
                    ParentComboEdit.HideDropControl();
                    break;
            }
        }
    }
}
