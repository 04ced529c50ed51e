namespace RawDataManager.Entities.Enums
{
    /// <summary>
    /// Kinds of message the rate import writes. The start and failed-validation kinds are cast into
    /// MessageList.MessageType, where 0 is information and 2 an error; the import and validation
    /// kinds name the stage in its progress reports.
    /// </summary>
    public enum eMessageType
    {
        mstStart = 0,
        mstValidationFalse = 2,
        mstImport,
        mstValidation
    }
}
