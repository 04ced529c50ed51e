using BLToolkit.Data;
using BLToolkit.DataAccess;
using Bramelor.Data;

namespace Bramelor.Application.Settings
{
    /// <summary>
    /// Data access for per-user settings rows in selnetec_settings, keyed by user, namespace
    /// (vst_assembly_id) and name.
    /// </summary>
    public abstract class SelnetecSettingsUtils : DataAccessor<SelnetecSetting>
    {
        [SqlQueryExtension("select * from {schema}.selnetec_settings where vst_user = :p_user and vst_assembly_id = :p_namespace and vst_name = :p_name")]
        public abstract SelnetecSetting LoadUserSettinsByKey(string p_user, string p_namespace, string p_name);
        /// <summary>
        /// The stored procedure writes a single user setting value.
        /// </summary>
        [SprocNameExtension("selnetec_client_utils.set_settings")]
        public abstract void SetSetting([ParamName("set_user")] string p_user, [ParamName("assembly")] string p_namespace, [ParamName("name")] string p_name, [ParamName("value")] string p_value);
    }
}
