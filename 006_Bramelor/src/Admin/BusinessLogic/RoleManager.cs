/*
 * Static entry point for role data: each method passes its arguments to one shared RoleAccessor,
 * built once when the class is first used, and returns the accessor's result unchanged. Roles can
 * be read, granted and revoked either by user name or by a numeric command id.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using Bramelor.Admin;
using Bramelor.Admin.BusinessLogic;
using Bramelor.Admin.BusinessLogic.DataAccess;

#endregion

namespace Bramelor.Admin.BusinessLogic
{
	public static class RoleManager
    {

        /// <summary>
        /// Created by the data-access toolkit from the RoleAccessor type and shared by every call
        /// in this class.
        /// </summary>
        private static RoleAccessor _accessor = BLToolkit.DataAccess.DataAccessor.CreateInstance<RoleAccessor>();
		private static RoleAccessor Accessor
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return _accessor; }
		}

        public static List<Role> GetAllRoles()
        {
            return Accessor.GetAllRoles();
        }

        public static List<Role> GetRolesForSelectedUser(string userId)
        {
            return Accessor.GetRolesForSelectedUser(userId);
        }

        public static List<Role> GetRolesForSelectedCommand(int commandId)
        {
            return Accessor.GetRolesForSelectedCommand(commandId);
        }

        public static void GrantRole(string userName, string role)
        {
            Accessor.GrantRole(userName, role);
        }

        public static void GrantRole(int commandId, string role)
        {
            List<Role> roles = Accessor.GetRolesForSelectedCommand(commandId);
            // A grant to a command is skipped when the command already has a role whose name
            // matches exactly (the == comparison is case-sensitive), so repeated calls add no
            // duplicate.
            if (roles.Where(r => (r.RoleName == role)).Count() == 0)
                Accessor.GrantRole(commandId, role);
        }

        public static void RevokeRole(string userName, string role)
        {
            Accessor.RevokeRole(userName, role);
        }

        public static void RevokeRole(int commandId, string role)
        {
            Accessor.RevokeRole(commandId, role);
        }
    }

}
