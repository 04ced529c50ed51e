/*
 * Controller hooks to create a data item and to delete a row's item.
 */
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    #region Base Controller Extension
    internal interface IBaseControllerExtension
    {
        void CreateDataItem();
        void DeleteDataItem(RowContext row);
    }
    #endregion
}
