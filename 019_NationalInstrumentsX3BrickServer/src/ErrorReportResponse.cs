/// <summary>
/// Error Message for streaming from the ServicesHost
/// </summary>
namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Error Message for streaming errors from the ServicesHost
    /// </summary>
    public class ErrorReportResponse : BrickServerResponse
    {
        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string Message { get; set; }
    }
}
