/*
 * Declares the user administration calls as abstract methods on a BLToolkit data accessor.
 * BLToolkit generates their bodies: each calls the stored procedure named in its
 * SprocNameExtension attribute and passes its arguments under the names given by ParamName. The
 * list methods map the result rows to User objects. Because the class is abstract, instances come
 * from DataAccessor.CreateInstance.
 */
using System.Collections.Generic;
using BLToolkit.DataAccess;
using Bramelor.Data;
using BLToolkit.Reflection;
using BLToolkit.Mapping;
using BLToolkit.Data;

namespace Bramelor.Admin.BusinessLogic.DataAccess
{
    public abstract class UserAccessor : DataAccessor<User>
    {
      #region Procedures

        [SprocNameExtension("selnetec_admin2.create_user")]
        public abstract void AddUser(
            [ParamName("username_in")]              string userName,
            [ParamName("pwd_in")]                   string password,
            [ParamName("tbs_d_in")]                 string tbsD,
            [ParamName("tbs_t_in")]                 string tbsT
        ); 

        [SprocNameExtension("selnetec_admin2.drop_user")]
        public abstract void RemoveUser(
            [ParamName("username_in")]              string userName
        );

        [SprocNameExtension("selnetec_admin2.get_users_list")]
        public abstract List<User>     GetAllUserInfo();

        /// <summary>
        /// Calls the same procedure as the parameterless overload but also passes flag_in.
        /// UserManager.GetAllUsers passes 2, and the procedure decides what the flag selects.
        /// </summary>
        [SprocNameExtension("selnetec_admin2.get_users_list")]
        public abstract List<User> GetAllUserInfo([ParamName("flag_in")] int flag);

        [SprocNameExtension("selnetec_admin2.get_users_for_role")]
        public abstract List<User>     GetUsersForSelectedRole([ParamName("role_in")] string roleId);

        /// <summary>
        /// Returns the procedure's integer result as it is, without turning it into a bool.
        /// </summary>
        [SprocNameExtension("selnetec_admin2.does_user_exist")]
        public abstract int DoesUserExist([ParamName("username_in")] string userName);

        [SprocNameExtension("selnetec_admin2.alter_user")]
        public abstract void ChangePassword([ParamName("username_in")] string userName, 
                                            [ParamName("pwd_in")] string password);
         
        [SprocNameExtension("selnetec_admin2.lock_user")]
        public abstract void LockUser([ParamName("username_in")] string userName);

        [SprocNameExtension("selnetec_admin2.unlock_user")]
        public abstract void UnlockUser([ParamName("username_in")] string userName);
        #endregion
    }
}
