using System.Collections.Generic;
using System.Diagnostics;
using BLToolkit.DataAccess;
using BLToolkit.Data;
using Bramelor.Data;
using Bramelor.Admin.BusinessLogic.DataAccess;

namespace Bramelor.Admin.BusinessLogic
{
    public static class UserManager
    {
        /// <summary>
        /// One accessor, created by the data access library, shared by all calls.
        /// </summary>
        private static UserAccessor _accessor = DataAccessor.CreateInstance<UserAccessor>();

        public static UserAccessor Accessor
        {
            [DebuggerStepThrough]
            get { return UserManager._accessor; }
        }

        public static void AddUser(User user)
        {
            // Tablespace arguments are passed as null.
            Accessor.AddUser(user.UserName, user.Password, null, null);
        }

        public static void RemoveUser(string userId)
        {
            Accessor.RemoveUser(userId);
        }

        /// <summary>
        /// Does nothing; callers change state through the specific methods.
        /// </summary>
        public static void UpdateUser(User user)
        {
        }  
      
        // copy roles for ne newly created user
        public static void CopyUserRole(string userNameFrom, string userNameTo)
        {
            List<Role> roles = RoleManager.GetRolesForSelectedUser(userNameFrom);
            foreach (Role role in roles)
                RoleManager.GrantRole(userNameTo, role.RoleName);
        }

        #region User Management

        /// <summary>
        /// Set's the password for the user to the given value
        /// </summary>
        /// <param name="userName">The user name</param>
        /// <param name="password">The password</param>
        public static void ChangePassword(string userName, string password)
        {
            Accessor.ChangePassword(userName, password);
        }

        /// <summary>
        /// Checks to see if the user exsits in the database
        /// </summary>
        /// <param name="userName">The user name</param>
        /// <returns>True if user exisits</returns>
        public static int DoesUserExist(string userName)
        {
            return Accessor.DoesUserExist(userName);
        }

        /// <summary>
        /// Gets all the users in the database
        /// </summary>
        /// <returns>List of Users</returns>
        public static List<User> GetAllUsers()
        {
            // Passes flag 2 to the user list procedure.
            return Accessor.GetAllUserInfo(2);
        }

        /// <summary>
        /// Locks the given user so he cannot log in
        /// </summary>
        /// <param name="userName">The name of the user to lock</param>
        public static void LockUser(string userName)
        {
            Accessor.LockUser(userName);
        }

        /// <summary>
        /// UnLocks the given user so he can login again
        /// </summary>
        /// <param name="userName">The name of the user to lock</param>
        public static void UnlockUser(string userName)
        {
            Accessor.UnlockUser(userName);
        }

        #endregion

        #region Role Management

        /// <summary>
        /// Gets a list of all the users for a given role
        /// </summary>
        /// <param name="roleId">The ID of the role to get the users for</param>
        /// <returns>A list of users for a given role</returns>
        public static List<User> GetUsersForSelectedRole(string roleId)
        {
            return Accessor.GetUsersForSelectedRole(roleId);
        }

        #endregion
    }
}
