namespace NationalInstruments.UserAccount
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Event arguments for the fail load event.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FailLoadEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the FailLoadEventArgs class.
        /// </summary>
        /// <param name="frameId">The frameId of the frame that failed to load.</param>
        /// <param name="loadedPath">The path the frame attempted to load.</param>
        /// <param name="isPrimaryFrame">Indicates whether or not this is the primary frame.</param>
        /// <param name="errorMessage">The error message.</param>
        public FailLoadEventArgs(int frameId, string loadedPath, bool isPrimaryFrame, string errorMessage)
        {
            // ErrorMessage is empty when raised from OnNavigateError.
            FrameId = frameId;
            LoadedPath = loadedPath;
            PrimaryFrame = isPrimaryFrame;
            ErrorMessage = errorMessage;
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
        /// Gets the error message.
        /// </summary>
        public string ErrorMessage { get; private set; }
    }
}
