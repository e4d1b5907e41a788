namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
    /// <summary>
    /// An enum that represents various levels of detail to use when logging output.
    /// </summary>
    public enum DebugOutputLevel
    {
        /// <summary>
        /// Used for general information.
        /// </summary>
        Inform,

        /// <summary>
        /// Used for dumping debugging information.
        /// </summary>
        Dump,

        /// <summary>
        /// Used for LabVIEW internal information.
        /// </summary>
        Internal,

        /// <summary>
        /// Used for indicating an unexpected situation.
        /// </summary>
        Warning,

        /// <summary>
        /// Used for assertion checks that lead to program termination.
        /// </summary>
        Abort,

        /// <summary>
        /// Used for debugging crashes.
        /// </summary>
        Crash
    }
}
