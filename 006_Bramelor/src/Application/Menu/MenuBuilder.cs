/*
 * Builds a menu tree of group and command nodes from records that the constructor loads once
 * through a BLToolkit data accessor and then filters in memory. BuildTree starts at the level
 * whose parent code is an empty string and recurses. At each level it adds a node for every child
 * group that has commands of its own, descends into that group, and then adds the commands of the
 * current level. Commands are created by reflection from a type name and take the shared service
 * provider. Groups always get the default group icon, and commands without an image get the
 * default command icon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using Bramelor.UI;

namespace Bramelor.Application.Menu
{
    internal class MenuBuilder
    {
        #region class Fields

        /// <summary>
        /// Passed to every group and every command created, so they all share one set of services.
        /// </summary>
        private readonly ITypedServiceProvider _serviceProvider;
        /// <summary>
        /// Loaded once in the constructor; GetGroups and GetCommands filter these lists in memory
        /// on each call.
        /// </summary>
        private readonly List<MenuCommandGroup> _groups;
        private readonly List<MenuCommand> _commands;

        #endregion

        #region .ctor

        public MenuBuilder(ITypedServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;

            // Both lists are read here, so a data-access failure shows up when the builder is
            // constructed, not when the tree is built.
            MenuCommandAccessor accessor = DataAccessor.CreateInstance<MenuCommandAccessor>();
            _groups = accessor.GetCommandGroups();
            _commands = accessor.GetCommands();
        }
        #endregion

        #region public static Image DefaultGroupIcon {get;}

        public static Image DefaultGroupIcon
        {
            // Relies on the shared image collection holding at least two images: index 0 for
            // groups and index 1 for commands.
            get { return MainContainer.MainImageCollection[0]; }
        }
        #endregion

        #region public static Image DefaultCommandIcon {get;}

        public static Image DefaultCommandIcon
        {
            get { return MainContainer.MainImageCollection[1]; }
        }
        #endregion

        #region public void BuildTree(ICommandsNode parentNode)

        /// <summary>
        /// An empty string is both the parent code of top-level groups and the group code of
        /// top-level commands, so both attach directly to parentNode.
        /// </summary>
        public void BuildTree(ICommandsNode parentNode)
        {
            if (parentNode == null)
            {
                throw new ArgumentNullException("parentNode");
            }

            BuildTree(parentNode, string.Empty);
        }
        #endregion

        #region public IApplicationCommand CreateCommand(string typeName)

        public IApplicationCommand CreateCommand(string typeName)
        {
            // Type.GetType needs an assembly-qualified name unless the type is in the calling
            // assembly or mscorlib; otherwise it returns null, which is reported below.
            Type type = Type.GetType(typeName);
            if (type == null)
            {
                throw new BrameLorException(string.Format("Type [{0}] does not exist", typeName));
            }

            // Only a public constructor taking exactly one ITypedServiceProvider parameter is
            // accepted.
            ConstructorInfo ci = type.GetConstructor(new Type[] { typeof(ITypedServiceProvider) });
            if (ci == null)
            {
                throw new BrameLorException(string.Format("Type [{0}] does not have public .ctor(ITypedServiceProvider)", type));
            }

            // The cast throws InvalidCastException if the constructed type does not implement
            // IApplicationCommand.
            IApplicationCommand command = (IApplicationCommand)ci.Invoke(new object[] { _serviceProvider });

            if (command.Image == null)
            {
                command.Image = DefaultCommandIcon;
            }

            return command;
        }
        #endregion

        #region public ICommandsNode CreateGroupNode(string name, ICommandsNode parentNode)

        public ICommandsNode CreateGroupNode(string name, ICommandsNode parentNode)
        {
            CommandGroup group = new CommandGroup(_serviceProvider, name);
            group.Image = DefaultGroupIcon;

            CommandsBase node = new CommandsBase(parentNode, group);
            // The node is attached to its parent here, so callers must not add it again.
            parentNode.Childs.Add(node);

            return node;
        }
        #endregion

        #region public void CreateCommandNode(string typeName, ICommandsNode parentNode)

        public void CreateCommandNode(string typeName, ICommandsNode parentNode)
        {
            parentNode.Childs.Add(new CommandsBase(parentNode, CreateCommand(typeName)));
        }
        #endregion

        private IEnumerable<MenuCommandGroup> GetGroups(string parentCode)
        {
            return
                from commandGroup in _groups
                where commandGroup.ParentCode == parentCode
                select commandGroup;
        }

        private IEnumerable<MenuCommand> GetCommands(string groupCode)
        {
            return
                from command in _commands
                where command.GroupCode == groupCode
                select command;
        }

        private void BuildTree(ICommandsNode parentNode, string groupCode)
        {
            ICommandsNode newParentNode;
            foreach (MenuCommandGroup commandGroup in GetGroups(groupCode))
            {
                // A group is skipped when it has no direct commands, even if a subgroup has some:
                // group A holding only subgroup B, which has commands, yields neither A nor B.
                if (GetCommands(commandGroup.Code).Count() == 0)
                    continue;

                newParentNode = CreateGroupNode(commandGroup.Name, parentNode);

                BuildTree(newParentNode, commandGroup.Code);
            }

            // Commands of this level are added after all subgroup nodes, so groups come before
            // commands among the children.
            foreach (MenuCommand command in GetCommands(groupCode))
            {
                CreateCommandNode(command.EntryPoint, parentNode);
            }
        }
    }
}
