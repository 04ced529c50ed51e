using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// Drop-down of a MultiSelectListBehavior: a check box per item of its SourceList. Each check
    /// writes the checked items, in list order, as the editor's text and as the pop-up's Value;
    /// Return closes the list, Escape goes back to what the editor held before.
    /// </summary>
    [ToolboxItem(false)]
    public class MultiSelectListPopupControl : PopupControlBase
    {
        private readonly CheckedListBox _listBox;
        private MultiSelectListBehavior _behavior;
        private List<object> _items = new List<object>();

        public MultiSelectListPopupControl()
        {
            _listBox = new CheckedListBox
            {
                Dock = DockStyle.Fill,
                BorderStyle = BorderStyle.None,
                CheckOnClick = true,
                IntegralHeight = false,
            };
            _listBox.ItemCheck += ListBox_ItemCheck;
            Controls.Add(_listBox);
            BackColor = SystemColors.Window;
        }

        protected internal override void Initialize(ComboEdit comboEdit, params object[] @params)
        {
            base.Initialize(comboEdit, @params);
            _behavior = (MultiSelectListBehavior)comboEdit.CurrentBehavior;
            IEnumerable<object> items = _behavior.SourceList ?? Enumerable.Empty<object>();
            if (_behavior.AllowSort)
                items = items.OrderBy(x => _behavior.DefaultStringForValue(x), StringComparer.Create(_behavior.CurrentCulture, false));
            _items = items.ToList();
            foreach (object item in _items)
                _listBox.Items.Add(_behavior.DefaultStringForValue(item));
            int rows = Math.Max(1, Math.Min(_items.Count, _behavior.MaxDropDownItems));
            Size = new Size(Math.Max(Width, comboEdit.Width), rows * _listBox.ItemHeight + 4);
            comboEdit.GetTextBox().KeyDown += TextBox_KeyDown;
        }

        protected internal override void UnInitialize(ComboEdit comboEdit)
        {
            comboEdit.GetTextBox().KeyDown -= TextBox_KeyDown;
            base.UnInitialize(comboEdit);
        }

        /// <summary>
        /// Checks the items named in the text, entries split by the behaviour's list separator
        /// and compared without regard to case, and selects the first item that starts with the
        /// last entry.
        /// </summary>
        public void SetText(string text)
        {
            string[] entries = (text ?? string.Empty).Split(new string[] { _behavior.ListSeparator }, StringSplitOptions.None)
                .Select(x => x.Trim().ToLower()).ToArray();
            _listBox.ItemCheck -= ListBox_ItemCheck;
            for (int i = 0; i < _items.Count; i++)
                _listBox.SetItemChecked(i, entries.Contains(_listBox.Items[i].ToString().ToLower()));
            _listBox.ItemCheck += ListBox_ItemCheck;
            string last = entries.Last();
            _listBox.SelectedIndex = last.Length == 0 ? -1
                : _items.FindIndex(x => _behavior.DefaultStringForValue(x).ToLower().StartsWith(last));
        }

        public void SelectFirstItem()
        {
            if (_items.Count > 0)
                _listBox.SelectedIndex = 0;
        }

        /// <summary>
        /// ItemCheck comes before the box changes, so the new state is taken from the event.
        /// </summary>
        private void ListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            object[] value = _items.Where((x, i) => i == e.Index ? e.NewValue == CheckState.Checked : _listBox.GetItemChecked(i)).ToArray();
            Value = value;
            DialogResult = DialogResult.OK;
            ParentComboEdit.SetText(_behavior.DefaultStringForValue(value), false);
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    ParentComboEdit.HideDropControl();
                    break;
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    ParentComboEdit.HideDropControl();
                    break;
            }
        }
    }
}
