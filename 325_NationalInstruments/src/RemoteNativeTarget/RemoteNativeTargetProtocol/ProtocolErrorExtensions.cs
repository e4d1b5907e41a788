/*
 * Classifies and describes ProtocolError values for callers. IsSuccess treats only Success as
 * success, and GetUserVisibleErrorDescription maps each error to a localized string from
 * LocalizedStrings, logging and falling back to the internal-error text when a value has no case
 * of its own.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Extension methods for ProtocolError
    /// </summary>
    public static class ProtocolErrorExtensions
    {
        /// <summary>
        /// Is the protocol error a success
        /// </summary>
        /// <param name="error">The <see cref="ProtocolError"/></param>
        public static bool IsSuccess(this ProtocolError error)
        {
            // Any other value, including ErrorMask, counts as a failure.
            return error == ProtocolError.Success;
        }

        /// <summary>
        /// Gets the localized, user visible string representation of the protocol error code.
        /// </summary>
        /// <param name="error">The protocol error code.</param>
        /// <returns>Localized, user visible string that gives the reason for the protocol error code.</returns>
        public static string GetUserVisibleErrorDescription(this ProtocolError error)
        {
            // Each listed value has its own resource string, though some resource names differ
            // from the enum names, such as VerifierMismatch using the not-RT-protocol text and
            // ProtocolMismatch using the protocol-version-mismatch text.
            switch (error)
            {
                case ProtocolError.Success:
                    return LocalizedStrings.ProtocolErrorSuccessDescription;
                case ProtocolError.TcpConnectionFailed:
                    return LocalizedStrings.ProtocolErrorTcpConnectionFailedDescription;
                // Paired with a disconnected ClientStatus, this error marks an unexpected
                // disconnect, while NotConnected marks a client-initiated one.
                case ProtocolError.TcpConnectionLost:
                    return LocalizedStrings.ProtocolErrorTcpConnectionLostDescription;
                case ProtocolError.RequestDenied:
                    return LocalizedStrings.ProtocolErrorRequestDeniedDescription;
                case ProtocolError.IPDenied:
                    return LocalizedStrings.ProtocolErrorIPDeniedDescription;
                case ProtocolError.ProtocolMismatch:
                    return LocalizedStrings.ProtocolErrorProtocolVersionMismatchDescription;
                case ProtocolError.VerifierMismatch:
                    return LocalizedStrings.ProtocolErrorNotRTProtocolDescription;
                case ProtocolError.TooManyConnections:
                    return LocalizedStrings.ProtocolErrorTooManyConnectionsDescription;
                case ProtocolError.AppHasDebugConn:
                    return LocalizedStrings.ProtocolErrorAppHasDebugConnDescription;
                case ProtocolError.RemotePanelConnected:
                    return LocalizedStrings.ProtocolErrorRemotePanelConnectedDescription;
                case ProtocolError.ErrorMask:
                    return LocalizedStrings.ProtocolErrorErrorMaskDescription;
                case ProtocolError.LvVersionMismatch:
                    return LocalizedStrings.ProtocolErrorLvVersionMismatchDescription;
                case ProtocolError.AuthenticationDenied:
                    return LocalizedStrings.ProtocolErrorAuthenticationDeniedDescription;
                case ProtocolError.TargetProcessorMismatch:
                    return LocalizedStrings.ProtocolErrorTargetProcessorMismatchDescription;
                case ProtocolError.NotConnected:
                    return LocalizedStrings.ProtocolErrorNotConnected;
                // InternalError and the default case return the same text, so the returned string
                // alone cannot tell an explicit InternalError from an unmapped value.
                case ProtocolError.InternalError:
                    return LocalizedStrings.ProtocolErrorInternalErrorDescription;
                default:
                    // An unmapped value, such as one added to ProtocolError without a case here,
                    // is logged as an internal error together with the value, and the caller still
                    // gets a description.
                    Log.ReportErrorInternal(3868927532, "No localized string available for \"{0}\", did someone forget to update ProtocolError.cs?  Using Internal Error Description instead.", error);
                    return LocalizedStrings.ProtocolErrorInternalErrorDescription;
            }
        }
    }
}
