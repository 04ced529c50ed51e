/*
 * Keeps grid commands in a tree: a root node whose children are named group nodes, and each group
 * node holds command nodes. Registering a command rejects a type already in the tree, files it
 * under its group (creating the group on first use), and raises CommandRegistered. Lookup and
 * removal walk the tree depth-first from the root. Enumeration yields only the root's direct
 * children, which are the group nodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Bramelor.Application;

namespace Bramelor.UI.Grid
{
    public sealed class BramelorGridCommandsCollection : IEnumerable<ICommandsNode>
    {
        private const string undefinedGroupName = "Undefined";
        private readonly CommandsBase commands;
        internal event EventHandler CommandRegistered;
        internal event EventHandler CommandUnRegistered;

        /// <summary>
        /// Maps a group name to the node CreateGroup made for it; entries are cleared only by
        /// UnregisterAllCommands.
        /// </summary>
        private readonly Dictionary<string, ICommandsNode> groups = new Dictionary<string, ICommandsNode>();
        private readonly ITypedServiceProvider _serviceProvider;

        internal BramelorGridCommandsCollection(ITypedServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
            // The root has no command of its own; callers only ever see its children.
            commands = new CommandsBase(null, null);
        }

        public IEnumerator<ICommandsNode> GetEnumerator()
        {
            return commands.Childs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IApplicationCommand FindCommand(Type commandType)
        {
            return FindCommand(commandType, commands);
        }

        public void RegisterCommand(ApplicationCommand<ITypedServiceProvider> command, string groupName)
        {
            // Duplicates are judged by exact runtime type over the whole tree, so a subclass of a
            // registered command still counts as a new type.
            if (FindCommand(command.GetType()) != null)
                throw new ArgumentException(
                    "A command with the same type has already been added. Commands must have different types.");
            // Null and empty names both land in the "Undefined" group.
            if (string.IsNullOrEmpty(groupName))
                groupName = undefinedGroupName;
            if (groups.ContainsKey(groupName))
            {
                var commandsBase = new CommandsBase(commands, command);
                groups[groupName].Childs.Add(commandsBase);
            }
            else
            {
                var group = CreateGroup(groupName);
                var commandsBase = new CommandsBase(commands, command);
                group.Childs.Add(commandsBase);
                groups.Add(groupName, group);
            }
            OnCommandRegistered(command);
        }

        public bool UnregisterCommand(IApplicationCommand command)
        {
            if (command == null)
                return false;
            var result = UnregisterCommand(command, commands);
            if (result)
                OnCommandUnRegistered(command);
            return result;
        }

        public bool UnregisterAllCommands()
        {
            var result = true;
            // Each pass removes the first root child, which is a whole group along with its
            // commands, so the event fires once per group. The result stays true only if every
            // removal succeeded.
            while (commands.Childs.Count > 0)
                result &= UnregisterCommand(commands.Childs[0].Command);
            groups.Clear();
            return result;
        }

        private ICommandsNode CreateGroup(string groupName)
        {
            var group = new CommandGroup(_serviceProvider, groupName);
            var commandsBase = new CommandsBase(commands, group);
            commands.Childs.Add(commandsBase);
            return commandsBase;
        }

        private static IApplicationCommand FindCommand(Type commandType, ICommandsNode parent)
        {
            IApplicationCommand result = null;
            // The search is depth-first and returns the first node whose command has exactly this
            // type; it returns null when nothing matches.
            foreach (var node in parent.Childs)
            {
                if (node.Command.GetType() == commandType)
                    return node.Command;
                if (node.Childs.Count > 0 && (result = FindCommand(commandType, node)) != null)
                    break;
            }
            return result;
        }

        void OnCommandRegistered(object sender)
        {
            // The command, not this collection, is passed as the sender.
            if (CommandRegistered != null)
                CommandRegistered(sender, EventArgs.Empty);
        }

        void OnCommandUnRegistered(object sender)
        {
            if (CommandUnRegistered != null)
                CommandUnRegistered(sender, EventArgs.Empty);
        }

        private static bool UnregisterCommand(IApplicationCommand command, ICommandsNode parent)
        {
            foreach (var node in parent.Childs)
            {
                // This is a reference comparison, so an equal but distinct instance is not
                // removed.
                if (node.Command == command)
                {
                    // Returning right after Remove keeps the foreach from advancing over a list
                    // that has just changed.
                    parent.Childs.Remove(node);
                    return true;
                }
                if (node.Childs.Count > 0 && UnregisterCommand(command, node))
                    return true;
            }
            return false;
        }
    }
}
