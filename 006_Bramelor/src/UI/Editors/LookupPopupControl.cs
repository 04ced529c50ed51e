using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// Drop-down list of a LookupBehavior: one row per display text of its data source. The value
    /// taken is the item's ValueMember, or the item itself when the behaviour has none.
    /// </summary>
    [ToolboxItem(false)]
    public class LookupPopupControl : DropDownListPopupControl
    {
        private List<KeyValuePair<string, object>> _allItems;

        protected override IEnumerable<KeyValuePair<string, object>> GetItems()
        {
            LookupBehavior behavior = (LookupBehavior)ParentComboEdit.CurrentBehavior;
            MaxItemCount = behavior.AutoSizeDropDown ? behavior.MaxDropDownItems : MaxItemCount;
            IEnumerable<KeyValuePair<string, object>> items = behavior.SourceLookup == null
                ? Enumerable.Empty<KeyValuePair<string, object>>()
                : behavior.SourceLookup.Select(x => new KeyValuePair<string, object>(x.Key,
                    string.IsNullOrEmpty(behavior.ValueMember) ? x.First() : behavior.GetValueMemberValue(x.First())));
            if (behavior.AllowSort)
                items = items.OrderBy(x => x.Key, StringComparer.Create(behavior.CurrentCulture, false));
            _allItems = items.ToList();
            return _allItems;
        }

        /// <summary>
        /// With showAll the whole list stays and the first item starting with the text is
        /// selected; otherwise only the items starting with the text are listed, the first one
        /// selected.
        /// </summary>
        public void SetText(string text, bool showAll)
        {
            if (showAll)
            {
                ShowItems(_allItems);
                SetText(text);
            }
            else
            {
                ShowItems(_allItems.Where(x => x.Key.StartsWith(text ?? string.Empty, StringComparison.CurrentCultureIgnoreCase)));
                SelectFirstItem();
            }
        }
    }
}
