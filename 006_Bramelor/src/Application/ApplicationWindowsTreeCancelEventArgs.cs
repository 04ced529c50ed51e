/*
 * Cancelable event arguments that name the application window involved, so a handler can inspect
 * it and set Cancel.
 */
using System.ComponentModel;

namespace Bramelor.Application
{
    public class ApplicationWindowsTreeCancelEventArgs : CancelEventArgs
    {
        public readonly IApplicationWindowInfrastructure Window;

        public ApplicationWindowsTreeCancelEventArgs(IApplicationWindowInfrastructure window)
        {
            Window = window;
        }
    }
}
