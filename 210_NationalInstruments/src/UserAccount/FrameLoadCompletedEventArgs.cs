namespace NationalInstruments.UserAccount
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Event arguments for the frame completed event.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FrameLoadCompletedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the FrameLoadCompletedEventArgs class.
        /// </summary>
        /// <param name="frameId">The frameId of the frame that was loaded.</param>
        /// <param name="loadedPath">The path the frame loaded.</param>
        /// <param name="isPrimaryFrame">Indicates whether or not this is the primary frame.</param>
        /// <param name="statusCode">The http response code.</param>
        /// <param name="headers">The response headers.</param>
        public FrameLoadCompletedEventArgs(int frameId, string loadedPath, bool isPrimaryFrame, int statusCode, Dictionary<string, string> headers)
        {
            // The browser control always passes frame id 0 and primary true, since it does not
            // track frames.
            FrameId = frameId;
            LoadedPath = loadedPath;
            PrimaryFrame = isPrimaryFrame;
            StatusCode = statusCode;
            // The dictionary is stored as given, not copied.
            Headers = headers;
        }

        /// <summary>
        /// Gets the frame Id.
        /// </summary>
        public int FrameId { get; private set; }

        /// <summary>
        /// Gets the loaded path.
        /// </summary>
        public string LoadedPath { get; private set; }
        
        /// <summary>
        /// Gets a value indicating whether this is the primary frame.
        /// </summary>
        public bool PrimaryFrame { get; private set; }

        /// <summary>
        /// Gets the http response status.
        /// </summary>
        public int StatusCode { get; private set; }

        /// <summary>
        /// Gets the response headers.
        /// </summary>
        public Dictionary<string, string> Headers { get; private set; }
    }
}
