namespace NationalInstruments.Core.Logging
{
    /// <summary>
    /// Wires up default event handlers to the global log.
    /// </summary>
    public static class DefaultLoggingConfiguration
    {
        /// <summary>
        /// Sets up the default event handlers that get added to the logs.
        /// </summary>
        public static void Setup()
        {
            // Log.Global must be a Log instance; any other ILog makes this cast throw
            // InvalidCastException.
            if (((Log)Log.Global).HasEventListeners)
            {
                // Don't do anything here since it might interfere with their logging mechanism.
                return;
            }

            // Reached only when the global log has no listeners, so these three handlers become
            // its only subscribers.
            Log.Global.LineAppended += DefaultLineAppended;
            Log.Global.AssertionFailed += DefaultAssertionFailed;
            Log.Global.ErrorReported += DefaultErrorReported;
        }

        /// <summary>
        /// Performs cleanup code before exiting.
        /// </summary>
        public static void Cleanup()
        {
        }

        /// <summary>
        /// Default event handler for when a line is appended to the log.
        /// </summary>
        public static void DefaultLineAppended(object sender, LineAppendedEventArgs e)
        {
        }

        /// <summary>
        /// Default event handler for when an assert fails.
        /// </summary>
        public static void DefaultAssertionFailed(object sender, AssertionFailedEventArgs e)
        {
        }

        /// <summary>
        /// Default event handler for when an error is reported.
        /// </summary>
        public static void DefaultErrorReported(object sender, ErrorReportedEventArgs e)
        {
        }
    }
}
