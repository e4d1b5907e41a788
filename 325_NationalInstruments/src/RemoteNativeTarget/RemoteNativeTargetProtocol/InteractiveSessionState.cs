namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// State value that defines the state of an interactive session
    /// </summary>
    public enum InteractiveSessionState
    {
        /// <summary>
        /// There is no session at this time
        /// </summary>
        NoSession,
        /// <summary>
        /// The target has recently unmet error conditions (and may exhibit other incongruities through this
        /// state).
        /// </summary>
        Unstable,
        /// <summary>
        /// The communications manager is in the midst of trying to establish a connection.
        /// </summary>
        EstablishingSession,
        /// <summary>
        /// All connections are fully-established and communication is occuring normally.
        /// </summary>
        TransmittingNormally,
        /// <summary>
        /// All connections are fully-established, all messages have been handled, and the next stage is done and stable.
        /// </summary>
        Idle,
    }
}
