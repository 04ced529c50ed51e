/*
 * Sync event kinds with implicit values.
 */
namespace Bramelor.Excel.Interop
{
    public enum MsoSyncEventType
    {
        /// <summary>
        /// Values count up from zero, so DownloadInitiated is 0 and Offline is 7, and reordering
        /// the members would change them.
        /// </summary>
        msoSyncEventDownloadInitiated,
        msoSyncEventDownloadSucceeded,
        msoSyncEventDownloadFailed,
        msoSyncEventUploadInitiated,
        msoSyncEventUploadSucceeded,
        msoSyncEventUploadFailed,
        msoSyncEventDownloadNoChange,
        msoSyncEventOffline,
    }
}
