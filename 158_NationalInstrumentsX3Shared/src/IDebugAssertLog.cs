namespace NationalInstruments.X3.Shared
{
    /// <summary>
    /// This interface is provided to tell the X3Log to issue Debug.Assert when the Fatal log level is triggered.
    /// This currently only on affects 3 types; log errors, log warnings, and log fatal.
    /// </summary>
    // Note(DEVSUPPORT-2512):this interface exists because the DebugAssert logging is important, but, the code is only accessible in General-X3.Common, which doesn't build for Mac.
    public interface IDebugAssertLog
    {
        /// <summary>
        /// A Debug Assert Log failure
        /// </summary>
        /// <param name="assertion">If this is false, a Debug Assert is issued.</param>
        /// <param name="message">Message to print for the debug assertion.</param>
        void DebugLogAssert(bool assertion, string message);
    }
}
