using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// The response class to DownloadFileToDeviceRequest.
    /// </summary>
    public class DownloadFileToDeviceResponse : BrickServerResponse
    {
        /// <summary>
        /// True if there was an error downloading the file to the brick.
        /// </summary>
        public bool Error { get; set; }
        /// <summary>
        /// True if the error was due to insufficient storage on the brick.
        /// </summary>
        public bool InsufficientStorage { get; set; }
        /// <summary>
        /// The code of the error that occurred.
        /// </summary>
        public int ErrorCode { get; set; }
    }
}
