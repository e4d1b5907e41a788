using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Shows the messages and assertion failures of the debug support.
    /// </summary>
    public interface IDebugHost
    {
        void LogMessage(IDebugMessage message);

        void DisplayDebugAssert(string message, Action<DebugAssertResult> displayComplete);
    }
}
