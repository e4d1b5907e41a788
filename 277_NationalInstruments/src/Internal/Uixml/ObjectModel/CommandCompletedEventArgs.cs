using System;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    ///  Contains the arguments sent with the Completed event
    /// </summary>
    public class CommandCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new CommandCompletedEventArgs
        /// </summary>
        /// <param name="errorCode">Error code returned from the command if applicable.</param>
        /// <param name="detailedResults">Any additional details to be returned from the command if applicable.</param>
        /// <param name="userData">User data to track information between command completion and the completed event.</param>
        public CommandCompletedEventArgs(int errorCode, string detailedResults, object userData)
        {
            // Values are fixed here; the setters are private, so every handler of the Completed
            // event sees the same result.
            ErrorCode = errorCode;
            DetailedResults = detailedResults;
            // UserData is passed through as given, and this class never reads or casts it.
            UserData = userData;
        }

        /// <summary>
        /// Gets the resulting value of the action.  Returns a non-zero error code if there was an error.
        /// </summary>
        public int ErrorCode { get; private set; }

        /// <summary>
        /// Gets any additional details returned from the command.
        /// </summary>
        public string DetailedResults { get; private set; }

        /// <summary>
        ///  Gets the user data that was passed along with the command completing.
        /// </summary>
        public object UserData { get; private set; }
    }
}
