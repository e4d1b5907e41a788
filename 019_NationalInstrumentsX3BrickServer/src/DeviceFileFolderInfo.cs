using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This class represents the file from device.
    /// </summary>
    public class DeviceFileFolderInfo
    {
        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is a folder.
        /// </summary>
        public bool IsFolder { get; set; }

        /// <summary>
        /// Gets or sets the size of the file.
        /// </summary>
        public int FileSize { get; set; }

        /// <summary>
        /// Can be null if files are not readonly. Otherwise, it is a md5 hash
        /// of the file as it exists on the brick.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "This is a byte array to match the signature in System.Security.Cryptography.MD5")]
        public byte[] FileChecksum { get; set; }

        /// <summary>
        /// Only set if the file is a readonly file on the brick.
        /// </summary>
        public bool ReadOnly { get; set; }
    }
}
