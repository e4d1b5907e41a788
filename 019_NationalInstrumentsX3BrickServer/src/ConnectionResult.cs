namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This enumeration holds the results of trying to connect.
    /// Failure indicates a problem with the transport. 
    /// ProtocolFailure indicates falure during the handshake 
    /// with the brick.
    /// </summary>
    public enum ConnectionResult
    {
        /// <summary>
        /// Successfully connected.
        /// </summary>
        Success,
        /// <summary>
        /// Failed to connect.
        /// </summary>
        Failure,
        /// <summary>
        /// Failure during the handshake
        /// </summary>
        ProtocolFailure,
        /// <summary>
        /// The brick requested a bluetooth passkey
        /// </summary>
        PromptForPasskey,
        // Written new: the results the X3 editor's device model (077) handles and this enumeration lacked.
        /// <summary>
        /// The brick was found on another transport than the one asked for
        /// </summary>
        AvailableTransportMismatch,
        /// <summary>
        /// The result is not known
        /// </summary>
        Unknown
    }
}
