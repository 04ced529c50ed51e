/*
 * Visual button styles, numbered 0 to 9; the attribute gives a description for the designer.
 */
using System.ComponentModel;

namespace Bramelor.UI
{
    [Description("Стиль кнопки.")]
    public enum ButtonStyle
    {
        TextImage = 0,
        Menu = 1,
        Split = 2,
        Flat = 3,
        StatusStrip = 4,
        DropPanel = 5,
        None = 6,
        Rounded = 7,
        Square = 8,
        ToggleMenu = 9
    }
}
