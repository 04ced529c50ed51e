namespace RawDataManager.FilterForm.FilterControls
{
    /// <summary>
    /// A column a filter row can test: Value is the column name the filter uses, the display text
    /// is what the field list shows, and Type picks the row's expression editor.
    /// </summary>
    public class FilterItemField
    {
        private readonly string _display;

        public FilterItemField(string name, string display, FilterItem.FieldTypes type)
        {
            Value = name;
            _display = display;
            Type = type;
        }

        public object Value { get; private set; }

        public FilterItem.FieldTypes Type { get; private set; }

        public override string ToString()
        {
            return _display;
        }
    }
}
