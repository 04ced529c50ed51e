using System.Drawing.Design;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// No explicit values are given, so reordering members changes their numbers.
    /// </summary>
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
        ComboBox = DropDownList,
        DropDown = DropDownList,
        List = DropDownList,
        RepositoryDateTimeUpDownCaptionEditor = DateTimePicker
    }
}
