namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Protocol client possible errors.
    /// </summary>
    /// <remarks>
    /// Bad form: Excepted from FXCop SA1602: EnumerationItemsMustBeDocumented.
    /// The entries of this file are specified in both huge form and short form,
    /// making the summary documentation overly redundant.
    /// </remarks>
    public enum ProtocolError
    {
        /// <summary>
        /// Success is the first member and so has the value zero; the other members each name a
        /// reason why a connection attempt or session failed.
        /// </summary>
        Success,
        InternalError,
        TcpConnectionFailed,
        TcpConnectionLost,
        RequestDenied,
        LvVersionMismatch,
        IPDenied,
        ProtocolMismatch,
        VerifierMismatch,
        TooManyConnections,
        AppHasDebugConn,
        RemotePanelConnected,
        ErrorMask,
        AuthenticationDenied,
        TargetProcessorMismatch,
        /// <summary>
        /// Probably just an inert error (and not actually indicitive of a warning) that indicates that when a "close-connection"
        /// was attempted (for which the host does not log info about); there was nothing to close.
        /// </summary>
        NotConnected
    }
}
