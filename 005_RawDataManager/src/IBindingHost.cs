/*
 * Contract for a host that exposes a WinForms BindingSource and caption, with refresh and save
 * operations.
 */
using System.Windows.Forms;

internal interface IBindingHost
{
    BindingSource GetDataSource();

    void SetDataSource(BindingSource dataSource);

    string GetCaption();

    void SetCaption(string caption);

    void RefreshData();

    void SaveData();
}
