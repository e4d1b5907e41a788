using NationalInstruments.Restricted.RemoteNativeTarget.Resources;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Extension methods for ClientStatus
    /// </summary>
    public static class ClientStatusExtensions
    {
        /// <summary>
        /// Tests if the status is one of the connected states
        /// </summary>
        /// <param name="status">The <see cref="ClientStatus"/></param>
        /// <returns>True if status is a connected status, otherwise false</returns>
        public static bool IsConnected(this ClientStatus status)
        {
            // Unresponsive still counts as connected, so callers treating it as disconnected must
            // test the state directly.
            return (status == ClientStatus.ConnectedButUnresponsive) ||
                   (status == ClientStatus.ConnectedAndTransmittingNormally);
        }

        /// <summary>
        /// Tests if the status is one of the disconnected states
        /// </summary>
        /// <param name="status">The <see cref="ClientStatus"/></param>
        /// <returns>True if status is a disconnected status, otherwise false</returns>
        public static bool IsDisconnected(this ClientStatus status)
        {
            // Uninitialized is grouped with Disconnected, so a client that never connected reports
            // as disconnected.
            return (status == ClientStatus.Disconnected) ||
                   (status == ClientStatus.Uninitialized);
        }

        /// <summary>
        /// Tests if the <see cref="ClientStatus"/> also corresponds to an unexpected disconnection from the target.
        /// </summary>
        /// <param name="status">The <see cref="ClientStatus"/>.</param>
        /// <param name="error">The <see cref="ProtocolError"/> </param>
        /// <returns>True if the status and error correspond to an unexpected disconnection.</returns>
        public static bool IsUnexpectedDisconnect(this ClientStatus status, ProtocolError error)
        {
            // Requires both a disconnected status and a lost TCP connection; a disconnect carrying
            // any other error is not treated as unexpected.
            return status.IsDisconnected() && error == ProtocolError.TcpConnectionLost;
        }

        /// <summary>
        /// Tests if the <see cref="ClientStatus"/> also corresponds to a client initiated disconnection from the target.
        /// </summary>
        /// <param name="status">The <see cref="ClientStatus"/>.</param>
        /// <param name="error">The <see cref="ProtocolError"/> </param>
        /// <returns>True if the status and error correspond to a client initiated disconnection.</returns>
        public static bool IsClientInitiatedDisconnect(this ClientStatus status, ProtocolError error)
        {
            // A disconnected status paired with NotConnected marks a disconnect the client itself
            // asked for.
            return status.IsDisconnected() && error == ProtocolError.NotConnected;
        }

        /// <summary>
        /// Tests if the status is neither connected or disconnected
        /// </summary>
        /// <param name="status">The <see cref="ClientStatus"/></param>
        /// <returns>True if the status is neither connected or disconnect, otherwise false.</returns>
        public static bool IsTransitioning(this ClientStatus status)
        {
            // Whatever is neither connected nor disconnected, such as NegotiatingConnection or
            // ShuttingDownConnection, counts as transitioning.
            return !status.IsConnected() && !status.IsDisconnected();
        }

        /// <summary>
        /// Gets a localized user visible string representation of the ConnectnionStatus.
        /// </summary>
        /// <param name="status">The connection status.</param>
        /// <returns>Localized user visible string representation of the ConnectnionStatus.</returns>
        public static string GetUserVisibleStatusDescription(this ClientStatus status)
        {
            switch (status)
            {
                case ClientStatus.Disconnected:
                    return LocalizedStrings.ClientStatusDisconnectedDescription;
                case ClientStatus.NegotiatingConnection:
                    return LocalizedStrings.ClientStatusNegotiatingConnectionDescription;
                case ClientStatus.ConnectedAndTransmittingNormally:
                    return LocalizedStrings.ClientStatusConnectedAndTransmittingNormallyDescription;
                case ClientStatus.ConnectedButUnresponsive:
                    return LocalizedStrings.ClientStatusConnectedButUnresponsiveDescription;
                case ClientStatus.ShuttingDownConnection:
                    return LocalizedStrings.ClientStatusShuttingDownConnectionDescription;
                // Uninitialized and any value not listed here share the uninitialized description.
                default:
                    return LocalizedStrings.ClientStatusUninitializedDescription;
            }
        }
    }
}
