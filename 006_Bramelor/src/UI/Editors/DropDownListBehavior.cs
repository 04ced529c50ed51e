using System;
using System.ComponentModel;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// Static drop-down list: the text of each item is its key in SourceDictionary and the value
    /// taken is the item's value. Typing opens the list at the first item that starts with the
    /// text; on validation the text must name an item.
    /// </summary>
    public class DropDownListBehavior : BehaviorBase, IBehaviorValueListExtension
    {
        private readonly CDictionary<string, object> _sourceDictionary = new CDictionary<string, object>();
        private bool _allowSort = true;
        private bool _useQuickSearch = true;

        public DropDownListBehavior()
            : base(typeof(object))
        {
            ShowDropButton = true;
            _sourceDictionary.Changed += SourceDictionary_Changed;
        }

        /// <summary>
        /// The items: text shown in the list, and the value the editor takes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CDictionary<string, object> SourceDictionary
        {
            get { return _sourceDictionary; }
        }

        /// <summary>
        /// Whether the list shows the items ordered by their text; otherwise in the order added.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowSort
        {
            get { return _allowSort; }
            set { _allowSort = value; }
        }

        /// <summary>
        /// Whether typing opens the list and moves to the item that starts with the text.
        /// </summary>
        [DefaultValue(true)]
        public bool UseQuickSearch
        {
            get { return _useQuickSearch; }
            set { _useQuickSearch = value; }
        }

        public string ItemValueToString(object value)
        {
            return DefaultStringForValue(value);
        }

        /// <summary>
        /// The key of the first item holding the value; a value not in the list shows as itself.
        /// </summary>
        public override string DefaultStringForValue(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            foreach (var pair in _sourceDictionary)
                if (Equals(pair.Value, value))
                    return pair.Key;
            return base.DefaultStringForValue(value);
        }

        public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs e)
        {
            // Only the user's typing opens the list, not text set by code.
            if (!_useQuickSearch || !comboEdit.GetTextBox().Focused)
                return;
            DropDownListPopupControl popup = comboEdit.PopUpManager == null
                ? comboEdit.ShowDropControl<DropDownListPopupControl>(true, false, CurrentCulture)
                : comboEdit.PopUpManager.ChildControl as DropDownListPopupControl;
            if (popup != null)
                popup.SetText(e.NewText);
        }

        public override void OnTextChanged(ComboEdit comboEdit, EventArgs e)
        {
        }

        public override void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs e)
        {
        }

        public override void OnValueChanged(ComboEdit comboEdit, EventArgs e)
        {
        }

        /// <summary>
        /// Empty text clears the value; other text must be an item's key, matched without regard
        /// to case, and the editor then shows the key as written in the list.
        /// </summary>
        public override void OnValidating(ComboEdit comboEdit, CancelEventArgs e)
        {
            string text = comboEdit.Text.Trim();
            if (text.Length == 0)
            {
                comboEdit.SetValue(null, true);
                return;
            }
            foreach (var pair in _sourceDictionary)
            {
                if (string.Compare(pair.Key, text, true, CurrentCulture) == 0)
                {
                    comboEdit.SetValue(pair.Value, true);
                    if (comboEdit.Text != pair.Key)
                        comboEdit.SetText(pair.Key, false);
                    return;
                }
            }
            comboEdit.SetErrorString("Please choose a value from the list");
        }

        public override void OnValidated(ComboEdit comboEdit, EventArgs e)
        {
        }

        protected internal override void OnClickDropDown(ComboEdit comboEdit)
        {
            DropDownListPopupControl popup = comboEdit.ShowDropControl<DropDownListPopupControl>(true, false, CurrentCulture);
            if (popup != null)
            {
                popup.SetText(comboEdit.Text);
                if (comboEdit.Text == string.Empty)
                    popup.SelectFirstItem();
            }
        }

        protected override void OnBehaviorChanged(ComboEdit sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// When the items change, each editor shows the text its value now has.
        /// </summary>
        private void SourceDictionary_Changed(object sender, EventArgs e)
        {
            foreach (ComboEdit comboEdit in GetComboEditList())
            {
                object value;
                if (comboEdit.TryGetValue(out value) && value != null)
                    comboEdit.SetText(DefaultStringForValue(value), false);
            }
        }
    }
}
