using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Log that can emit WriteLines, Diagnostics, and Error messages, and be organized hierarchically.
    /// </summary>
    /// <threadsafety static="true" instance="true" />
    public abstract class CoreEventLog
    {
        /// <summary>
        /// Gets the fully qualified name of this log.
        /// </summary>
        public abstract string FullName
        {
            // For a child log, the full name is expected to include its parent's names, while Name
            // holds only the simple name.
            get;
        }

        /// <summary>
        /// Gets the name of this log.
        /// </summary>
        public abstract string Name
        {
            get;
        }

        /// <summary>
        /// Gets the parent log.
        /// </summary>
        /// <remarks>
        /// Returns null if this is a root log.
        /// </remarks>
        public abstract CoreEventLog Parent
        {
            get;
        }

        /// <summary>
        /// Gets the children.
        /// </summary>
        public abstract ReadOnlyCollection<CoreEventLog> Children
        {
            // Read-only, so children can only be added through AddChildLog.
            get;
        }

        /// <summary>
        /// Add a child log.
        /// </summary>
        /// <param name="name">The simple name of the child. Must consist only of valid characters.</param>
        /// <returns>The new child log.</returns>
        public abstract CoreEventLog AddChildLog(string name);

        /// <summary>
        /// Add a child log whose write lines are enabled or not.
        /// </summary>
        /// <param name="name">The simple name of the child. Must consist only of valid characters.</param>
        /// <param name="writeLineEnabled">Whether the child's write lines are enabled.</param>
        /// <returns>The new child log.</returns>
        public CoreEventLog AddChildLog(string name, bool writeLineEnabled)
        {
            var child = AddChildLog(name);
            child.WriteLineEnabled = writeLineEnabled;
            return child;
        }

        /// <summary>
        /// Add a child log.
        /// </summary>
        /// <param name="log">The new child log to add.</param>
        /// <returns>The log passed in if it is successfully added.</returns>
        public abstract CoreEventLog AddChildLog(CoreEventLog log);

        /// <summary>
        /// Fired when a line is appended.
        /// </summary>
        public abstract event EventHandler<LineAppendedEventArgs> LineAppended;

        /// <summary>
        /// Fired when an error is logged.
        /// </summary>
        public abstract event EventHandler<ErrorReportedEventArgs> ErrorReported;

        /// <summary>
        /// Fired when usage is reported.
        /// </summary>
        public abstract event EventHandler<UsageReportedEventArgs> UsageReported;

        /// <summary>
        /// Gets or sets a value indicating whether write lines are enabled, setting this
        /// property sets it for the log and all child logs that do not have an explicit value.
        /// </summary>
        /// <remarks>
        /// Write lines are no-ops unless the DEBUG or ENABLE_LOGGING symbol is defined in the file
        /// that calls the method and this value is true.
        /// </remarks>
        public abstract bool WriteLineEnabled
        {
            // The value set here passes down to every child log that has no explicit value of its
            // own.
            get; set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether stack traces are not attached to error messages, setting this
        /// property sets it for the log and all child logs that do not have an explicit value.
        /// </summary>
        public abstract bool PreventErrorsFromHavingStackTraces
        {
            // Like WriteLineEnabled, this value passes down to child logs that have no explicit
            // setting.
            get; set;
        }

        /// <summary>
        /// Writes a diagnostic line to various logs.
        /// </summary>
        /// <remarks>
        /// Calls are removed unless DEBUG or ENABLE_LOGGING is defined.
        /// </remarks>
        /// <param name="message">The message to log, must not be <c>null</c>.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Logging functions should not be static.")]
        [Conditional("DEBUG")]
        [Conditional("ENABLE_LOGGING")]
        public abstract void WriteLine(string message);

        /// <summary>
        /// Log an error that is not publicly discoverable.
        /// </summary>
        /// <param name="errorId">The error id to log.</param>
        /// <param name="exception">The exception to log.</param>
        /// <param name="message">The message to log for this error.</param>
        public abstract void LogError(uint errorId, Exception exception, string message);

        /// <summary>
        /// Reports usage
        /// </summary>
        /// <param name="key">A key for the usage data.</param>
        /// <param name="value">A value for the usage data.</param>
        /// <param name="uniqueIdentifier">An identifier for the usage.</param>
        /// <param name="usageDetail">The use case of the unique identifier.</param>
        public abstract void ReportUsage(string key, string value, string uniqueIdentifier, UsageDetail usageDetail);

        /// <summary>
        /// Report an internal error.
        /// </summary>
        /// <param name="errorId">The error id to log.</param>
        /// <param name="exception">The exception to log.</param>
        /// <param name="message">The message to log for this error.</param>
        public abstract void ReportErrorInternal(uint errorId, Exception exception, string message);

        /// <summary>
        /// Report an error to the user.
        /// </summary>
        /// <param name="errorId">The error id to log.</param>
        /// <param name="exception">The exception to log.</param>
        /// <param name="message">The message to log for this error.</param>
        public abstract void ReportError(uint errorId, Exception exception, string message);

        /// <summary>
        /// Reports an internal error with <paramref name="errorId"/> to this log when <paramref name="condition"/> is false
        /// (133's conversion manager).
        /// </summary>
        public void Assert(uint errorId, bool condition, string message)
        {
            if (!condition)
            {
                ReportErrorInternal(errorId, null, message);
            }
        }

        /// <summary>
        /// Reports an internal error to this log when <paramref name="condition"/> is false (313's native execution library).
        /// </summary>
        public void Assert(bool condition, string message)
        {
            if (!condition)
            {
                ReportErrorInternal(0, null, message);
            }
        }

        /// <summary>
        /// Reports an error to the user with a message and no id or exception (313's native execution library).
        /// </summary>
        public void ReportError(string message)
        {
            ReportError(0, null, message);
        }

        /// <summary>
        /// Reports an error to the user with a message and the exception that caused it, no id (313's native execution library).
        /// </summary>
        public void ReportError(string message, Exception exception)
        {
            ReportError(0, exception, message);
        }

        /// <summary>
        /// Reports an exception to the user under an error id, with the exception's message (313's native execution target).
        /// </summary>
        public void ReportError(uint errorId, Exception exception)
        {
            ReportError(errorId, exception, exception?.Message);
        }

        /// <summary>
        /// Reports an error to the user under an error id, with a message and no exception (the conversion tool's start).
        /// </summary>
        public void ReportError(uint errorId, string message)
        {
            ReportError(errorId, null, message);
        }

        /// <summary>
        /// Increments a counter of the logger.
        /// </summary>
        /// <param name="key">A unique id for the count.</param>
        /// <param name="counterToUse">The type of counter to use.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "counter", Justification = "Has long standing usage and makes XML configuration easier to understand.")]
        public abstract void IncrementCounter(string key, CounterType counterToUse);

        /// <summary>
        /// Flush all known counters.
        /// </summary>
        public abstract void FlushCounters();

        /// <summary>
        /// Register a product name.
        /// </summary>
        /// <param name="productName">Product name to use in reporting.</param>
        public abstract void RegisterProductName(string productName);

        /// <summary>
        /// Gets the product name.
        /// </summary>
        /// <remarks><see cref="RegisterProductName"/></remarks>
        public abstract string ProductName
        {
            // This holds whatever RegisterProductName last stored, as implemented by the concrete
            // log.
            get;
        }
    }
}
