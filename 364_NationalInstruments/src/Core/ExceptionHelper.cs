using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// ExceptionHelper understands certain exception types and how to handle them.
    /// </summary>
    public static class ExceptionHelper
    {
        /// <summary>
        /// Registers a filter to allow exceptions to leave catch blocks. An exception that matches the predicate
        /// won't be caught by <see cref="ShouldExceptionBeCaught(System.Exception)"/>.
        /// </summary>
        public static void RegisterFilterForUncatchableException(Predicate<Exception> isExceptionTypeUncatchable)
        {
            // The filter list is shared across threads. Filters are only ever added, never
            // removed.
            lock (_exceptionTypesToIgnore)
            {
                _exceptionTypesToIgnore.Add(isExceptionTypeUncatchable);
            }
        }

        /// <summary>
        /// Record an unhandled exception that was raised from an arbitrary thread context, logging the exception.
        /// </summary>
        /// <param name="unhandledException">Unhandled exception to be reported.</param>
        public static void RecordUnhandledThreadException(this Exception unhandledException)
        {
            Log.ReportError(1075367511u, unhandledException, "Unhandled Thread Exception");
        }

        /// <summary>
        /// Given an unhandled exception thrown on some thread, return whether that exception should be
        /// caught and suppressed or not.
        /// </summary>
        /// <param name="generalException">The exception to check.</param>
        /// <returns><c>True</c> if exception should be suppressed, <c>False</c> otherwise.</returns>
        public static bool ShouldUnhandledThreadExceptionBeCaught(this Exception generalException)
        {
            // Registered filters are not consulted here. Only ThreadAbortException is let through.
            if (generalException is ThreadAbortException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Given any Exception type, return whether this Exception should be caught or re-thrown. Certain
        /// classes of exceptions should _always_ be re-thrown, such as ThreadAbortException.
        /// </summary>
        /// <param name="generalException">The exception to check.</param>
        /// <returns><c>True</c> if exception should be suppressed, <c>False</c> otherwise.</returns>
        public static bool ShouldExceptionBeCaught(this Exception generalException)
        {
            // Never suppress a thread abort exception - let the thread gracefully shut down.
            if (generalException is ThreadAbortException)
            {
                // The runtime re-raises ThreadAbortException at the end of a catch block anyway,
                // so suppressing it would have no effect.
                return false;
            }

            // Predicates run under this lock. A predicate that registers a filter on the same
            // thread would modify the list during enumeration, which throws.
            lock (_exceptionTypesToIgnore)
            {
                foreach (var exceptionTypeToIgnore in _exceptionTypesToIgnore)
                {
                    // If a predicate throws inside a "when" filter, the runtime treats that filter
                    // as false, so the exception is not caught.
                    if (exceptionTypeToIgnore(generalException))
                    {
                        return false;
                    }
                }
            }

            // Any other exception is safe to catch.
            return true;
        }

        /// <summary>
        /// Determines whether catch blocks should disambiguate between
        /// "known" exception types and general Exception types, or if the
        /// catch block should handle these errors identically. Blocks that
        /// should check CatchGeneralExceptions will not catch general
        /// exceptions when the debugger is attached to the current process.
        /// </summary>
        public static bool CatchGeneralExceptions
        {
            get
            {
                // Negation of PlatformDebuggerAttached.IsAttached.
                return !PlatformDebuggerAttached.IsAttached;
            }
        }

        /// <summary>
        /// Get the innermost exception.
        /// </summary>
        /// <param name="exception">The exception to start at.</param>
        /// <returns>The innermost exception.</returns>
        /// <remarks>
        /// CompositionException doesn't implement InnerException as it has multiple instances. So a
        /// CompositionException is detected here and its errors collection is used to get to the next exception.
        /// </remarks>
        public static Exception GetInnermostException(Exception exception)
        {
            // A null input returns null.
            Exception retVal = null;
            while (exception != null)
            {
                retVal = exception;
                var compositionException = exception as CompositionException;
                if (compositionException != null && compositionException.Errors.Count > 0)
                {
                    // Only the first error is followed. For example, a CompositionException with
                    // two errors continues into the first error's exception and its inner chain.
                    exception = compositionException.Errors.First().Exception;
                }
                else
                {
                    exception = exception.InnerException;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns true when the given IO exception is caused by exclusive access to a file being denied.
        /// </summary>
        /// <param name="ioException">IO exception thrown during attempted file access.</param>
        public static bool IsProcessSharingAccessViolationExecption(IOException ioException)
        {
            // Only the low 16 bits are compared, whatever the facility. For example, HResult
            // 0x80070020 masks to 0x20 and matches.
            var win32ExceptionErrorCode = ioException.HResult & 0xFFFF;
            return win32ExceptionErrorCode == 0x00000020
                || win32ExceptionErrorCode == 0x00000021;
        }

        /// <summary>
        /// Returns true when the given IO exception is caused by exclusive access to a file being denied (as
        /// <see cref="IsProcessSharingAccessViolationExecption"/>, under the spelling the distribution builder uses).
        /// </summary>
        public static bool IsProcessSharingAccessViolationException(IOException ioException) => IsProcessSharingAccessViolationExecption(ioException);

        /// <summary>
        /// Returns true when the given IO exception is a failure to replace a file: the replaced file could not be removed
        /// or the replacement not moved into its place (Win32 errors 1175 to 1177).
        /// </summary>
        public static bool IsUnableToReplaceException(IOException ioException)
        {
            var win32ExceptionErrorCode = ioException.HResult & 0xFFFF;
            return win32ExceptionErrorCode >= 0x00000497 && win32ExceptionErrorCode <= 0x00000499;
        }

        /// <summary>
        /// Returns true when the given IO exception is caused by the file already existing (Win32 errors 80 and 183).
        /// </summary>
        public static bool IsFileAlreadyExistsException(IOException ioException)
        {
            var win32ExceptionErrorCode = ioException.HResult & 0xFFFF;
            return win32ExceptionErrorCode == 0x00000050 || win32ExceptionErrorCode == 0x000000B7;
        }

        /// <summary>
        /// Returns true when the exception comes from reading or writing storage (an I/O failure, or access to the
        /// file or folder denied); false for null.
        /// </summary>
        public static bool IsStorageException(this Exception exception)
        {
            return exception is IOException || exception is UnauthorizedAccessException || exception is System.Security.SecurityException;
        }

        /// <summary>
        /// Converts a ReflectionTypeLoadException into its detailed string representation.
        /// </summary>
		public static string ToDetailedString(this ReflectionTypeLoadException exception)
        {
            var details = new StringBuilder();

            // Record the top level reflection type load exception
            FormatReflectionTypeLoadException(exception, details);

            // If there's an inner exception, log it too.
            if (exception.InnerException != null)
            {
                details.AppendLine("# BEGIN InnerException");
                details.AppendLine(exception.InnerException.ToString());
                details.AppendLine("# END InnerException");
            }

            // Log the stack trace
            details.AppendLine("#");
            details.AppendLine(FormattableString.Invariant($"# StackTrace of {exception.GetType()}"));
            // StackTrace is null for an exception that was never thrown, and appending null adds
            // nothing.
            details.Append(exception.StackTrace);

            return details.ToString();
        }

        private static void FormatReflectionTypeLoadException(ReflectionTypeLoadException reflectionTypeLoadException, StringBuilder details)
        {
            details.AppendLine(FormattableString.Invariant($"{reflectionTypeLoadException.GetType()}: Unable to load one or more of the requested types. See below for details."));

            var numLoaderExceptions = reflectionTypeLoadException.LoaderExceptions.Length;
            details.AppendLine(FormattableString.Invariant($"# {nameof(ReflectionTypeLoadException.LoaderExceptions)}.Length: {numLoaderExceptions}"));

            for (int i = 0; i < numLoaderExceptions; i++)
            {
                var le = reflectionTypeLoadException.LoaderExceptions[i];
                // Entries may be null and are printed as "(null)". FormattableString.Invariant
                // keeps the output the same in every culture.
                details.AppendLine(FormattableString.Invariant($"# {nameof(ReflectionTypeLoadException.LoaderExceptions)}[{i}]: {le?.ToString() ?? "(null)"}"));
            }

            details.AppendLine("#");

            var numTypes = reflectionTypeLoadException.Types.Length;
            details.AppendLine(FormattableString.Invariant($"# {nameof(ReflectionTypeLoadException.Types)}.Length: {numTypes}"));

            for (int i = 0; i < numTypes; i++)
            {
                var t = reflectionTypeLoadException.Types[i];
                // Null entries in Types are the types that could not be loaded.
                details.AppendLine(FormattableString.Invariant($"# {nameof(ReflectionTypeLoadException.Types)}[{i}]: {t?.ToString() ?? "(null)"}"));
            }
        }

        /// <summary>
        /// Also the lock object for registration and lookup. It is readonly, so the lock identity
        /// never changes.
        /// </summary>
        private static readonly List<Predicate<Exception>> _exceptionTypesToIgnore = new List<Predicate<Exception>>();
    }
}
