namespace RawDataManager
{
    /// <summary>
    /// MessageList.MessageType values of the pairing job's unmatched rows: information, or a
    /// warning when the pairing searched by likeness.
    /// </summary>
    public enum RawMessageType
    {
        InfoOnly = 0,
        InfoInfo = 1
    }
}
