/*
 * A list of child objects loaded from a parent StoredObject, with a loading flag, change events, a
 * read-only switch and read-only clones.
 */
using System.Collections;
using System.ComponentModel;
using BLToolkit.Mapping;
using System.Collections.Generic;

namespace Bramelor.Data
{
    internal interface IStoredInnerList : IList
    {
        bool Loading { get; }
        
        void Load(StoredObject parentObject, Dictionary<string, object> loadParams);

        event ListChangedEventHandler ListChanged;

        bool ReadOnly
        {
            get;
            set;
        }

        IStoredInnerList GetReadOnlyClone();
    }
}
