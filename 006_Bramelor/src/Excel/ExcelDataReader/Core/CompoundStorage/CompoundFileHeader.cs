using System;
using Bramelor.Excel.ExcelDataReader.Core.Utility;
using System.IO;

namespace Bramelor.Excel.ExcelDataReader.Core.CompoundStorage
{
    /// <summary>
    /// Parses the fixed compound-file header from a byte array. BitConverter reads every field in
    /// the machine's byte order. The header holds the first 109 DIFAT entries from 0x4C, taking 109
    /// * 4 = 436 bytes and ending at 0x200. So the buffer needs at least 512 bytes, or BitConverter
    /// throws on the last reads. Further DIFAT entries live in separate DIFAT sectors, counted by
    /// _difatSectorCount.
    /// </summary>
    internal class CompoundFileHeader
    {
        /// <summary>
        /// Little-endian byte order header constant.
        /// </summary>
        private const ushort IL_BYTEORDER = 0xFFFE;

        /// <summary>
        /// Backing-field for SectorSize.
        /// </summary>
        private ushort _sectorSize;
        
        /// <summary>
        /// Sector shift size as bits (subtracted from field value)
        /// </summary>
        private const int SECTOR_MAGICNUMBER = 9;
        
        /// <summary>
        /// Size in bytes of a header sector.
        /// </summary>
        private const int HEADER_SIZE = 109 * sizeof(int);
        
        /// <summary>
        /// Backing-field for MiniSectorSize.
        /// </summary>
        private ushort _miniSectorSize;

        /// <summary>
        /// Mini-sector shift size as bits (subtracted from field value)
        /// </summary>
        private const int MINISECTOR_MAGICNUMBER = 6;

        /// <summary>
        /// Backing-field for MajorVersion.
        /// </summary>
        private ushort _majorVersion;

        /// <summary>
        /// Backing-field for DirectorySectorCount.
        /// </summary>
        private uint _directorySectorCount;

        /// <summary>
        /// Backing-field for FatSectorCount.
        /// </summary>
        private uint _fatSectorCount;

        /// <summary>
        /// Backing-field for FirstDirectorySectorID.
        /// </summary>
        private uint _firstDirectorySectorID;

        /// <summary>
        /// Backing-field for MiniStreamCutoffSize.
        /// </summary>
        private uint _miniStreamCutoffSize;

        /// <summary>
        /// Backing-field for FirstMiniFatSectorID.
        /// </summary>
        private uint _firstMiniFatSectorID;

        /// <summary>
        /// Backing-field for MiniFatSectorCount.
        /// </summary>
        private uint _miniFatSectorCount;

        /// <summary>
        /// Backing-field for FirstDifatSectorID.
        /// </summary>
        private uint _firstDifatSectorID;

        /// <summary>
        /// Backing-field for DifatSectorCount.
        /// </summary>
        private uint _difatSectorCount;

        /// <summary>
        /// Backing-field for Difat.
        /// </summary>
        private uint[] _difat = new uint[109];

        /// <summary>
        /// Gets SectorSize
        /// </summary>
        public ushort SectorSize { get { return _sectorSize; } }

        /// <summary>
        /// Sector shift size as bytes.
        /// </summary>
        public int SectorSizeBytes { get { return 1 << (int)SectorSize - SECTOR_MAGICNUMBER; } }

        /// <summary>
        /// Gets MiniSectorSize
        /// </summary>
        public ushort MiniSectorSize { get { return _miniSectorSize; } }

        /// <summary>
        /// Mini-sector shift value.
        /// </summary>
        public int MiniSectorSizeBytes { get { return 1 << (int)MiniSectorSize - MINISECTOR_MAGICNUMBER; } }
        
        /// <summary>
        /// Explicit Static-constructor.
        /// </summary>
        static CompoundFileHeader()
        { 
        }

        /// <summary>
        /// Initializes a new instance of the CompoundFileHeader class.
        /// </summary>
        /// <param name="headerBytes">must be HEADER_SIZE byte array</param>
        public CompoundFileHeader(byte[] headerBytes)
        {
            // [0x1C, 0x1E] Our data won't be interpretable if it's a big-endian(?) doc.
            if (BitConverter.ToUInt16(headerBytes, 0x1C) != IL_BYTEORDER)
            {
                // "Not a little-endian headerBytes."
                throw new InvalidDataException(ErrorMessage.CFH_INVALID_BYTE_ORDER);
            }

            // [0x1E, 0x20] The sector shift. Under MS-CFB it is 9 for version 3 files, which use
            // 512-byte sectors, and 12 for version 4 files, which use 4096-byte sectors. The
            // mini-sector shift read next is 6 in both versions.
            _sectorSize = BitConverter.ToUInt16(headerBytes, 0x1E);

            // [0x20, 0x22] Fetch mini-sector size shift
            _miniSectorSize = BitConverter.ToUInt16(headerBytes, 0x20);

            // [0x0000, 0x0007]
            // (Implicit) Verify file signature
            int[] signature = { BitConverter.ToInt32(headerBytes, 0x0000), BitConverter.ToInt32(headerBytes, 0x0004) };
            // The signature is checked only after the byte-order mark and the shift fields. So a
            // buffer with the wrong byte-order mark fails with the byte-order error, not the
            // signature error. The 8-byte signature is compared as two Int32 halves, read in
            // machine byte order.
            if (signature[0] != Signature.Header.Int0 || signature[1] != Signature.Header.Int1)
            {
                // The arguments are ordered found values first, then expected ones. The format
                // string must use that same order.
                string message = string.Format(
                    ErrorMessage.CFH_SIGNATURE_MATCH_FAILED,
                    signature[0],
                    signature[1],
                    Signature.Header.Int0,
                    Signature.Header.Int1
                );
                // Throws the same InvalidDataException type as the byte-order failure, so callers
                // can catch both with one handler.
                throw new InvalidDataException(message);
            }

            // [0x1A, 0x1C] Major version
            _majorVersion = BitConverter.ToUInt16(headerBytes, 0x1A);

            // [0x28, 0x2C] Number of sectors used for directory.
            // Should always be 0 if _majorVersion == 3
            _directorySectorCount = BitConverter.ToUInt32(headerBytes, 0x28);

            // [0x2C, 0x30] Number of sectors used for File Allocation Table (FAT).
            _fatSectorCount = BitConverter.ToUInt32(headerBytes, 0x2C);

            // [0x30, 0x34] First sector ID in directory chain.
            _firstDirectorySectorID = BitConverter.ToUInt32(headerBytes, 0x30);

            // [0x38, 0x3C] Mini-stream cutoff size in bytes.
            _miniStreamCutoffSize = BitConverter.ToUInt32(headerBytes, 0x38);

            //  [0x3C, 0x40] First sector ID in Mini File Allocation Table (Mini FAT) chain.
            _firstMiniFatSectorID = BitConverter.ToUInt32(headerBytes, 0x3C);

            // [0x40, 0x44] Number of sectors used for Mini FAT.
            _miniFatSectorCount = BitConverter.ToUInt32(headerBytes, 0x40);

            // [0x44, 0x48] First sector ID of Double-Indirect FAT (DIFAT) chain. 
            _firstDifatSectorID = BitConverter.ToUInt32(headerBytes, 0x44);

            // [0x48, 0x4C] Number of sectors used for DIFAT.
            _difatSectorCount = BitConverter.ToUInt32(headerBytes, 0x48);

            // [0x4C, 0x50...
            // Reference the first 109 sector IDs directly.
            FillArray(ref headerBytes, 0x4C, ref _difat);
        }
        
        /// <summary>
        /// Fill Array[], based on position in data-stream.
        /// </summary>
        /// <param name="sourceArray">the array</param>
        /// <param name="offset">offset</param>
        /// <param name="outputArray">output array</param>
        private static void FillArray(ref byte[] sourceArray, int offset, ref uint[] outputArray)
        {
            // Locals
            int index = 0;

            // Iterate
            while (index < outputArray.Length)
            {
                // From Bytes[Offset + Index] read indivual uints
                outputArray[index] = BitConverter.ToUInt32(sourceArray, offset + index * sizeof(uint));                
                
                // Next
                index = index + 1;
            }
        }
    }
}
