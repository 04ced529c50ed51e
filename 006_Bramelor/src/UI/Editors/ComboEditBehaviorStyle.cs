/*
 * Editing behaviors for the combo editor, numbered from TextLine (0) to Custom (13). The rest are
 * aliases equal to one of those values, so Enum.ToString may print any name that shares a value.
 */
using System.Drawing.Design;

namespace Bramelor.UI.Editors
{
    public enum ComboEditBehaviorStyle
    {
        TextLine,
        TextBox,
        Numeric,
        Calculator,
        DropDownList,
        DateTimePicker,
        WeekDaysPicker,
        HoursPicker,
        IpAddressPicker,
        FolderSelect,
        FileSelect,
        SearchSelect,
        MultiSelectList,
        Custom,

        // The other names the callers use for the same styles.
        Default = Custom,
        String = TextLine,
        FreeText = TextLine,
        ComboBox = DropDownList,
        DropDown = DropDownList,
        List = DropDownList,
        RepositoryDateTimeUpDownCaptionEditor = DateTimePicker,
        DateTime = DateTimePicker,
        DropDownSearch = SearchSelect,
        None = Custom,
        Date = DateTimePicker,
        DateTimeEdit = DateTimePicker,
        DateTimeTextBoxEdit = DateTimePicker,
        DecimalTextBoxEdit = Numeric,
        ClickableDropDown = DateTimePicker,
        DarkStyle = Numeric,
        Lookup = DropDownList,
        FlatListMultyLine = TextBox,
        // The designer writes the culture choosers' style as these three combined.
        ShowImageForEditor = SearchSelect,
        AllowClear = SearchSelect,
        ShowImageForDropDown = SearchSelect
    }
}
