/*
 * Helpers for filter forms. Extension methods read, fill and select values of a ComboEdit whose
 * Behavior is a DropDownListBehavior. A recursive builder turns a FilterItemData tree into nested
 * FilterItemGroup and FilterItem controls, and a lookup finds the DataTable behind a grid's data
 * source. FillComboEdit installs the DropDownListBehavior that the index-based getter and setter
 * cast Behavior to, so it has to run on a combo before those are used.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Bramelor.UI.Editors;
using System.Windows.Forms;
using System.Data;

namespace RawDataManager.FilterForm.FilterControls
{
    public static class SharedComboEditFunctions
    {
        public static string GetComboEditValue(this ComboEdit comboEdit)
        {
            if (comboEdit.Value == null)
                return "";
            else
                return comboEdit.Value.ToString();
        }

        /// <summary>
        /// A null value and empty text both come out as a single space: a null Value gives "",
        /// which becomes " ".
        /// </summary>
        public static string GetComboEditValueSpaceIfEmpty(this ComboEdit comboEdit)
        {
            string cEditValue = GetComboEditValue(comboEdit);
       
            if (cEditValue == String.Empty)
                cEditValue = " ";
            
            return cEditValue;
        }


        /// <summary>
        /// Recurses depth-first. A group node becomes a FilterItemGroup holding its converted
        /// children, and a leaf becomes a FilterItem typed by fields[FieldIndex].Type, which throws
        /// if FieldIndex is outside fields. An empty group yields an empty FilterItemGroup.
        /// </summary>
        public static Control CreateControls(FilterItemData itemData, List<FilterItemField> fields)
        {
            Control control = null;

            if (itemData.IsGroup)
            {
                FilterItemGroup group = new FilterItemGroup(fields);

                foreach (FilterItemData id in itemData.Items)
                {
                    Control tempControl = CreateControls(id, fields);
                    // Only an exact FilterItemGroup counts as a subgroup; any other control is
                    // cast to FilterItem.
                    if (tempControl.GetType() == typeof(FilterItemGroup))
                        group.AddSubgroup((FilterItemGroup)tempControl);
                    else
                        group.AddFilterItem((FilterItem)tempControl);
                }
                control = group;
            }
            else
            {
                control = new FilterItem(fields[itemData.FieldIndex].Type, fields)
                {
                    ItemData = itemData
                };
            }

            return control;
        }

        /// <summary>
        /// The position is taken in the order SourceDictionary enumerates its values and matched
        /// with Equals, so a value not in the list gives -1. The cast throws if Behavior is not a
        /// DropDownListBehavior.
        /// </summary>
        public static int GetSelectedComboEditIndexValue(this ComboEdit comboEdit)
        {
           List<object> values = new List<object>();

           foreach(object value in ((DropDownListBehavior)comboEdit.Behavior).SourceDictionary.Values)
                 values.Add(value);

            return values.IndexOf(comboEdit.Value);
        }

        /// <summary>
        /// Inverse of GetSelectedComboEditIndexValue over the same enumeration order. An index
        /// below 0 or past the last value throws ArgumentOutOfRangeException, so a -1 from the
        /// getter cannot be passed straight back.
        /// </summary>
        public static void SelectedComboEditValue(this ComboEdit comboEdit, int indexValue)
        {
            List<object> values = new List<object>();

            foreach (object value in ((DropDownListBehavior)comboEdit.Behavior).SourceDictionary.Values)
                values.Add(value);

            comboEdit.Value = values[indexValue]; 
        }

        /// <summary>
        /// Unlike its neighbours, this is not an extension method.
        /// </summary>
        public static void MakeComboEditReadOnly(ComboEdit comboEdit)
        {
            comboEdit.GetTextBox().ReadOnly = true;
        }

        /// <summary>
        /// Each call installs a fresh DropDownListBehavior, replacing any earlier list. Keys are
        /// each value's ToString(), so a null element throws NullReferenceException. Notifications
        /// are suspended around the bulk adds and resumed before the behavior is attached. The
        /// first value is selected; an empty array leaves Value unchanged.
        /// </summary>
        public static void FillComboEdit(this ComboEdit comboEdit, object[] values)
        {
            DropDownListBehavior dropDownListBehavior = new DropDownListBehavior();
            dropDownListBehavior.SourceDictionary.SuspendNotification();
            foreach (object obj in values)
            {
                dropDownListBehavior.SourceDictionary.Add(obj.ToString(), obj);
            }
            dropDownListBehavior.SourceDictionary.ResumeNotification();
            comboEdit.Behavior = dropDownListBehavior;

            if (values.Length > 0)
                comboEdit.Value = values[0];
        }

        private static bool ColumnEqual(object A, object B)
        {
            // Compares two values to see if they are equal. Also compares DBNULL.Value.

            if (A == DBNull.Value && B == DBNull.Value) //  both are DBNull.Value
                return true;
            if (A == DBNull.Value || B == DBNull.Value) //  only one is DBNull.Value
                return false;


            // A string and a char are compared as text ignoring case, so 'a' and "A" are equal.
            // Other pairs use A.Equals(B), so a boxed 1 and 1L differ. A null A that reaches the
            // type test throws.
            if ((A.GetType().Equals(typeof(string)) || A.GetType().Equals(typeof(char))) && (B.GetType().Equals(typeof(string)) 
                || B.GetType().Equals(typeof(char))))
            {
                return string.Equals(A.ToString(), B.ToString(), StringComparison.InvariantCultureIgnoreCase);
            }
            else
                return (A.Equals(B));  // value type standard comparison
        }

        public static List<string> CountDistinct(DataTable SourceTable, string FieldName)
        {
            List<string> list = new List<string>();
            MessageBox.Show("Function CountDisticnt working incorrect");
            return list;
        }

        public static DataTable GetSourceTable(DataGridView gridView)
        {
            // GetObjectValue passes reference types through unchanged and value types as a boxed
            // copy.
            return GetSourceTable(RuntimeHelpers.GetObjectValue(gridView.DataSource), gridView.DataMember);
        }

        public static DataTable GetSourceTable(object dataSource, string dataMember)
        {
            // Casts are tried in the order DataView, DataTable, DataSet, BindingSource, with each
            // failure caught and the next cast tried; the first cast that succeeds wins. If none
            // succeeds, the empty DataTable created here is returned.
            DataTable table = new DataTable();
            try
            {   // 1. Bind to filter view
                table = ((DataView)dataSource).Table;
            }
            catch (Exception exception2)
            {
                try
                {   // 2. Bind to just table
                    // A null dataSource fails the DataView step but passes this cast, so null is
                    // returned.
                    table = (DataTable)dataSource;
                }
                catch (Exception exception3)
                {
                    try
                    {   // 3. Bind to dataset
                        table = ((DataSet)dataSource).Tables[dataMember];
                    }
                    catch (Exception exception4)
                    {
                        try
                        {   // 4. Bind to BindingSource
                            BindingSource binder = (BindingSource)dataSource;
                            try
                            {
                                // Inside a BindingSource, its own DataSource is tried as a DataSet
                                // with the binding source's DataMember, then as a DataTable, then
                                // as a DataView.
                                table = ((DataSet)binder.DataSource).Tables[binder.DataMember];
                            }
                            catch (Exception exception5)
                            {
                                try
                                {
                                    table = (DataTable)binder.DataSource;
                                }
                                catch (Exception exception7)
                                {
                                    try
                                    {
                                        table = ((DataView)binder.DataSource).Table;
                                    }
                                    catch (Exception exception8)
                                    {
                                    }
                                }
                            }
                        }
                        catch (Exception exception6)
                        {
                        }
                    }
                }
            }
            return table;
        }

    }
}
