using Bramelor.Application;

namespace Bramelor.Interconnect.App
{
    public class MailMessageTree : ApplicationWindowsTree
    {
        public MailMessageTree()
        {
            RootWindow = new MailMessageInfrastructure(this);
            RootWindow.Name = "Export Rates";
        }
    }

    public class MailMessageInfrastructure : ApplicationWindowInfrastructure<MailMessageWindow>
    {
        public MailMessageInfrastructure(MailMessageTree tree) : base(tree) {        
        }

        /// <summary>
        /// Values handed over by ActivateMailMessageRates when the tree is created; null means no
        /// preset was given.
        /// </summary>
        public int? InitParamOperatorId { get; set; }
        public int? InitParamGwgrId { get; set; }
        public bool? InitParamSupplierRates { get; set; }
    }

    public class ActivateMailMessageRates : ActivateTaskBase
    {
        public ActivateMailMessageRates(ITypedServiceProvider receiver)
            : base(receiver)
        {
            _treeType = typeof(MailMessageTree);
            Caption = "Mail message";
            Image = Bramelor.Interconnect.Properties.Resources.ExportRates;
        }
        public int? OperatorId { get; set; }
        public int? GwgrId { get; set; }
        public bool? SupplierRates { get; set; }

        protected override void OnTreeCreated(ApplicationWindowsTree tree)
        {
            base.OnTreeCreated(tree);
            // The cast is unchecked: with a root window of another type this is null and the
            // assignments below throw.
            var infrastructure = tree.RootWindow as MailMessageInfrastructure;
            infrastructure.InitParamOperatorId = OperatorId;
            infrastructure.InitParamGwgrId = GwgrId;
            // The three presets are copied onto the root window here, after the tree exists; a
            // null leaves that choice to the window itself.
            infrastructure.InitParamSupplierRates = SupplierRates;
        }
    }
}
