using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// Drop-down of a SearchSelectBehavior: lists the items of its SourceList whose text contains
    /// what was typed.
    /// </summary>
    [ToolboxItem(false)]
    public class SearchSelectPopupControl : DropDownListPopupControl
    {
        private List<KeyValuePair<string, object>> _allItems;

        protected override IEnumerable<KeyValuePair<string, object>> GetItems()
        {
            SearchSelectBehavior behavior = (SearchSelectBehavior)ParentComboEdit.CurrentBehavior;
            MaxItemCount = behavior.MaxDropDownItems;
            IEnumerable<KeyValuePair<string, object>> items = (behavior.SourceList ?? Enumerable.Empty<object>())
                .Select(x => new KeyValuePair<string, object>(behavior.DefaultStringForValue(x), x));
            if (!behavior.ShowDublicates)
                items = items.GroupBy(x => x.Key).Select(x => x.First());
            _allItems = items.ToList();
            return _allItems;
        }

        /// <summary>
        /// Lists the items whose text contains the text given, ignoring case, and selects the
        /// first of them; empty text lists them all and selects none.
        /// </summary>
        public override void SetText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                ShowItems(_allItems);
                return;
            }
            ShowItems(_allItems.Where(x => x.Key.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0));
            SelectFirstItem();
        }
    }
}
