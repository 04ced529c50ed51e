/*
 * Reads and changes role grants for users and for commands through BLToolkit. The abstract methods
 * get generated bodies that call the stored procedure named in each attribute, with ParamName
 * renaming each argument. GetRolesForSelectedCommand instead runs a literal query on its own
 * connection.
 */
using System;
using System.Collections.Generic;
using BLToolkit.Mapping;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using Bramelor.Data;
using System.Data.Common;

namespace Bramelor.Admin.BusinessLogic.DataAccess
{
    public abstract class RoleAccessor : DataAccessor<Role>
    {
        [SprocNameExtension("selnetec_admin2.get_roles_list")]
        public abstract List<Role> GetAllRoles();

        [SprocNameExtension("selnetec_admin2.get_roles_for_user")]
        public abstract List<Role> GetRolesForSelectedUser([ParamName("username_in")]string userName);

        [SprocNameExtension("selnetec_admin2.grant_role")]
        public abstract void GrantRole([ParamName("username_in")] string userName, [ParamName("role_in")] string role);

        [SprocNameExtension("selnetec_admin2.revoke_role")]
        public abstract void RevokeRole([ParamName("username_in")] string userName, [ParamName("role_in")] string role);

        /// <summary>
        /// This overload of GrantRole is chosen by its argument types: an Int32 command id selects
        /// this procedure, and a string user name selects the one above.
        /// </summary>
        [SprocNameExtension("selnetec_admin_f3.insert_cmd2role")]
        public abstract void GrantRole([ParamName("cmd_id")] Int32 commandId, [ParamName("role_id")] string role);

        [SprocNameExtension("selnetec_admin_f3.drop_cmd2role")]
        public abstract void RevokeRole([ParamName("cmd_id")] Int32 commandId, [ParamName("role_id")] string role);

        public List<Role> GetRolesForSelectedCommand(int commandId)
        {
            using (DbManager db = new DbManager())
            {
                // The alias exposes the column as ROLE so that ExecuteList can map it into each
                // Role, and the :id placeholder is bound from commandId.
                return db.SetCommand("SELECT VC2RS_ROLE AS ROLE FROM SELNETEC_CMD2ROLES3 WHERE VC2RS_COMMAND_ID = :id",
                    db.Parameter(":id", commandId))
                .ExecuteList<Role>();
            }
        }
    }

}
