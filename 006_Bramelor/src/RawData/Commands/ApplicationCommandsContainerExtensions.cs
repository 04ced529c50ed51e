using System;
using System.Collections.Generic;
using Bramelor.Application;

namespace RawData.Commands
{
    /// <summary>
    /// The raw-data commands of the application, kept by name (case ignored) for code outside any
    /// window, such as ServiceManager.
    /// </summary>
    internal static class ApplicationCommandsContainerExtensions
    {
        internal static readonly Dictionary<string, IApplicationCommand> Commands =
            new Dictionary<string, IApplicationCommand>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// The command now kept under the name; null while there is none.
        /// </summary>
        internal static IApplicationCommand GetCurrentApplicationCommand(this IDictionary<string, IApplicationCommand> commands, string name)
        {
            IApplicationCommand command;
            commands.TryGetValue(name, out command);
            return command;
        }
    }
}
