using System;
using System.Collections.ObjectModel;

namespace Bramelor.Application
{
    /// <summary>
    /// The child windows of one window: a window added here gets the owner as its parent.
    /// </summary>
    public class ApplicationWindowInfrastructureCollection : Collection<IApplicationWindowInfrastructure>
    {
        private readonly IApplicationWindowInfrastructure _owner;

        public ApplicationWindowInfrastructureCollection(IApplicationWindowInfrastructure owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, IApplicationWindowInfrastructure item)
        {
            ((IApplicationWindowInfrastructureInternal)item).SetParent(_owner);
            base.InsertItem(index, item);
        }

        /// <summary>
        /// The first window, depth first, in this collection or below it that matches; null when
        /// none does.
        /// </summary>
        public IApplicationWindowInfrastructure Find(Predicate<IApplicationWindowInfrastructure> match)
        {
            foreach (IApplicationWindowInfrastructure window in this)
            {
                if (match(window))
                    return window;
                IApplicationWindowInfrastructure found = window.Childs.Find(match);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
