/*
 * A dictionary that saves itself into settings as two parallel arrays, one for keys and one for
 * values, stored as subsettings under the entry with the given name. The constructor creates both
 * subsettings and loads at once. Load replaces the contents from the stored arrays and Save writes
 * them back, both under a private lock. GetService returns the collection itself or the settings
 * entries object it currently holds.
 */
using System;
using System.Collections.Generic;
using Bramelor.Application;
using Bramelor.Application.Settings;

namespace Bramelor.UI.Grid.Settings
{
    internal sealed class BramelorGridSettingsCollection<TKey, TValue> :
        Dictionary<TKey, TValue>, ISettingsCollection<TKey, TValue>
    {
        const string keysSettingsName = "Keys";
        const string valuesSettingsName = "Values";

        readonly ISettingsEntries settingsEntry;
        readonly object sync = new object();
        readonly string name = string.Empty;

        public BramelorGridSettingsCollection(ISettingsEntries controlSettings, string name, SettingsScope scope)
        {
            settingsEntry = controlSettings;
            
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("SettingsCollection's name can't be null or emty.");
             this.name = name;

            // Both subsettings are created with user-machine scope before Load reads them.
            settingsEntry[name].InitSubsettings(keysSettingsName, SettingsScope.UserMachine, null);
            settingsEntry[name].InitSubsettings(valuesSettingsName, SettingsScope.UserMachine, null);

            Load();
        }

        /// <summary>
        /// The chained constructor runs first and loads from controlSettings. Only afterwards is
        /// settingsEntry replaced, so later Load, Save and GetService calls use entry. A null entry
        /// throws only after that first load.
        /// </summary>
        public BramelorGridSettingsCollection(ISettingsEntries settingsContainer, string name, SettingsScope scope, ISettingsEntry entry):
            this(settingsContainer, name, scope)
        {
            if (entry == null)
                throw new ArgumentException("SettingsEntry can't be null");
            settingsEntry = entry;            
        }

        public void Load()
        {
            lock (sync)
            {
                TKey[] keys = settingsEntry[name][keysSettingsName].GetValue<TKey[]>();
                if (keys == null)
                {
                    keys = new TKey[0];
                }

                TValue[] values = settingsEntry[name][valuesSettingsName].GetValue<TValue[]>();
                if (values == null)
                {
                    values = new TValue[0];
                }

                // A key with no stored value at the same index throws IndexOutOfRangeException,
                // and a duplicate key throws ArgumentException. Loading replaces the current
                // contents with the stored pairs.
                base.Clear();
                for (int i = 0; i < keys.Length; i++)
                    base.Add(keys[i], values[i]);
            }
        }

        /// <summary>
        /// A Dictionary's Keys and Values enumerate in the same order, so index i pairs up. For
        /// example, {"a":1, "b":2} saves the keys ["a","b"] and the values [1,2].
        /// </summary>
        public void Save()
        {
            lock (sync)
            {
                TKey[] keys = new TKey[Keys.Count];
                Keys.CopyTo(keys, 0);
                TValue[] values = new TValue[Values.Count];
                Values.CopyTo(values, 0);
                settingsEntry[name][keysSettingsName].Value = keys;
                settingsEntry[name][valuesSettingsName].Value = values;
            }
        }

        #region IServiceProvider Members

        public TService GetService<TService>() where TService : class
        {
            return GetService(typeof(TService)) as TService;
        }

        /// <summary>
        /// Asking for this exact collection type returns the collection, and asking for
        /// ISettingsEntries returns the held entries. Any other type gives null.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == GetType())
                return this;

            return serviceType == typeof(ISettingsEntries) ? settingsEntry : null;
        }

        #endregion
    }
}
