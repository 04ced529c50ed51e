namespace Bramelor.Data
{
    /// <summary>
    /// A context TypedCurrentContext&lt;T&gt; holds one of: Type is the full name of the type it was
    /// made as, SetAs makes it the only one.
    /// </summary>
    public interface ICurrentContext<T>
    {
        string Type { get; }

        void SetAs();
    }
}
