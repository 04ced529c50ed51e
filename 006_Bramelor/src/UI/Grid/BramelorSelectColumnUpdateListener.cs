using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Routes current-row changes to the owning grid's column collection, which must be a
    /// BramelorGridViewColumnCollection or the cast throws.
    /// </summary>
    internal class BramelorSelectColumnUpdateListener : SelectColumnUpdateListener
    {
        public override void OnCurrentRowChanged(CurrentRowChangedEventArgs args)
        {
            ((BramelorGridViewColumnCollection) controller.Owner.Columns).OnCurrentRowChanged(args);
        }
    }
}
