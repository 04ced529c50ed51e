namespace Bramelor.Interconnect.App
{
    /// <summary>
    /// A gateway group as a window is asked to show it: which one, by name, and whether its
    /// supplier (origination) or client rates.
    /// </summary>
    public class GatewayGroupPresentation
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsSupplier { get; set; }
    }
}
