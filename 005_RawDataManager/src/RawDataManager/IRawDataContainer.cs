/*
 * Contract for adding folder rows to the MainTree table of RawDataContainer and for accepting
 * changes on it.
 */
namespace RawDataManager
{
    public interface IRawDataContainer
    {
        /// <summary>
        /// Both add methods take a node name and a parent folder row, and return a MainTreeRow.
        /// </summary>
        RawDataContainer.MainTreeRow AddMainTreeNewFolderNode
            (string nodeName, RawDataContainer.MainTreeRow parentFolder);

        RawDataContainer.MainTreeRow AddMainTreeNewContainerRootFolderNode
            (string nodeName, RawDataContainer.MainTreeRow parentFolder);

        /// <summary>
        /// The overloads take either the whole MainTree table or a single row of it.
        /// </summary>
        void AcceptChanges(RawDataContainer.MainTreeDataTable dt);

        void AcceptChanges(RawDataContainer.MainTreeRow row);

    }
}
