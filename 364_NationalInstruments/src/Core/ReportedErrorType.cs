namespace NationalInstruments.Core
{
    /// <summary>
    /// Type of error to report. Combines both exception category (Standard or Internal) and exception severity level (Crash, Silent).
    /// </summary>
    public enum ReportedErrorType
    {
        /// <summary>Report a standard error.</summary>
        Standard = 0,

        /// <summary>Report an internal error. This should only be used for internal errors, such
        /// as exceptions from within NIExceptionHandler or EventLog that indicate internal
        /// problems with the application.</summary>
        Internal,

        /// <summary>Report an internal error silently (just put it in the log.)</summary>
        Silent,

        /// <summary>Report an internal error and crash immediately.</summary>
        Crash,

        // Named by the conversion tool's start, which ends the process on either: an error the application can't go on
        // after, and an exception that nothing handled.
        FatalError,
        UnhandledException
    }
}
