namespace Bramelor.Application
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using BLToolkit.Data;

    /// <summary>
    /// Activting item base class
    /// </summary>
    public abstract class ActivateTaskBase : ApplicationCommand<ITypedServiceProvider>
    {
        /// <summary>
        /// Integrated center tree type 
        /// </summary>
        protected Type _treeType;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivateTaskBase"/> class.
        /// </summary>
        /// <param name="receiver">Receiver</param>
        public ActivateTaskBase(ITypedServiceProvider receiver)
            : base(receiver)
        {
        }
        protected override void PerformExecute()
        {
            // The InitTree callback gives the tree this command's image and caption.
            ApplicationWindowsTree t = _receiver.GetService<IUIControl>().PrepareApplicationWindowsTree(_treeType, new InitTree((ApplicationWindowsTree initTree) =>
            {
                initTree.Image = this.Image;
                initTree.Caption = Caption;
            }
            ));
            // Subclasses can set SelectedWindow in OnTreeCreated. Only when none was chosen does
            // the root window become selected before activation.
            this.OnTreeCreated(t);

            // If extra initialization
            if (t.SelectedWindow == null)
                t.SelectedWindow = t.RootWindow;

            t.Activate();
        }

        protected virtual void OnTreeCreated(ApplicationWindowsTree tree)
        {
        }
    }
}
