using System.Collections.Generic;
using Bramelor.Application;

namespace Bramelor.UI.Grid.Settings
{
    /// <summary>
    /// A dictionary kept in the settings of a control; Save writes it back.
    /// </summary>
    internal interface ISettingsCollection<TKey, TValue> : IDictionary<TKey, TValue>, ITypedServiceProvider
    {
        void Load();
        void Save();
    }
}
