using System.Collections.Generic;
using BLToolkit.DataAccess;
using Bramelor.Data;

namespace Bramelor.Admin.BusinessLogic.DataAccess
{
    /// <summary>
    /// The menu commands' procedures, beside the command-role ones in the same package; each takes
    /// the command's fields under their column names. BLToolkit generates the bodies.
    /// </summary>
    public abstract class UICommandAccessor : DataAccessor<UICommand>
    {
        [SprocNameExtension("selnetec_admin_f3.insert_cmd")]
        public abstract void InsertCommand(
            [ParamName("parent_id")]    int? parentId,
            [ParamName("caption")]      string caption,
            [ParamName("class")]        string className,
            [ParamName("params")]       string parameters,
            [ParamName("tree_order")]   int treeOrder,
            [ParamName("scope")]        int scope,
            [ParamName("type")]         int type
        );

        [SprocNameExtension("selnetec_admin_f3.update_cmd")]
        public abstract void UpdateCommand(
            [ParamName("cmd_id")]       int id,
            [ParamName("parent_id")]    int? parentId,
            [ParamName("caption")]      string caption,
            [ParamName("class")]        string className,
            [ParamName("params")]       string parameters,
            [ParamName("tree_order")]   int treeOrder,
            [ParamName("scope")]        int scope,
            [ParamName("type")]         int type
        );

        [SprocNameExtension("selnetec_admin_f3.drop_cmd")]
        public abstract void RemoveCommand([ParamName("cmd_id")] int id);

        [SprocNameExtension("selnetec_admin_f3.get_cmd")]
        public abstract UICommand GetCommand([ParamName("cmd_id")] int id);

        /// <summary>
        /// The commands under parentId (null: the top ones), ordered by TREE_ORDER.
        /// </summary>
        [SprocNameExtension("selnetec_admin_f3.get_root_cmds")]
        public abstract List<UICommand> GetRootCommands([ParamName("parent_id")] int? parentId);

        /// <summary>
        /// The ids of the commands given to the role.
        /// </summary>
        [SprocNameExtension("selnetec_admin_f3.get_role_cmds")]
        public abstract List<int> GetRoleCommand([ParamName("role_id")] string role);
    }
}
