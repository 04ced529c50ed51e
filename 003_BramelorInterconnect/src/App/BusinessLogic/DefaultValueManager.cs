/*
 * Stores and removes named default values through a DefaultValueAccessor built for a given
 * DbManager, keyed by gateway, direction and parameter name. A global value passes null for dial
 * code and country, while an exception value carries both, so the same accessor calls serve both
 * scopes. Both setting methods invoke PropertyChanged before the accessor write, and the removal
 * methods do not. The ExceptionItem overloads turn an item's code, country and value into the
 * strings the accessor takes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using BLToolkit.Data;
using BLToolkit.DataAccess;
using Bramelor.Interconnect.App.ObjectModel;
using Bramelor.Interconnect.Rates;
using Bramelor.Interconnect.App.BusinessLogic.DataAccess;

namespace Bramelor.Interconnect.App.BusinessLogic
{
    public class DefaultValueManager
    {
        /// <summary>
        /// A public delegate field rather than an event, so any caller may assign or invoke it
        /// directly; it is called with the parameter name as sender and null arguments.
        /// </summary>
        public EventHandler PropertyChanged;
        DefaultValueAccessor _accessor;

        /// <summary>
        /// Default accessor
        /// </summary>
        public DefaultValueManager(DbManager db)
        {
            // BLToolkit builds the accessor instance bound to this DbManager; every read, write
            // and removal in this class goes through it.
            _accessor = DataAccessor.CreateInstance<DefaultValueAccessor>(db);
        }

        /// <summary>
        /// Get default by name for global context
        /// </summary>
        /// <param name="parametrName"></param>
        public string GetDefaultValue(decimal? gateway, decimal? direction, string parametrName)
        {
            return Accessor.GetDefaultValue(gateway, direction, parametrName, null, null);
        }

        /// <summary>
        /// Set default by name for global context
        /// </summary>
        /// <param name="gateway"></param>
        /// <param name="direction"></param>
        /// <param name="parametrName"></param>
        public void SetDefaultValue(decimal? gateway, decimal? direction, string parametrName, string value)
        {
            // Handlers run before the accessor stores the value, so at that moment the accessor
            // still returns the old value.
            if (PropertyChanged != null)
                PropertyChanged(parametrName, null);

            Accessor.SetDefaultValue(gateway, direction, parametrName, null, null, value);
        }

        /// <summary>
        /// Set default by name for exceptions context
        /// </summary>
        /// <param name="gateway"></param>
        /// <param name="direction"></param>
        /// <param name="parametrName"></param>
        public void AddException(decimal? gateway, decimal? direction, string parametrName, string dialCode, string country, string value)
        {
            if (PropertyChanged != null)
                PropertyChanged(parametrName, null);

            Accessor.SetDefaultValue(gateway, direction, parametrName, dialCode, country, value);
        }

        /// <summary>
        /// Remove value
        /// </summary>
        public void RemoveValue(decimal? gateway, decimal? direction, string parametrName, string dialCode, string country)
        {
            Accessor.RemoveDefaultValue(gateway, direction, parametrName, dialCode, country);
        }

        /// <summary>
        /// Remove global value
        /// </summary>
        public void RemoveValue(decimal? gateway, decimal? direction, string parametrName)
        {
            Accessor.RemoveDefaultValue(gateway, direction, parametrName, null, null);
        }

        /// <summary>
        /// Get exception list by attributes
        /// </summary>
        /// <param name="parametrName"></param>
        /// <returns></returns>
        public List<DefaultValue> GetExceptionList(decimal? gateway, decimal? direction, string parametrName)
        {
            return Accessor.GetExceptionList(gateway, direction, parametrName);
        }

        public void AddException(decimal? gateway, decimal? direction, string parametrName, ExceptionItem ei)
        {
            // A null ei.Value leaves the key null.
            string key = ei.Value != null ? ei.Value.ToString() : null;

            // A DateTime is keyed by its short date in the recommended culture's pattern instead
            // of its default ToString form.
            if (ei.Value != null && ei.Value is DateTime)
                key = ((DateTime)ei.Value).ToString(WeekDaysTimeTable.RecommendCulture.DateTimeFormat.ShortDatePattern);
            try
            {
                // A combo editor value replaces the earlier key with its own Key; any other value
                // type makes the cast throw, and the empty catch keeps the key from the steps
                // above. A null value also lands in the catch, because reading Key on it throws,
                // so its key stays null.
                key = ((Bramelor.UI.Editors.IComboEditValue)ei.Value).Key;
            }
            catch { }


            AddException(gateway, direction, parametrName, 
                ei.Code.ToString(), ((Country)ei.Country).Id.ToString(), key);
        }

        public void RemoveException(decimal? gateway, decimal? direction, string parametrName, ExceptionItem ei)
        {
            RemoveValue(gateway, direction, parametrName, ei.Code.ToString(), ((Country)ei.Country).Id.ToString());
        }

        public DefaultValueAccessor Accessor
        {
            get
            {
                return _accessor;
            }
        }
    }
}
