using System.ComponentModel;

namespace Bramelor.Application
{
    /// <summary>
    /// Given to the window being left; setting Cancel keeps it selected. Infrastructure is the
    /// window that would be selected instead.
    /// </summary>
    public class DeactivatingEventArgs : CancelEventArgs
    {
        public readonly IApplicationWindowInfrastructure Infrastructure;

        public DeactivatingEventArgs(IApplicationWindowInfrastructure infrastructure)
        {
            Infrastructure = infrastructure;
        }
    }
}
