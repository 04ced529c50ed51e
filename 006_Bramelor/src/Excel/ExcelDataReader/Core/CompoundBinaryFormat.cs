namespace Bramelor.Excel.ExcelDataReader.Core
{
    /// <summary>
    /// Compound binary storage format - [MS-CFB]
    /// </summary>
    /// <remarks>
    /// This is how an Excel document (.xls) is saved.
    /// </remarks>
    internal enum DECOLOR : byte
    {
        /// <summary>
        /// The red-black tree colour of a directory entry, stored as one byte as in MS-CFB.
        /// </summary>
        DE_RED = 0,
        DE_BLACK = 1
    }

    /// <summary>
    /// These sector IDs sit at the top of the uint range. They mark chain ends and special sectors
    /// instead of pointing to a sector.
    /// </summary>
    internal enum FATMARKERS : uint
    {
        /// <summary>
        /// Marks the end of a linked chain of sectors.
        /// </summary>
        FAT_EndOfChain = 0xfffffffe,

        /// <summary>
        /// Specifies an unallocated sector in the FAT, Mini FAT, or DIFAT.
        /// </summary>
        FAT_FreeSpace = 0xffffffff,

        /// <summary>
        /// Specifies a FAT sector in the FAT.
        /// </summary>
        FAT_FatSector = 0xfffffffd,

        /// <summary>
        /// Specifies a DIFAT sector in the FAT.
        /// </summary>
        FAT_DifSector = 0xfffffffc
    }

    /// <summary>
    /// Storage type
    /// </summary>
    internal enum STGTY : byte
    {
        /// <summary>
        /// The object type byte of a directory entry. Zero marks an entry that is not in use.
        /// </summary>
        STGTY_INVALID = 0,
        STGTY_STORAGE = 1,
        STGTY_STREAM = 2,
        STGTY_LOCKBYTES = 3,
        STGTY_PROPERTY = 4,
        STGTY_ROOT = 5
    }
}
