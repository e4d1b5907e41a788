using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The global log of the core: asserts, errors and usage go to <see cref="Global"/>, a <see cref="DefaultLog"/>
    /// whose events <see cref="DefaultLoggingConfiguration"/> and the other listeners handle.
    /// </summary>
    public static class Log
    {
        static Log()
        {
            StartTime = DateTime.UtcNow;
            Global = new DefaultLog("Global") { WriteLineEnabled = true };
        }

        /// <summary>
        /// Gets the root of the log tree.
        /// </summary>
        public static CoreEventLog Global { get; }

        /// <summary>
        /// Gets the time (UTC) logging started; event times are offsets from it.
        /// </summary>
        public static DateTime StartTime { get; }

        /// <summary>
        /// Gets or sets whether nonfatal (logged and internal) errors also write a mini dump and a text file.
        /// </summary>
        public static bool LogNonfatalErrors { get; set; }

        /// <summary>
        /// Gets or sets whether internal errors are reported as standard errors, which crash or show the error dialog.
        /// </summary>
        public static bool CrashNonfatalErrors { get; set; }

        /// <summary>
        /// Gets or sets whether errors are reported even while a debugger is attached.
        /// </summary>
        public static bool AlwaysShowErrorDialog { get; set; }

        /// <summary>
        /// Reports an internal error with <paramref name="errorId"/> when <paramref name="condition"/> is false.
        /// </summary>
        public static void Assert(uint errorId, bool condition, string message)
        {
            if (!condition)
            {
                Global.ReportErrorInternal(errorId, null, message);
            }
        }

        /// <summary>
        /// Reports an internal error (with no error id) when <paramref name="condition"/> is false.
        /// </summary>
        public static void Assert(bool condition, string message)
        {
            Assert(0, condition, message);
        }

        /// <summary>
        /// Reports an internal error with <paramref name="errorId"/> when <paramref name="value"/> is null.
        /// </summary>
        public static void AssertIsNotNull(uint errorId, object value, string message)
        {
            Assert(errorId, value != null, message);
        }

        /// <summary>
        /// Reports an internal error with <paramref name="errorId"/> when <paramref name="actual"/> is not equal to
        /// <paramref name="expected"/>.
        /// </summary>
        public static void AssertAreEqual<T>(uint errorId, T expected, T actual, string message)
        {
            Assert(errorId, EqualityComparer<T>.Default.Equals(expected, actual), message);
        }

        /// <summary>
        /// Reports an error to the user.
        /// </summary>
        public static void ReportError(uint errorId, string message)
        {
            Global.ReportError(errorId, null, message);
        }

        /// <summary>
        /// Reports an error to the user, its message formatted from <paramref name="format"/> and its arguments.
        /// </summary>
        public static void ReportError(uint errorId, string format, params object[] args)
        {
            Global.ReportError(errorId, null, string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Reports an error to the user.
        /// </summary>
        public static void ReportError(uint errorId, Exception exception, string message)
        {
            Global.ReportError(errorId, exception, message);
        }

        /// <summary>
        /// Reports an error that has no error id: an internal error when <paramref name="isInternal"/> is true
        /// (390's palette helpers), else a standard one.
        /// </summary>
        public static void ReportError(string message, bool isInternal)
        {
            if (isInternal)
            {
                Global.ReportErrorInternal(0, null, message);
            }
            else
            {
                Global.ReportError(0, null, message);
            }
        }

        /// <summary>
        /// Gets where the caller stands in the source (file and line), for <see cref="ReportError(string, string)"/> (313's
        /// component debug file).
        /// </summary>
        public static string CreateSourceLocation([System.Runtime.CompilerServices.CallerFilePath] string filePath = "", [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            return filePath + ":" + lineNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reports a standard error with no error id (313's debug maps), as <see cref="ReportError(string, bool)"/> does for a standard one.
        /// </summary>
        public static void ReportError(string message)
        {
            Global.ReportError(0, null, message);
        }

        /// <summary>
        /// Reports a standard error, with no error id, at a source location (<see cref="CreateSourceLocation"/>).
        /// </summary>
        public static void ReportError(string sourceLocation, string message)
        {
            Global.ReportError(0, null, sourceLocation + ": " + message);
        }

        /// <summary>
        /// Reports an error and shows its message to the user in a message box with the caption.
        /// </summary>
        public static void ReportErrorViaMessageBox(Exception exception, string message, string caption)
        {
            Global.ReportError(0, exception, message);
            NIMessageBox.Show(message, caption);
        }

        /// <summary>
        /// Reports an internal error that has no error id.
        /// </summary>
        public static void ReportErrorInternal(string message)
        {
            Global.ReportErrorInternal(0, null, message);
        }

        /// <summary>
        /// Reports an internal error that has no error id, its message formatted from <paramref name="format"/> and its
        /// arguments (390's component configurations).
        /// </summary>
        public static void ReportErrorInternal(string format, params object[] args)
        {
            Global.ReportErrorInternal(0, null, string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Reports an exception as an internal error that has no error id (390's palette and package helpers).
        /// </summary>
        public static void ReportErrorInternal(Exception exception, string message)
        {
            Global.ReportErrorInternal(0, exception, message);
        }

        /// <summary>
        /// Reports an internal error.
        /// </summary>
        public static void ReportErrorInternal(uint errorId, string message)
        {
            Global.ReportErrorInternal(errorId, null, message);
        }

        /// <summary>
        /// Reports an internal error whose message is formatted from <paramref name="format"/> and its arguments.
        /// </summary>
        public static void ReportErrorInternal(uint errorId, string format, params object[] args)
        {
            Global.ReportErrorInternal(errorId, null, string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Reports an exception as an internal error.
        /// </summary>
        public static void ReportErrorInternal(uint errorId, Exception exception)
        {
            Global.ReportErrorInternal(errorId, exception, exception?.Message);
        }

        /// <summary>
        /// Reports an internal error.
        /// </summary>
        public static void ReportErrorInternal(uint errorId, Exception exception, string message)
        {
            Global.ReportErrorInternal(errorId, exception, message);
        }

        /// <summary>
        /// Logs an error that is not shown to the user.
        /// </summary>
        public static void LogError(uint errorId, Exception exception, string message)
        {
            Global.LogError(errorId, exception, message);
        }

        /// <summary>
        /// Gets the stack trace of the caller of the logging method, skipping <paramref name="framesToSkip"/> frames above it.
        /// </summary>
        public static StackTrace GetUserStackTrace(int framesToSkip)
        {
            return new StackTrace(framesToSkip + 1, true);
        }
    }
}
