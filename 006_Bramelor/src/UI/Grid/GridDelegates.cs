/*
 * Handlers raised before a grid row is edited or created.
 */
namespace Bramelor.UI.Grid
{
    public delegate void BeforeEditHandler(object sender, EditEventArgs args);

    public delegate void BeforeNewHandler(object sender, NewEventArgs args);
}
