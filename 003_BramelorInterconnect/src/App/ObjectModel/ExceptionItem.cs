namespace Bramelor.Interconnect.App.ObjectModel
{
    /// <summary>
    /// An exception to a default value (DefaultValueManager.AddException): the value a dial code
    /// of a country (a Country) gets instead of the general one.
    /// </summary>
    public class ExceptionItem
    {
        public string Code { get; set; }

        public object Country { get; set; }

        public object Value { get; set; }
    }
}
