using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.Core.Logging
{
    /// <summary>
    /// A set of extensions and utilities that ease the use logging in debug scenarios.
    /// </summary>
    public static class LogExtensions
    {
        #region Fields
        /// <summary>
        /// Defines the message that users will see if they caught an exception that we didn't anticipate.
        /// </summary>
        public static readonly string UnhandledExceptionErrorMessage = "An unexpected error has occurred.";

        /// <summary>
        /// Defines the message that users will see if they perform an assert with no message.
        /// </summary>
        public static readonly string AssertionFailedMessage = "<Unspecified Failure Message>";

        /// <summary>
        /// Defines a string prefix that can be used to identify measureament lines to a log parser.
        /// </summary>
        public static readonly string MeasurementLinePrefix = "MEASUREMENT: ";
        #endregion

        #region Constructor

        /// <summary>
        /// Creates and returns a child log from the parent log and allows specification of the child's WriteLineEnabled state.
        /// </summary>
        /// <param name="log">The parent log.</param>
        /// <param name="name">The child log's name.</param>
        /// <param name="writeLineEnabled">If true, the log created by the call will be enabled. Otherwise, it will be disabled.</param>
        /// <returns>The new child log.</returns>
        public static ILog AddChildLog(this ILog log, string name, bool writeLineEnabled)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            ILog child = log.AddChildLog(name);
            // Overrides whatever enabled state AddChildLog gave the child.
            child.WriteLineEnabled = writeLineEnabled;
            return child;
        }

        /// <summary>
        /// Creates and returns a child log from the parent log and initializes the WriteLineEnabled state of the child log to
        /// true if the debugger is attached and false if it is not.
        /// </summary>
        /// <param name="log">The parent log.</param>
        /// <param name="name">The child log's name.</param>
        /// <returns>The new child log.</returns>
        public static ILog AddChildLogAndEnableIfDebugging(this ILog log, string name)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            ILog child = log.AddChildLog(name);
            // Read once at creation; attaching or detaching a debugger later does not change the
            // child's state.
            child.WriteLineEnabled = System.Diagnostics.Debugger.IsAttached;
            return child;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Gets the hierarchy of logs starting at the specified log and including all parents.
        /// </summary>
        /// <param name="log">Log to start the path at.</param>
        /// <returns>The sequence containing the current log and all parent logs.</returns>
        public static IEnumerable<ILog> GetHierarchy(this ILog log)
        {
            // Because this is an iterator, the null check runs only when enumeration starts, not
            // at the call.
            Verifier.VerifyArgumentIsNotNull(log, "log");
            ILog currentLog = log;
            // The sequence starts with the log itself and ends with the root, whose Parent is
            // null.
            while (currentLog != null)
            {
                yield return currentLog;
                currentLog = currentLog.Parent;
            }
        }

        #endregion

        #region Values

        /// <summary>
        /// Writes a blank line to the specified logger.
        /// </summary>
        /// <param name="log">Log to write a blank line to.</param>
        public static void WriteLine(this ILog log)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            log.WriteLine(string.Empty);
        }

        /// <summary>
        /// Writes a message containing a value to the log.
        /// </summary>
        /// <param name="log">Log to write a value to.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteLine(this ILog log, object value)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            // Checking the flag first skips the ToString call when the log is disabled.
            if (log.WriteLineEnabled)
            {
                // A null value is written as "(null)" rather than as an empty line.
                string message = value == null ? "(null)" : value.ToString();
                log.WriteLine(message);
            }
        }

        /// <summary>
        /// Writes a formatted string message to the log using the invariant culture for formatting. This method provides the behavior
        /// of String.Format() with the culture as CultureInfo.InvariantCulture.
        /// </summary>
        /// <param name="log">Log to write a formatted value to.</param>
        /// <param name="format">Format to print the message in. Items in the format appear as "{index[,padding][:formatString]}".</param>
        /// <param name="args">Arguments to format in the string.</param>
        public static void WriteLine(this ILog log, string format, params object[] args)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            if (log.WriteLineEnabled)
            {
                // The format must be a valid composite format: literal braces must be doubled and
                // every index must exist in args, or FormatException is thrown. Formatting happens
                // only when the log is enabled.
                string message = string.Format(CultureInfo.InvariantCulture, format, args);
                log.WriteLine(message);
            }
        }

        /// <summary>
        /// Writes a message containing list of values to the log
        /// </summary>
        /// <param name="log">Log to write a value to.</param>
        /// <param name="values">Values to write.</param>
        public static void WriteValues(this ILog log, params object[] values)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            if (log.WriteLineEnabled)
            {
                // Example: WriteValues(1, "a", 2) writes "1 | a | 2"; only a null array itself
                // writes "(null)".
                string message = (values == null) ? "(null)" : string.Join(" | ", values);
                log.WriteLine(message);
            }
        }

        /// <summary>
        /// Writes a property to the log.
        /// </summary>
        /// <param name="log">Log to write a message to.</param>
        /// <param name="name">Name of the property.</param>
        /// <param name="value">Value of the property.</param>
        public static void WriteProperty(this ILog log, string name, object value)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
            if (log.WriteLineEnabled)
            {
                string message = (value == null) ? "(null)" : value.ToString();
                // Example: WriteProperty("Count", 3) writes "Count = 3"; a null value writes
                // "Count = (null)".
                log.WriteLine("{0} = {1}", name, message);
            }
        }

        /// <summary>
        /// Writes a list property to the log.
        /// </summary>
        /// <param name="log">Log to write a message to.</param>
        /// <param name="name">Name of the list property.</param>
        /// <param name="list">List as the property value.</param>
        public static void WriteListProperty<T>(this ILog log, string name, IEnumerable<T> list)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
            if (log.WriteLineEnabled)
            {
                string message = (list == null) ? "(null)" : string.Join(", ", list);
                // Example: a list of 1, 2, 3 named "Ids" writes "Ids = [1, 2, 3]"; an empty list
                // writes "Ids = []" and a null list "Ids = [(null)]".
                log.WriteProperty(name, '[' + message + ']');
            }
        }

        #endregion

        #region Tracking

        /// <summary>
        /// Starts tracking the entry and exit of point of a method using the ability of the C# 'using' operator to indirectly clean up
        /// code using the IDisposable interface.
        /// </summary>
        /// <param name="log">Log to track entry and exit with.</param>
        /// <param name="name">Name of the method to track.</param>
        /// <example>
        /// <code>
        /// using (_log.TrackEnterAndExit("Decorate"))
        /// {
        ///     // Method body.
        /// }
        /// </code>
        /// </example>
        public static IDisposable TrackEnterAndExit(this ILog log, string name)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            // Whether an exit line is written is decided once at entry, so a log enabled inside
            // the block writes no exit line.
            if (log.WriteLineEnabled)
            {
                log.WriteLine("Entering: " + name);
                return new DisposeAction(() => log.WriteLine("Exiting: " + name));
            }
            return DisposeAction.DisabledInstance;
        }

        #endregion

        #region Pretty Printing

        /// <summary>
        /// Pretty-prints a value by recursively analyzing its properties until a certain depth is reached.
        /// </summary>
        /// <param name="log">Log to pretty-print the value to.</param>
        /// <param name="value">Value to pretty-print.</param>
        public static void PrettyPrintSuperSlow(this ILog log, object value)
        {
            // Defaults: multi-line output, one level of members, public members only.
            log.PrettyPrintSuperSlow(value, false, 1, false);
        }

        /// <summary>
        /// Pretty-prints a value by recursively analyzing its properties until a certain depth is reached.
        /// </summary>
        /// <param name="log">Log to pretty-print the value to.</param>
        /// <param name="value">Value to pretty-print.</param>
        /// <param name="singleLine">If true, pretty-prints in a single line. Otherwise, pretty-prints in multiple lines.</param>
        /// <param name="recursiveDepth">Depth of recursion when pretty-printing.</param>
        /// <param name="includePrivateMembers">If true, pretty-prints the private members. Otherwise, pretty-prints only public members.</param>
        public static void PrettyPrintSuperSlow(this ILog log, object value, bool singleLine, int recursiveDepth, bool includePrivateMembers)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            // A depth of 0 prints only the value itself as a leaf; 1 also prints the top object's
            // members, each as a leaf.
            if (recursiveDepth < 0) { throw new ArgumentOutOfRangeException("recursiveDepth"); }

            if (log.WriteLineEnabled)
            {
                // Rendering happens only when enabled, since reflecting over every member is
                // costly.
                log.WriteLine(PrettyPrinter.PrettyPrint(value, singleLine, recursiveDepth, includePrivateMembers));
            }
        }

        /// <summary>
        /// Pretty-prints a value by recursively analyzing its properties until a certain depth is reached.
        /// </summary>
        /// <param name="log">Log to pretty-print the value to.</param>
        /// <param name="name">Name of what is being pretty-printed.</param>
        /// <param name="value">Value to pretty-print.</param>
        public static void PrettyPrintSuperSlow(this ILog log, string name, object value)
        {
            log.PrettyPrintSuperSlow(name, value, false, 1, false);
        }

        /// <summary>
        /// Pretty-prints a value by recursively analyzing its properties until a certain depth is reached.
        /// </summary>
        /// <param name="log">Log to pretty-print the value to.</param>
        /// <param name="name">Name of what is being pretty-printed.</param>
        /// <param name="value">Value to pretty-print.</param>
        /// <param name="singleLine">If true, pretty-prints in a single line. Otherwise, pretty-prints in multiple lines.</param>
        /// <param name="recursiveDepth">Depth of recursion when pretty-printing.</param>
        /// <param name="includePrivateMembers">If true, pretty-prints the private members. Otherwise, pretty-prints only public members.</param>
        public static void PrettyPrintSuperSlow(this ILog log, string name, object value, bool singleLine, int recursiveDepth, bool includePrivateMembers)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            // Unlike the unnamed overload, this one requires a non-empty name.
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
            if (recursiveDepth < 0) { throw new ArgumentOutOfRangeException("recursiveDepth"); }

            if (log.WriteLineEnabled)
            {
                log.WriteProperty(name, PrettyPrinter.PrettyPrint(value, singleLine, recursiveDepth, includePrivateMembers));
            }
        }

        #endregion

        #region Errors

        /// <summary>
        /// Reports an error to the log.
        /// </summary>
        /// <param name="log">Log to report an error to.</param>
        /// <param name="exception">Exception to report.</param>
        public static void ReportError(this ILog log, Exception exception)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            // The fixed UnhandledExceptionErrorMessage becomes the report text, not the
            // exception's own message; the exception travels alongside it.
            log.ReportError(exception, UnhandledExceptionErrorMessage);
        }

        /// <summary>
        /// Reports an error to the log.
        /// </summary>
        /// <param name="log">Log to report an error to.</param>
        /// <param name="message">Error message.</param>
        public static void ReportError(this ILog log, string message)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            // Passes a null exception, so the report carries only the message.
            log.ReportError(null, message);
        }

        #endregion

        #region Assertions

        /// <summary>
        /// Assert if a condition is met.
        /// </summary>
        /// <param name="log">Log to the assert to.</param>
        /// <param name="condition">Condition to check.</param>
        public static void Assert(this ILog log, bool condition)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            // Without a message the failure is reported with the AssertionFailedMessage
            // placeholder.
            log.Assert(condition, AssertionFailedMessage);
        }

        /// <summary>
        /// Assert to always fail.
        /// </summary>
        /// <param name="log">Log to the assert to.</param>
        public static void AssertFail(this ILog log)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            log.Assert(false, AssertionFailedMessage);
        }

        /// <summary>
        /// Assert to always fail with a reason.
        /// </summary>
        /// <param name="log">Log to the assert to.</param>
        /// <param name="message">Message to include for the failure.</param>
        public static void AssertFail(this ILog log, string message)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            log.Assert(false, message);
        }

        #endregion

        #region Time Measurements

        /// <summary>
        /// Writes a measurement to the log using a specified format.
        /// </summary>
        /// <param name="log">Log to use.</param>
        /// <param name="name">Name of the measurement.</param>
        /// <param name="value">Value of the measurement.</param>
        public static void WriteMeasurement(this ILog log, string name, object value)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
            // Goes through the formatting WriteLine overload, so the enabled check and invariant
            // culture apply. Example: name "Load", value 12 writes "MEASUREMENT: Load: 12"; a null
            // value leaves the text after ": " empty.
            log.WriteLine("{0}{1}: {2}", MeasurementLinePrefix, name, value);
        }

        /// <summary>
        /// Writes a measurement to the log using a specified format.
        /// </summary>
        /// <param name="log">Log to use.</param>
        /// <param name="name">Name of the measurement.</param>
        /// <param name="value">Value of the measurement.</param>
        /// <param name="units">Units that the measurement is in.</param>
        public static void WriteMeasurement(this ILog log, string name, object value, string units)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
            Verifier.VerifyArgumentIsNotNullOrEmpty(units, "units");
            // Example with units "ms": "MEASUREMENT: Load: 12 ms".
            log.WriteLine("{0}{1}: {2} {3}", MeasurementLinePrefix, name, value, units);
        }

        /// <summary>
        /// Writes a measurements to the log using a specified format.
        /// </summary>
        /// <param name="log">Log to use.</param>
        /// <param name="name">Name of the measurement.</param>
        /// <param name="values">Values to log.</param>
        public static void WriteMeasurements(this ILog log, string name, IEnumerable values)
        {
            // Values must not be null. They are enumerated before WriteMeasurement checks its
            // arguments, and even when the log is disabled.
            log.WriteMeasurement(name, GetValuesAsMeasurement(values, null));
        }

        /// <summary>
        /// Writes a measurements to the log using a specified format.
        /// </summary>
        /// <param name="log">Log to use.</param>
        /// <param name="name">Name of the measurement.</param>
        /// <param name="values">Values to write.</param>
        /// <param name="units">Units that the measurement is in.</param>
        public static void WriteMeasurements(this ILog log, string name, IEnumerable values, string units)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(units, "units");
            // Units are attached to each value, so the two-argument WriteMeasurement is used to
            // avoid repeating them at the end. Example: values 1.5 and 2 with "ms" give
            // "MEASUREMENT: Laps: 1.5 ms, 2 ms".
            log.WriteMeasurement(name, GetValuesAsMeasurement(values, units));
        }

        private static string GetValuesAsMeasurement(IEnumerable values, string units)
        {
            StringBuilder builder = new StringBuilder();
            // This flag is false until the first value is written; after that a separator precedes
            // each value.
            bool first = false;
            // An empty sequence yields an empty string.
            foreach (object value in values)
            {
                if (first)
                {
                    builder.Append(", ");
                }
                else
                {
                    first = true;
                }
                builder.Append(value);
                if (units != null)
                {
                    builder.Append(" ");
                    builder.Append(units);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Obtains a lap timer that can be used to output lap information to the log.
        /// </summary>
        /// <param name="log">Log to use for the timing.</param>
        /// <param name="name">Name of what is being timed.</param>
        /// <returns>The new lap timer.</returns>
        /// <example>
        /// <code>
        /// using (_log.MeasureLapTimes("Iteration"))
        /// {
        ///     for (int i = 0; i &lt; 100; i++)
        ///     {
        ///         _log.MarkLapTime();
        ///         PerformATask();
        ///     }
        /// }
        /// </code>
        /// </example>
        public static LapTimer MeasureLapTimes(this ILog log, string name)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            if (log.WriteLineEnabled)
            {
                return new LapTimer(timer =>
                {
                    var lapTimes = timer.LapTimes;
                    // When this callback runs with no laps recorded, it writes nothing instead of
                    // an empty measurement.
                    if (!lapTimes.Any())
                    {
                        return;
                    }
                    // All laps go on one measurement line in milliseconds, for example
                    // "MEASUREMENT: Iteration: 12.5 ms, 13 ms".
                    log.WriteMeasurements(name, lapTimes.Select(lap => lap.TotalMilliseconds), "ms");
                });
            }
            return LapTimer.DisabledInstance;
        }

        /// <summary>
        /// Obtains a timer that can be used to output total time usage to the log.
        /// </summary>
        /// <param name="log">Log to use for the timing.</param>
        /// <param name="name">Name of what is being timed.</param>
        /// <returns>The timer created.</returns>
        /// <example>
        /// <code>
        /// using (_log.MeasureTime("Task"))
        /// {
        ///     PerformATask();
        /// }
        /// </code>
        /// </example>
        public static Timer MeasureTime(this ILog log, string name)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
            if (log.WriteLineEnabled)
            {
                return new Timer(timer =>
                {
                    // The timer's Time value is written with the "ms" label as is.
                    log.WriteMeasurement(name, timer.Time, "ms");
                });
            }
            return Timer.DisabledInstance;
        }

        #endregion

        #region Memory

        /// <summary>
        /// Obtains a timer that can be used to output the change in memory usage to the log. The difference between reported sizes is
        /// displayed with a "+" or "-" to show memory growth and memory reclamation.
        /// </summary>
        /// <param name="log">Log to use for the timing.</param>
        /// <param name="name">Name of what is using the memory.</param>
        /// <returns>An IDisposable object handle that can be disposed to measure the memory usage at that instant.</returns>
        public static IDisposable MeasureMemoryUsageDelta(this ILog log, string name)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");

            if (log.WriteLineEnabled)
            {
                // Captured by the closure and assigned below, after the action exists, so
                // allocating the action and its closure is not counted in the start figure.
                long startMemory = 0;
                var action = new DisposeAction(() =>
                {
                    // Collecting and waiting for finalizers at both ends makes the delta reflect
                    // live objects rather than garbage awaiting collection; GetTotalMemory(true)
                    // collects again before reading.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    long endMemory = GC.GetTotalMemory(true);
                    long difference = endMemory - startMemory;
                    // Example: growth of 12345 bytes prints "+12,345 bytes", a shrink of 2048
                    // prints "-2,048 bytes" and no change prints "0 bytes".
                    log.WriteMeasurement(name, difference.ToString("+#,#;-#,#;0", CultureInfo.InvariantCulture), "bytes");
                });

                GC.Collect();
                GC.WaitForPendingFinalizers();
                startMemory = GC.GetTotalMemory(true);

                return action;
            }
            return DisposeAction.DisabledInstance;
        }

        #endregion

        #region Appenders

        /// <summary>
        /// Adds an appender to a logger for the duration that the return value is kept.
        /// </summary>
        /// <param name="log">The log to have an appender added to.</param>
        /// <param name="appender">The appender event handler to subscribe.</param>
        /// <returns>A disposable object that can be disposed to unsubscribe the appender.</returns>
        public static IDisposable UseAppender(this ILog log, EventHandler<LineAppendedEventArgs> appender)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            Verifier.VerifyArgumentIsNotNull(appender, "appender");

            // The subscription lasts until the returned object is disposed; the caller owns that
            // lifetime.
            log.LineAppended += appender;

            // The same delegate instance that was added is the one removed.
            return new DisposeAction(() => log.LineAppended -= appender);
        }

        #endregion
    }
}
