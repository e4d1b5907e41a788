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
        PromptForPasskey
    }
}
