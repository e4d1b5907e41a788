/*
 * Fixed message texts held as constants; the exception builder uses ArgumentNull,
 * ArgumentOutOfRange, InvalidInstrumentHandle and ObjectDisposed as the messages of the framework
 * exceptions it makes.
 */
namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    /// <summary>
    /// The texts of the driver's own messages and of the labels it puts in front of warning and error details.
    /// </summary>
    internal static class DCPowerResourceString
    {
        /// <summary>
        /// The exception builder pairs this with the parameter name, which the framework adds to
        /// the message, so the text itself names no parameter.
        /// </summary>
        internal const string ArgumentNull = "Value cannot be null.";

        internal const string ArgumentOutOfRange = "Value is out of range.";

        internal const string ErrorQueryNotSupported = "Error query is not supported by this driver.";

        internal const string Guid = "Guid";

        internal const string InvalidIAsyncResult = "The IAsyncResult object was not returned by the corresponding begin method of this session.";

        internal const string InvalidInstrumentHandle = "The instrument handle is not a valid session of this driver.";

        internal const string IviDCPwrExtensionGroupsNotSupported = "The IviDCPwr extension groups are not supported by this driver.";

        internal const string Message = "Message";

        internal const string ObjectDisposed = "The session has been closed.";

        internal const string WarningCode = "Warning code";

        internal const string WarningMessagePrefix = "ZalvaRen warning";
    }
}
