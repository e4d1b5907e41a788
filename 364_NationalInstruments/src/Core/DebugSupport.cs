using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Debugging support for tests.
    /// </summary>
    public static class DebugSupport
    {
        /// <summary>
        /// Gets or sets whether an internal error (a failed assert of the core log) also fails the running test: it
        /// is then reported as an error of <see cref="Logging.Log.Global"/>, which a test fails on.
        /// </summary>
        public static bool FailTestIfInternalErrorReported { get; set; }

        /// <summary>
        /// Called by the core log after it has reported an internal error.
        /// </summary>
        internal static void OnInternalErrorReported(Exception exception, string message)
        {
            if (FailTestIfInternalErrorReported)
            {
                Logging.Log.ReportError(exception, "Internal error: " + message);
            }
        }
    }
}
