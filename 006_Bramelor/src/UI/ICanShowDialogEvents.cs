/*
 * Exposes a StateChanged event and a method to signal it.
 */
using System;

namespace Bramelor.UI
{
    public interface ICanShowDialogEvents
    {
        //Realize only this.
        event EventHandler StateChanged;
        void NotifyStateChanged();
    }
}
