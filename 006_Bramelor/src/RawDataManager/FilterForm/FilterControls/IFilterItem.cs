/*
 * A filter item gives its conjunction, its filter text, its readable text and the chosen menu
 * item; data holders expose FilterItemData.
 */
namespace RawDataManager.FilterForm.FilterControls
{
    public interface IFilterItem
    {
        string Conjunction { get; }
        string Filter { get; }
        string ReadableFilter { get; }

        FilterItemMenuButton.Items SelectedMenuItem { get; set; }
    }

    public interface IFilterItemData
    {
        FilterItemData ItemData { get; set; }
    }
}
