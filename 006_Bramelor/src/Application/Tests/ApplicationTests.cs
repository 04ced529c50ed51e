/*
 * Extension methods that register test commands into a command collection.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using Bramelor.Application.Settings;
using Bramelor.Common;
using Bramelor.UI;

namespace Bramelor.Application.Tests
{
    /// <summary>
    /// Еще маленький прототип, с рабочими кнопками.
    /// </summary>
    public static class ApplicationTests
    {
        /// <summary>
        /// Registers a command that opens TestControl, passing TestControl's full type name as the
        /// window parameters.
        /// </summary>
        public static void LoadTestCommand(this IApplicationCommands commands)
        {
            Bramelor.Application.ApplicationCommandExtensions.AddApplicationCommand(commands,
                                                    new TestCommand("TestCommand", typeof(TestControl), TestCommand.TestControlName));
        }

        /// <summary>
        /// Registers the background test command under the name AsynchTest.
        /// </summary>
        public static void LoadTestAsyncCommand(this IApplicationCommands commands)
        {
            Bramelor.Application.ApplicationCommandExtensions.AddApplicationCommand(commands,
                                                    new AsyncTestCommand("AsynchTest"));
        }
    }
}
