using BLToolkit.Mapping;

namespace Bramelor.Interconnect.App
{
    // The items of the lists DictionariesUtilsAccessor loads (operators, gateway groups), as the
    // export, summary and synchronize windows pick them. ImportRatesWindow.5.cs declares the same
    // classes; while that file is out of the build this one stands for them, and goes when it
    // comes in.
    public partial class ImportRatesWindow
    {
        public class Operator
        {
            [MapField("OP_ID")]
            public int Id { get; set; }
            [MapField("OP_FACT_NAME")]
            public string FactName { get; set; }
        }

        public class GatewayGroup
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }
    }
}
