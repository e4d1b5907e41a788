using NationalInstruments.Core;

namespace NationalInstruments
{
    /// <summary>
    /// Tells the code whether it runs under tests, and which self-checks are on. Test set-up sets
    /// these; the application leaves them off.
    /// </summary>
    public static class GlobalTestingState
    {
        /// <summary>
        /// Whether the code runs under tests.
        /// </summary>
        public static bool IsInTestCode { get; set; }

        /// <summary>
        /// Whether the tests want work that normally runs asynchronously to finish synchronously.
        /// </summary>
        public static bool IsInSynchronousTestCode { get; set; }

        /// <summary>
        /// Whether the code runs under tests or under a debugger: the extra checks and logs meant for development run then.
        /// </summary>
        public static bool IsDebugOrTestCode => IsInTestCode || System.Diagnostics.Debugger.IsAttached;

        /// <summary>
        /// Whether every self-check is on.
        /// </summary>
        public static bool AllSanityChecksEnabled { get; set; }

        /// <summary>
        /// The self-checks that are on, besides those that <see cref="AllSanityChecksEnabled"/> turns on.
        /// </summary>
        public static SanityChecks EnabledSanityChecks { get; set; }

        /// <summary>
        /// The dispatcher that tests use as the UI dispatcher.
        /// </summary>
        public static PlatformDispatcher UIDispatcherForTests { get; set; }

        /// <summary>
        /// Whether the self-checks of the given level are on.
        /// </summary>
        public static bool SanityChecksEnabled(SanityChecks checks)
        {
            return AllSanityChecksEnabled || (EnabledSanityChecks & checks) == checks;
        }
    }
}
