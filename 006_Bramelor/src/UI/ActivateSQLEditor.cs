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
            // The icon resource becomes an Image for use on the menu: its bitmap, which is what
            // .NET's ImageConverter makes of an icon (Mono's converter takes no icon).
            this.Image = Properties.Resources.Designer.ToBitmap();
        }
    }
}
