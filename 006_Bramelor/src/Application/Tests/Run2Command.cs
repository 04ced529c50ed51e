
/*
 * Sets only the Tool2NTree tree type and caption "Run2"; tree creation is left entirely to the
 * base.
 */
namespace Bramelor.Application.Tests
{
    public class Run2Command : ActivateTaskBase
    {
        public Run2Command(ITypedServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            _treeType = typeof(Tool2NTree);
            this.Caption = "Run2";
        }
    }
}
