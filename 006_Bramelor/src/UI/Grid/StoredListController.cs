/*
 * List controller for stored objects. The constructor indexes, by name, each public property
 * without index parameters that carries a BLToolkit MapField attribute, and SetValue writes only
 * through that index. CreateDataItem needs DataSource to be a StoredList of the same type pair.
 * Create, delete and set each finish with EndEdit on the affected object.
 */
using System;
using System.Reflection;
using Bramelor.Data;

namespace Bramelor.UI.Grid
{
    public sealed class StoredListController<TStoredObject, TStoredObjectAccessor> : ListController<TStoredObject>, IBaseControllerExtension
    where TStoredObject : StoredObject<TStoredObject, TStoredObjectAccessor>
        where TStoredObjectAccessor : StoredObjectAccessor<TStoredObject, TStoredObjectAccessor>
        {
        public StoredListController()
        {
            foreach (PropertyInfo prop in typeof (TStoredObject).GetProperties())
            {
                // Indexers are excluded because they have index parameters.
                if (prop.GetIndexParameters().Length == 0
                    && Attribute.GetCustomAttribute(prop, typeof (BLToolkit.Mapping.
                                                                      MapFieldAttribute)) !=
                    null)
                    Properties.Add(prop.Name, prop);
            }
        }

        public void CreateDataItem()
        {
            // The static Create(DataContext) is found by reflection and invoked with a null
            // target; the data source's context is passed in.
            MethodInfo mi = typeof (StoredObjectAccessor
                                    <TStoredObject, TStoredObjectAccessor>).
                GetMethod("Create", new Type[] {typeof (DataContext)});
            TStoredObject item =
                (TStoredObject)
                mi.Invoke(null, new object[] {((StoredList
                                                   <TStoredObject,
                                                   TStoredObjectAccessor>)
                                               DataSource).Context});
            // The created item is not returned to the caller.
            item.BeginEdit();
            item.EndEdit();
        }

        public void DeleteDataItem(RowContext row)
        {
            TStoredObject obj = (TStoredObject) row.RowValue;
            obj.Delete();
            obj.EndEdit();
        }

        public override void SetValue(RowContext row, string dataProperty, object value)
        {
            // Only property names collected by the constructor are accepted here.
            PropertyInfo p = Properties[dataProperty];
            // The value is assigned without conversion, so it must already match the property
            // type.
            p.SetValue(row.RowValue, value, null);
            ((StoredObject) row.RowValue).EndEdit();
        }
    }
}
