namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Told by a grid view when its controller's current row changes.
    /// </summary>
    internal abstract class SelectColumnUpdateListener
    {
        /// <summary>
        /// The grid view that reports to this listener.
        /// </summary>
        protected internal BramelorGridView controller;

        public virtual void OnCurrentRowChanged(CurrentRowChangedEventArgs args)
        {
        }
    }
}
