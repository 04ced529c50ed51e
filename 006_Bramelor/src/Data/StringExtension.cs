namespace Bramelor.Data
{
    public static class StringExtension
    {
        /// <summary>
        /// The string as a format filled with args: "'{0}' not found.".Args("x") gives "'x' not found.".
        /// </summary>
        public static string Args(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
