/*
 * A command carries a caption, visibility, enabled state and image. It raises BeforeExecute, whose
 * CancelEventArgs can stop it, and then AfterExecute. Collections look commands up by name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Bramelor.Application
{
    public interface IApplicationCommand : ICommand, ICommandExecutor
    {
        event EventHandler<CancelEventArgs> BeforeExecute;
        event EventHandler<EventArgs> AfterExecute;

        string Caption { get; set; }
        bool Visible { get; set; }
        bool Enabled { get; set; }
        Image Image { get; set; }

        void Execute(object sender, EventArgs args);
    }

    public interface IApplicationCommands
    {
        /// <summary>
        /// Looks a command up by its name.
        /// </summary>
        IApplicationCommand this[string name] { get; }
    }

    public interface IApplicationCommandsContainer
    {
        IApplicationCommands Commands { get; }
    }
}
