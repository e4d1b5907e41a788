using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Shows the messages and assertion failures of the debug support.
    /// </summary>
    public interface IDebugHost
    {
        /// <summary>
        /// Gets the messages logged to the host, oldest first (the output window lists them).
        /// </summary>
        IEnumerable<IDebugMessage> Messages { get; }

        void LogMessage(IDebugMessage message);

        void DisplayDebugAssert(string message, Action<DebugAssertResult> displayComplete);
    }
}
