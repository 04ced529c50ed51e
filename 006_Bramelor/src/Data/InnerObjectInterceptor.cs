namespace Bramelor.Data
{
    /// <summary>
    /// Stands on a complex property's getter or setter (ComplexProperty.Getter, Setter), where the
    /// property's reads and writes go through PerformGet and PerformSet.
    /// </summary>
    internal class InnerObjectInterceptor
    {
    }
}
