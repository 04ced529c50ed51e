/*
 * A grid cell that exposes the controller that expands it.
 */
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    public interface IExpandableCell
    {
        ExpandableCellController Controller { get; }
    }
}
