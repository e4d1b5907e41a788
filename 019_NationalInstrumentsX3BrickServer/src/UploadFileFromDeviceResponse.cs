using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This response object contains the file data uploaded from the brick and whether
    /// or not the file request resulted in an error.
    /// </summary>
    public class UploadFileFromDeviceResponse : BrickServerResponse
    {
        /// <summary>
        /// The file data that was uploaded.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "False Positive")]
        public byte[] Data { get; set; }
        /// <summary>
        /// Determines whether or not the file fetched resulted in an error.
        /// </summary>
        public bool Error { get; set; }
    }
}
