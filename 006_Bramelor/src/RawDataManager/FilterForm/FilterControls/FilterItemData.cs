using System.Collections.Generic;
using System.Linq;

namespace RawDataManager.FilterForm.FilterControls
{
    /// <summary>
    /// What a filter row or group holds, kept to rebuild it: for a row the field, operation, value
    /// and menu item; for a group its menu item and the data of its rows and subgroups. Two of them
    /// are equal when all of this is.
    /// </summary>
    public class FilterItemData
    {
        public FilterItemData()
        {
            Items = new List<FilterItemData>();
        }

        public int FieldIndex { get; set; }
        public int OperaionIndex { get; set; }
        public string Value { get; set; }
        public int MenuIndex { get; set; }
        public bool IsGroup { get; set; }
        public List<FilterItemData> Items { get; set; }

        public override bool Equals(object obj)
        {
            FilterItemData other = obj as FilterItemData;
            return other != null && FieldIndex == other.FieldIndex && OperaionIndex == other.OperaionIndex
                && Value == other.Value && MenuIndex == other.MenuIndex && IsGroup == other.IsGroup
                && Items.SequenceEqual(other.Items);
        }

        public override int GetHashCode()
        {
            return FieldIndex ^ (OperaionIndex << 8) ^ (MenuIndex << 16) ^ Items.Count;
        }
    }
}
