/*
 * Controls that show an error string and report their error and editing state. The tab variant
 * also sets errors and modified flags per tab index. The enum lists tab control styles.
 */
namespace Bramelor.UI
{
    public interface ISetError
    {
        void SetErrorString(string errorString);
        bool ErrorField { get; }
        bool EditingControl { get; }
    }

    public interface ITabControlSetError : ISetError
    {
        void SetErrorStringToTab(int index, string errorString);
        bool GetErrorFieldFromTab(int index);
        void SetModified(bool value);
        void SetModified(int index, bool value);
        bool IsModified();
        bool IsModified(int index);
    }

    public enum enTabContolStyle
    {
        Standard = 0,
        StyledMainContainer = 1,
        StyledContainer = 2,
        TabbedForm = 3
    }
}
