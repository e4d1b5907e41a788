namespace NationalInstruments.Restricted.CCode.Modeling
{
    /// <summary>
    /// Error code types.
    /// </summary>
    internal enum CErrorEnum
    {
        /// <summary>
        /// Memory allocation failed.
        /// </summary>
        CouldNotAllocateMemory = 2,

        /// <summary>
        /// Runtime exception occurred.
        /// </summary>
        UnhandledExceptionOccurred = 1138,

        /// <summary>
        /// C node execution aborted
        /// </summary>
        AbortedCNode = 1039
    }
}
