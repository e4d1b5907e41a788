using NationalInstruments.Core.Logging;

namespace NationalInstruments.Restricted.Core
{
    /// <summary>
    /// Asserts that hold while a temporary code path is in place; a failure goes to the global log's assert.
    /// </summary>
    public static class Compile
    {
        /// <summary>
        /// Asserts <paramref name="condition"/> in the global log; when it is false, <paramref name="message"/> is logged.
        /// </summary>
        public static void Assert(bool condition, string message)
        {
            Log.Assert(condition, message);
        }
    }
}
