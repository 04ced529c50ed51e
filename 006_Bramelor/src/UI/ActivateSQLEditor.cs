using System.ComponentModel;
using Bramelor.Application;
using System.Drawing;

namespace Bramelor.UI
{
    public class ActivateSQLEditor : ActivateTaskBase
    {
        public ActivateSQLEditor(ITypedServiceProvider receiver)
            : base(receiver)
        {
            // Running this command opens a SQLEditorTree, whose constructor sets a SQLEditorWindow
            // as the root.
            _treeType = typeof(SQLEditorTree);
            Caption = "SQL Editor";
            // The icon resource is converted into an Image for use on the menu (Mono's
            // ImageConverter takes no Icon, so the icon makes its own bitmap).
            this.Image = Properties.Resources.Designer.ToBitmap();
        }
    }
}
