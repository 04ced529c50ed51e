/*
 * A sealed Windows Forms form that exposes a public string array.
 */
using System.Windows.Forms;

public sealed class StringArrayForm : Form
{
    /// <summary>
    /// Stays null until set, since the empty constructor never assigns it.
    /// </summary>
    public string[] Items;

    public StringArrayForm()
    {
    }
}
