using System.Diagnostics;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// An entry in the history which can be used for lock debugging.
    /// </summary>
    internal sealed class LockAcquireHistoryEntry
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagnosticLock">The diagnostic lock.</param>
        public LockAcquireHistoryEntry(IDiagnosticLock diagnosticLock)
        {
            // Name and stack are captured only in verbose mode; otherwise both stay null.
            if (LockDiagnostics.EnableVerbose)
            {
                LockName = diagnosticLock.LockName;
                // Skipping one frame leaves out this constructor, so the trace starts at the code
                // that created the entry; file and line information is requested.
                Stack = new StackTrace(1, true).ToString();
            }
        }

        /// <summary>
        /// The name of the lock
        /// </summary>
        public string LockName { get; }
        /// <summary>
        /// The stack trace when the lock as aquired
        /// </summary>
        public string Stack { get; }
    }
}
