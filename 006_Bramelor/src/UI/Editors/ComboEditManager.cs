/*
 * Static helpers that build a DropDownListBehavior from an object array and attach it to a
 * ComboEdit or a grid column, then find items in that behavior's SourceDictionary. Each item is
 * stored under its ToString() text. Items are found by their IComboEditValue.Key or by their
 * displayed text. The select and get helpers cast the existing Behavior to DropDownListBehavior,
 * so one of the Fill methods must have run on that control first. The key lookups also require
 * every stored item to implement IComboEditValue.
 */
using System.Linq;
using Bramelor.UI.Grid;

namespace Bramelor.UI.Editors
{
    public sealed class ComboEditManager
    {
        /// <summary>
        /// Items are added between SuspendNotification and ResumeNotification, and the behavior is
        /// attached only once it is filled. The first element becomes the selected value. With an
        /// empty array the combo gets an empty list and its Value is left as it was.
        /// </summary>
        public static void FillComboEditByKey(ComboEdit comboEdit, object[] values)
        {
            DropDownListBehavior behavior = new DropDownListBehavior();
            behavior.SourceDictionary.SuspendNotification();
            foreach (var val in values)
                behavior.SourceDictionary.Add(val.ToString(), val);
            behavior.SourceDictionary.ResumeNotification();
            comboEdit.Behavior = behavior;
            if (values.Length > 0) comboEdit.Value = values[0];
        }

        /// <summary>
        /// Scans the items in order and compares each Key with keyValue by ordinal string equality,
        /// so the first match wins. When no item matches, the selection is cleared to null.
        /// </summary>
        public static void SelectValue(ComboEdit comboEdit, string keyValue)
        {
            DropDownListBehavior behavior = (DropDownListBehavior) comboEdit.Behavior;
            foreach (var val in behavior.SourceDictionary.Values)
                if (((IComboEditValue) val).Key == keyValue)
                {
                    comboEdit.Value = val;
                    return;
                }
            comboEdit.Value = null;
        }

        /// <summary>
        /// Matches on the displayed ToString() text rather than the key. Unlike SelectValue, when
        /// nothing matches, the current Value is left unchanged instead of being cleared.
        /// </summary>
        public static void SelectValueByShowingValue(ComboEdit comboEdit, string name)
        {
            DropDownListBehavior behavior = (DropDownListBehavior)comboEdit.Behavior;
            foreach (var val in behavior.SourceDictionary.Values)
                if (val.ToString() == name)
                {
                    comboEdit.Value = val;
                    return;
                }
        }

        /// <summary>
        /// Runs the same key scan as SelectValue against a grid column's behavior. It returns the
        /// matching item, or null when none matches, instead of assigning it.
        /// </summary>
        public static object GetValue(BramelorGrigComboEditColumn gridColumn, string keyValue)
        {
            DropDownListBehavior behavior = (DropDownListBehavior) gridColumn.Behavior;
            foreach (var val in behavior.SourceDictionary.Values)
                if (((IComboEditValue) val).Key == keyValue)
                {
                    return val;
                }
            return null;
        }

        /// <summary>
        /// Builds the list the same way as FillComboEditByKey but sets no initial value.
        /// </summary>
        public static void FillColumnByKey(BramelorGrigComboEditColumn gridColumn, object[] values)
        {
            DropDownListBehavior behavior = new DropDownListBehavior();
            behavior.SourceDictionary.SuspendNotification();
            foreach (var val in values)
                behavior.SourceDictionary.Add(val.ToString(), val);
            behavior.SourceDictionary.ResumeNotification();
            gridColumn.Behavior = behavior;
        }

        public static object GetFirstColumnValue(BramelorGrigComboEditColumn gridColumn)
        {
            DropDownListBehavior behavior = (DropDownListBehavior)gridColumn.Behavior;
            // Takes the first entry in the dictionary's enumeration order, or returns null for an
            // empty list.
            if (behavior.SourceDictionary.Count > 0) return behavior.SourceDictionary.ElementAt(0).Value;
            return null;
        }
    }
}
