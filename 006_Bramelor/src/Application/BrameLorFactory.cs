/*
 * Builds the application's UI control and its tree of menu commands. CreateRootCommandsNode starts
 * from a root with no parent and no command, lets MenuBuilder fill it with BuildTree, and then
 * appends groups for carriers, rate management, administration, a nested test tree and developer
 * tools. Each leaf is either a command object built directly with the service provider or a
 * command that MenuBuilder resolves from a "type, assembly" string. Groups get image 0 of
 * MainContainer.MainImageCollection, and directly built commands mostly get image 1 or
 * MenuBuilder.DefaultCommandIcon. Three developer commands are also handed to the settings service
 * under fixed keys right after they are built.
 */
namespace Bramelor.Application
{
    using Bramelor.UI;
    using Bramelor.Application.Menu;
    using System;

    /// <summary>
    /// Holds no state, so each call builds a new control or a new command tree, and repeated calls
    /// give independent objects.
    /// </summary>
    public class BrameLorFactory
    {
        /// <summary>
        /// Initialize is called with the provider before the control is returned, so callers
        /// receive a control already wired to its services.
        /// </summary>
        public IUIControl CreateUIControl(ITypedServiceProvider serviceProvider)
        {
            UIControl control = new UIControl();
            control.Initialize(serviceProvider);
            return control;
        }

        public ICommandsNode CreateRootCommandsNode(ITypedServiceProvider serviceProvider)
        {
            // The root has neither parent nor command; it only serves as the container that
            // BuildTree and the groups below fill.
            CommandsBase rootNode = new CommandsBase(null, null);
            Bramelor.Application.Menu.MenuBuilder builder = new Bramelor.Application.Menu.MenuBuilder(serviceProvider);
            builder.BuildTree(rootNode);
            // The Carriers group holds only the contacts command, which is built directly rather
            // than resolved from a type name.
            ICommandsNode node = builder.CreateGroupNode("Carriers", rootNode);
            // Commands given as "type, assembly" strings are resolved by reflection, so a renamed
            // type or assembly fails only when this menu is built. The carrier profiles module
            // (ITC.Carriers) is not in the sources, so its entry is left out.
            //builder.CreateCommandNode("Bramelor.Interconnect.Carriers.ActivateCarrierProfiles, ITC.Carriers", node);
            IApplicationCommand command = new ActivateContacts(serviceProvider) {
                Image = MainContainer.MainImageCollection[1]
            };
            node.Childs.Add(new CommandsBase(rootNode, command));
            // The six rate-management entries are named only by "type, assembly" strings and
            // resolved by MenuBuilder, so none of those types is referenced here at compile time.
            ICommandsNode node3 = builder.CreateGroupNode("Rate Management", rootNode);
            builder.CreateCommandNode("Bramelor.Interconnect.App.ActivateEditClientRates, ITC.Rates", node3);
            builder.CreateCommandNode("Bramelor.Interconnect.App.ActivateEditSupplierRates, ITC.Rates", node3);
            builder.CreateCommandNode("Bramelor.Interconnect.App.ActivateImportRates, ITC.Rates", node3);
            builder.CreateCommandNode("Bramelor.Interconnect.App.ActivateSynchronizeRates, ITC.Rates", node3);
            builder.CreateCommandNode("Bramelor.Interconnect.App.ActivateExportSummary, ITC.Rates", node3);
            builder.CreateCommandNode("Bramelor.Interconnect.App.ActivateExportRates, ITC.Rates", node3);
            ICommandsNode node4 = builder.CreateGroupNode("Administrative", rootNode);
            command = new ActivateAccessControl(serviceProvider) {
                Image = MenuBuilder.DefaultCommandIcon
            };
            node4.Childs.Add(new CommandsBase(rootNode, command));
            // The test tree is built by hand. "Tests, Prototypes" holds "Windows prototype" and
            // the windows-tree command, and "Windows prototype" holds "Tool 1" (Run11, Run111,
            // Run1111) and "Tool 2" (Run2, Run21, Run221).
            command = new CommandGroup(serviceProvider, "Tests, Prototypes");
            command.Image = MainContainer.MainImageCollection[0];
            ICommandsNode node5 = new CommandsBase(rootNode, command);
            rootNode.Childs.Add(node5);
            command = new CommandGroup(serviceProvider, "Windows prototype");
            command.Image = MainContainer.MainImageCollection[0];
            ICommandsNode node6 = new CommandsBase(rootNode, command);
            node5.Childs.Add(node6);
            command = new CommandGroup(serviceProvider, "Tool 1");
            command.Image = MainContainer.MainImageCollection[0];
            ICommandsNode node7 = new CommandsBase(rootNode, command);
            node6.Childs.Add(node7);
            command = new Bramelor.Application.Tests.Run11Command(serviceProvider);
            command.Image = MainContainer.MainImageCollection[1];
            ICommandsNode node8 = new CommandsBase(rootNode, command);
            node7.Childs.Add(node8);
            command = new Bramelor.Application.Tests.Run111Command(serviceProvider);
            command.Image = MainContainer.MainImageCollection[1];
            // Reassigning node8 (and later node7 and node6) only moves the local cursor to the new
            // node; nodes already added stay in their parents' Childs.
            node8 = new CommandsBase(rootNode, command);
            node7.Childs.Add(node8);
            command = new Bramelor.Application.Tests.Run1111Command(serviceProvider);
            command.Image = MainContainer.MainImageCollection[1];
            node8 = new CommandsBase(rootNode, command);
            node7.Childs.Add(node8);
            // node7 now points at Tool 2, so the next three commands go under it instead of under
            // Tool 1.
            command = new CommandGroup(serviceProvider, "Tool 2");
            command.Image = MainContainer.MainImageCollection[0];
            node7 = new CommandsBase(rootNode, command);
            node6.Childs.Add(node7);
            command = new Bramelor.Application.Tests.Run2Command(serviceProvider);
            command.Image = MainContainer.MainImageCollection[1];
            node8 = new CommandsBase(rootNode, command);
            node7.Childs.Add(node8);
            command = new Bramelor.Application.Tests.Run21Command(serviceProvider);
            command.Image = MainContainer.MainImageCollection[1];
            node8 = new CommandsBase(rootNode, command);
            node7.Childs.Add(node8);
            command = new Bramelor.Application.Tests.Run221Command(serviceProvider);
            command.Image = MainContainer.MainImageCollection[1];
            node8 = new CommandsBase(rootNode, command);
            node7.Childs.Add(node8);
            command = new ActivateWindowsTree(serviceProvider);
            command.Image = MainContainer.MainImageCollection[1];
            // node6 is reused for a leaf added straight to "Tests, Prototypes", as a sibling of
            // "Windows prototype".
            node6 = new CommandsBase(rootNode, command);
            node5.Childs.Add(node6);
            ICommandsNode node9 = builder.CreateGroupNode("Developer Tools", rootNode);
            // No image is assigned, so the SQL editor keeps whatever its own type gives it.
            command = new Bramelor.UI.ActivateSQLEditor(serviceProvider);
            node9.Childs.Add(new CommandsBase(rootNode, command));
            command = new ActivateExcelConnect(serviceProvider);
            command.Image = Properties.Resources.exel;
            node9.Childs.Add(new CommandsBase(rootNode, command));
            // Created from a type name without a parent node, so its image can be replaced before
            // it is wrapped and added by hand.
            command = builder.CreateCommand("Bramelor.Interconnect.UI.ActivateXlsPriseDocumentPrepare, ITC.Rates");
            command.Image = Properties.Resources.exel;
            node9.Childs.Add(new CommandsBase(rootNode, command));
            command = new ActivateDialogPanelsConnect(serviceProvider);
            command.Image = MenuBuilder.DefaultCommandIcon;
            node9.Childs.Add(new CommandsBase(rootNode, command));
            command = new ActivateNavigationManager(serviceProvider);
            command.Image = MenuBuilder.DefaultCommandIcon;
            node9.Childs.Add(new CommandsBase(rootNode, command));
            command = new TraceControl.ActivateTrace(serviceProvider);
            command.Image = MenuBuilder.DefaultCommandIcon;
            node9.Childs.Add(new CommandsBase(rootNode, command));
            // Must stay before the next reassignment of command, because it hands the trace
            // command just built to the settings service under the "TraceCommand" key; the two
            // calls below follow the same pattern with their own keys.
            serviceProvider.GetService<Settings.ISettingsEntries>().InitSubsettings("TraceCommand", command);
            command = new ActivateAutoStartProfilerCommand(serviceProvider);
            command.Image = MenuBuilder.DefaultCommandIcon;
            node9.Childs.Add(new CommandsBase(rootNode, command));
            serviceProvider.GetService<Settings.ISettingsEntries>().InitSubsettings("AutoStartProfilerCommand", command);
            command = new ActivateFullScreen(serviceProvider);
            command.Image = MenuBuilder.DefaultCommandIcon;
            node9.Childs.Add(new CommandsBase(rootNode, command));
            serviceProvider.GetService<Settings.ISettingsEntries>().InitSubsettings("FullScreenCommand", command);
            return rootNode;
        }

        /// <summary>
        /// Wraps a new CommandGroup in a CommandsBase, adds it to parentNode's Childs and returns
        /// it, so a null parentNode throws when Childs is accessed.
        /// </summary>
        [Obsolete("Use MenuBuilder.CreateGroupNode")]
        private static ICommandsNode CreateGroupNode(ITypedServiceProvider serviceProvider, string name, ICommandsNode parentNode)
        {
            CommandGroup command = new CommandGroup(serviceProvider, name);
            command.Image = MainContainer.MainImageCollection[0];
            CommandsBase item = new CommandsBase(parentNode, command);
            parentNode.Childs.Add(item);
            return item;
        }

        [Obsolete("Use MenuBuilder.CreateCommandNode or MenuBuilder.CreateCommand")]
        private static IApplicationCommand CreateApplicationCommand(string typeName, ITypedServiceProvider serviceProvider)
        {
            // Type.GetType takes an assembly-qualified name such as the "type, assembly" strings
            // above and returns null rather than throwing when the type is not found; that null is
            // turned into a BrameLorException here.
            System.Type t = System.Type.GetType(typeName);
            if (t == null)
            {
                throw new BrameLorException(string.Format("Type [{0}] does not exist", typeName));
            }
            // Only a public instance constructor taking exactly one ITypedServiceProvider matches,
            // so a type with only a parameterless constructor is rejected.
            System.Reflection.ConstructorInfo constructor = t.GetConstructor(new System.Type[] { typeof(ITypedServiceProvider) });
            if (constructor == null)
            {
                throw new BrameLorException(string.Format("Type [{0}] does not have public .ctor(ITypedServiceProvider)", t));
            }
            // The cast throws InvalidCastException if the constructed type does not implement
            // IApplicationCommand.
            IApplicationCommand command = (IApplicationCommand) constructor.Invoke(new object[] { serviceProvider });
            // Image 1 is a fallback, applied only when the command's constructor left Image unset.
            if (command.Image == null)
            {
                command.Image = MainContainer.MainImageCollection[1];
            }
            return command;
        }

        public void InitializeBLT()
        {
        }
    }
}
