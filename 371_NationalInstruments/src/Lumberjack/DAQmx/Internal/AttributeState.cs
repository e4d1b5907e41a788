namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Defines AttributeState.
    /// </summary>
    internal enum AttributeState
    {
        /// <summary>
        /// Initializing.
        /// </summary>
        Initializing,

        /// <summary>
        /// NotVerified.
        /// </summary>
        NotVerified,

        /// <summary>
        /// Verifying.
        /// </summary>
        Verifying,

        /// <summary>
        /// Verified.
        /// </summary>
        Verified
    }
}
