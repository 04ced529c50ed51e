using System;

namespace Bramelor.Excel.CSV
{
    #region Enums
    /// <summary>
    /// Action that is performed when a CSV file is imported to Excel.
    /// </summary>
    public enum MissingFieldAction
    {
        /// <summary>
        /// Default value. Throws a ParseException Error with the ParseError
        /// </summary>
        ParseError=0,
        /// <summary>
        /// Parameter to return empty string. Shows a message window with the ParseError, ignores faulty records.
        /// </summary>
        ReplaceByEmpty=1,
        /// <summary>
        /// Parameter to return null.
        /// </summary>
        ReplaceByNull=2
    }


    /// <summary>
    /// Action that is performed when a CSV file is imported to Excel.
    /// </summary>
    public enum ParseErrorAction
    {
        /// <summary>
        /// Raise a ParseError-Event on Read Error. Will only show Message Box to the user.
        /// </summary>
        RaiseEvent= 0,
        /// <summary>
        /// Skip line silently on Read Error. Ignores faulty records and sets ParseError to null. Recommended for large files with too many errors.
        /// </summary>
        AdvanceToNextLine = 1,
        /// <summary>
        /// Throws a ParseException on Read Error. Ignores faulty records and the ParseError is set to the exception object. Use for debugging purposes.
        /// </summary>
        ThrowException = 2        
    }
    #endregion
}
