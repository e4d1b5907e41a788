using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    /// <summary>
    /// Represents an error response.
    /// </summary>
    public class ErrorResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorResponse"/> class.
        /// </summary>
        /// <param name="error">The error to display to the user.</param>
        [JsonConstructor]
        public ErrorResponse(HttpError error)
        {
            // Used by Json.NET when deserializing, and also by callers that already have an
            // HttpError.
            Error = error;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorResponse"/> class.
        /// </summary>
        /// <param name="error">The error to display to the user.</param>
        public ErrorResponse(MessageBus.Error error)
        {
            // Converts a message-bus error into its HTTP form. The conversion itself is done by
            // the HttpError(MessageBus.Error) constructor.
            Error = new HttpError(error);
        }

        /// <summary>
        /// Gets the error to display to the user.
        /// </summary>
        public HttpError Error { get; }
    }
}
