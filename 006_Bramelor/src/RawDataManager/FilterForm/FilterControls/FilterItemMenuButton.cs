namespace RawDataManager.FilterForm.FilterControls
{
    /// <summary>
    /// The menu of one filter row: the group menu's items, with "Make subgroup" at the place where
    /// a group has "Unmark group".
    /// </summary>
    public class FilterItemMenuButton : FilterItemGroupMenuButton
    {
        public FilterItemMenuButton()
        {
            Menu.Items[(int)Items.MakeSubGroup].Text = "Make subgroup";
        }

        /// <summary>
        /// Item positions in the menu, separators included, as in the group menu.
        /// </summary>
        public new enum Items
        {
            AndItem = 0,
            OrItem = 1,
            Delete = 3,
            Insert = 4,
            MakeSubGroup = 6,
            EndItem = 8
        }

        public new Items Item
        {
            get { return (Items)SelectedIndex; }
            set { SelectedIndex = (int)value; }
        }
    }
}
