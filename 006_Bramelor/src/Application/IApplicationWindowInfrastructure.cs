/*
 * Contracts for a node in a tree of application windows: it knows its parent and children, its
 * window and its tree, editing and command-bar state with change events, activation, and pending
 * changes to submit or reject.
 */
using System;
using System.Drawing;

namespace Bramelor.Application
{
    //¬нутренний интерфейс
    internal interface IApplicationWindowInfrastructureInternal
    {
        /// <summary>
        /// The internal interface lets code in this assembly attach a parent and raise activation
        /// events without making these members public.
        /// </summary>
        void SetParent(IApplicationWindowInfrastructure parent);
        void OnActivated(EventArgs e);
        void OnDeactivated(EventArgs e);
    }

    public interface IApplicationWindowInfrastructure
    {
        IApplicationWindowInfrastructure Parent { get; }
        ApplicationWindowInfrastructureCollection Childs { get; }

        string Name { get; set; }
        Image Image { get; set; }

        ApplicationWindow UIWindow { get; }
        ApplicationWindowsTree Tree { get; }

        event EventHandler EditingModeChanged;
        bool Editing { get; set; }

        event EventHandler CommandBarVisibleChanged;
        bool CommandBarVisible { get; set; }

        object[] InitParams { get; set; }

        event EventHandler Activated;
        event EventHandler Deactivated;
        event EventHandler HelpClicked;

        void Refresh();

        void Activate();

        #region IUpdatable
        bool HasChanges
        {
            get;
        }
        void NotifyChanges();
        void SubmitChanges();
        void RejectChanges();

        #endregion
    }
}
