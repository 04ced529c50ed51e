/*
 * Settings are named entries grouped by namespace. An entry is itself a set of entries, so
 * settings nest, and each entry has a scope, a value and a default, all readable as typed values.
 */
namespace Bramelor.Application.Settings
{
    public enum SettingsScope
    {
        System = 0, 
        User = 1,
        Machine = 2,
        UserMachine = 3,
        Session = 4,
        Cookie = 5
    }

    public interface ISettingsEntries
    {
        ISettingsEntry this[string name] { get; }

        void InitSubsettings(string name);
        void InitSubsettings(string name, object defaultValue);
        /// <summary>
        /// The fullest overload, which gives the subsetting's scope as well as its default value.
        /// </summary>
        void InitSubsettings(string name, SettingsScope scope, object defaultValue);
    }

    public interface ISettingsEntry : ISettingsEntries
    {
        string Name { get; }
        SettingsScope Scope { get; }
        object Value { get; set; }
        object DefaultValue { get; }

        T GetValue<T>();
        T GetDefaultValue<T>();
    }

    public interface ISettingsNamespaces
    {
        ISettingsEntries this[string name] { get; }
    }
}
