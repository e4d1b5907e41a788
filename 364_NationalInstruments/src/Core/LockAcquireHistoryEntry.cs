using System.Diagnostics;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This class stores a single lock acquire history. Each instance of this class will record the
    /// current stack trace at the time of construction and the name of the lock that was acquired,
    /// if <see cref="LockValidation.EnableVerbose"/> is true.
    /// </summary>
    public sealed class LockAcquireHistoryEntry
    {
        /// <summary>
        /// Constructor for the history entry.
        /// </summary>
        public LockAcquireHistoryEntry(IValidatableLock diagnosticLock)
        {
            // The stack is captured only in verbose mode, because building a StackTrace with file
            // information is expensive.
            if (LockValidation.EnableVerbose)
            {
                LockName = diagnosticLock.LockName;
                // Skipping one frame leaves this constructor out of the trace, so it starts at the
                // caller that acquired the lock.
                Stack = new StackTrace(1, true).ToString();
            }
        }

        /// <summary>
        /// The name of the lock that was acquired at this entry.
        /// Null if <see cref="LockValidation.EnableVerbose"/> is false.
        /// </summary>
        public string LockName { get; }

        /// <summary>
        /// The stack trace at the time of acquire for this history entry.
        /// Null if <see cref="LockValidation.EnableVerbose"/> is false.
        /// </summary>
        public string Stack { get; }
    }
}
