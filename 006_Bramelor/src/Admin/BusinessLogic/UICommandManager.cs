/*
 * Static front over a data accessor for UI command records, created once through BLToolkit's
 * DataAccessor.CreateInstance and shared by every caller. Most methods forward to a single
 * accessor call and pass the command's fields one by one. SetCommandTreeOrder and SetParentId
 * read, change and write back: they load the whole record, change one field and save every field
 * again through UpdateCommand.
 */
using System;
using System.Collections.Generic;
using BLToolkit.DataAccess;
using Bramelor.Admin.BusinessLogic.DataAccess;

namespace Bramelor.Admin.BusinessLogic
{
    public static class UICommandManager
    {
        /// <summary>
        /// Created in the static initializer the first time the class is used. Every method reaches
        /// this one instance through the Accessor property.
        /// </summary>
        static UICommandAccessor _accessor = BLToolkit.DataAccess.DataAccessor.CreateInstance<UICommandAccessor>();        
        
        public static void AddCommand(UICommand command)
        {            
            // The command's ID is not passed. The insert gets only the field values.
            Accessor.InsertCommand(command.ParentId, command.Caption, command.ClassName, command.Params, command.TreeOrder, command.Scope, command.Type);
        }

        public static void RemoveCommand(int commandId)
        {
            Accessor.RemoveCommand(commandId);
        }

        public static void UpdateCommand(UICommand command)
        {                   
            // Every column is written, so a caller has to supply a fully loaded command, or the
            // fields it left empty overwrite the stored ones.
            Accessor.UpdateCommand(command.ID, command.ParentId, command.Caption, command.ClassName,command.Params, command.TreeOrder, command.Scope, command.Type);
        }

        public static UICommand GetCommand(int commandId)
        {
            return Accessor.GetCommand(commandId);
        }

        public static void SetCommandTreeOrder(int commandId, int treeOrder)
        {
            // The full record is loaded so that UpdateCommand writes back every other field with
            // its stored value and only TreeOrder changes.
            UICommand command = Accessor.GetCommand(commandId);
            command.TreeOrder = treeOrder;
            UpdateCommand(command);
        }

        public static void SetParentId(int commandId, int? parentId)
        {
            UICommand command = Accessor.GetCommand(commandId);
            // A null parentId is passed through to the update unchanged.
            command.ParentId = parentId;
            UpdateCommand(command);
        }

        public static List<UICommand>  GetRootCommands(int? parentId)
        {
            return Accessor.GetRootCommands(parentId);
        }

        public static List<int> GetCommandsForSelectedRole(string roleId)
        {
            return Accessor.GetRoleCommand(roleId);
        }


        public static UICommandAccessor Accessor
        {
            // The debugger steps over this getter instead of into it.
            [System.Diagnostics.DebuggerStepThrough]
            get { return _accessor; }
        }  
    }
}
