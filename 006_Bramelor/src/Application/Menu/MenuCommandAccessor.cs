using System.Collections.Generic;
using Bramelor.Data;
using BLToolkit.DataAccess;

namespace Bramelor.Application.Menu
{
    /// <summary>
    /// Provides methods for reading application menu commands
    /// </summary>
    public abstract class MenuCommandAccessor  : DataAccessor
    {
        /// <summary>
        /// Selects all command groups.
        /// </summary>
        [SprocNameExtension("wnb_commands_read.get_command_groups")]
        public abstract List<MenuCommandGroup> GetCommandGroups();

        /// <summary>
        /// Abstract, so the DataAccessor base supplies the body. The attribute names the stored
        /// procedure that returns every menu command.
        /// </summary>
        [SprocNameExtension("wnb_commands_read.get_menu_commands")]
        public abstract List<MenuCommand> GetCommands();

    }
}
