using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// The request class for sending a single file to a device.
    /// </summary>
    /// <remarks>
    /// The device must be in download mode (see DownloadModeRequest).
    /// </remarks>
    public class DownloadFileToDeviceRequest : BrickServerRequest
    {
        /// <summary>
        /// The storage location on the computer. Should be null for files
        /// on the brick.
        /// </summary>
        public FileStorageLocation? StorageLocation { get; set; }
        /// <summary>
        /// The path of the file to download.
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// The data in the file.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "False Positive")]
        public byte[] Data { get; set; }
        /// <summary>
        /// True if an existing file of the same name
        /// should be overwritten
        /// </summary>
        public bool Overwrite { get; set; }
    }
}
