/*
 * A combo value identified by a string key, and a value-list source with quick search and
 * value-to-text conversion.
 */
namespace Bramelor.UI.Editors
{
    public interface IComboEditValue
    {
        string Key
        {
            get;
            set;
        }
    }

    internal interface IBehaviorValueListExtension
    {
        CDictionary<string, object> SourceDictionary
        {
            get;
        }
        bool UseQuickSearch
        {
            get;
        }
        string ItemValueToString(object value);
    }
}
