using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.Application
{
    /// <summary>
    /// A command known by its name that opens a window of the given type in a form of its own,
    /// and keeps the window's parameters. A command with no window type opens nothing.
    /// </summary>
    public class ApplicationCommand : IApplicationCommand
    {
        public event EventHandler<CancelEventArgs> BeforeExecute;
        public event EventHandler<EventArgs> AfterExecute;

        public ApplicationCommand(string name, Type windowType, string windowParams)
        {
            Caption = name;
            WindowType = windowType;
            WindowParams = windowParams;
            Visible = true;
            Enabled = true;
        }

        public string Caption { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public Image Image { get; set; }
        public Type WindowType { get; private set; }
        public string WindowParams { get; private set; }

        public void Execute()
        {
            Execute(this, EventArgs.Empty);
        }

        public virtual void Execute(object sender, EventArgs args)
        {
            CancelEventArgs cancelArgs = new CancelEventArgs();
            if (BeforeExecute != null)
                BeforeExecute(this, cancelArgs);
            if (cancelArgs.Cancel)
                return;
            if (WindowType != null)
            {
                Form form = new Form { Text = Caption };
                Control window = (Control)Activator.CreateInstance(WindowType);
                window.Dock = DockStyle.Fill;
                form.Controls.Add(window);
                form.Show();
            }
            if (AfterExecute != null)
                AfterExecute(this, EventArgs.Empty);
        }
    }

    public static class ApplicationCommandExtensions
    {
        /// <summary>
        /// Adds an application command to a window's commands, where Commands[name] finds it by its
        /// caption (a command that is no application command can't be found by name: it is refused).
        /// </summary>
        public static void AddApplicationCommand(this IApplicationCommands commands, ICommand command)
        {
            ((ApplicationWindow.ApplicationCommandsContainer)commands).Add((IApplicationCommand)command);
        }
    }
}
