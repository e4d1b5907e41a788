using NationalInstruments.Core;
using System;
using System.Globalization;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
    /// <summary>
    /// Logging support for the native runtime.
    /// </summary>
    public static class LoggingSupport
    {
        /// <summary>
        /// Gets or sets the minimum logging level.
        /// </summary>
        public static DebugOutputLevel MinimumLoggingLevel { get; set; } = DebugOutputLevel.Warning;

        /// <summary>
        /// Handles a log entry by reporting it to the event log.
        /// </summary>
        /// <param name="log">core event log</param>
        /// <param name="file">file where the log entry is from</param>
        /// <param name="line">line in file this log is from</param>
        /// <param name="rcsid">the rcs id for that file</param>
        /// <param name="level">the log level for this entry</param>
        /// <param name="uid">the log category</param>
        /// <param name="message">the log message string</param>
        public static void HandleLogEntry(CoreEventLog log, string file, int line, string? rcsid, DebugOutputLevel level, int uid, string? message)
        {
            try
            {
                // The invariant culture keeps the line number formatted the same under any locale.
                // For example, file "a.c", line 12 and message "x" give "a.c(12): x".
                string text = string.Format(CultureInfo.InvariantCulture, "{0}({1}): {2}", file, line, message);
                switch (level)
                {
                    // Inform, Dump and Internal entries are dropped on purpose.
                    case DebugOutputLevel.Inform:
                    case DebugOutputLevel.Dump:
                    case DebugOutputLevel.Internal:
                        break;
                    case DebugOutputLevel.Warning:
                        // Warnings go through the internal error channel, and Abort and Crash
                        // entries go through ReportError.
                        log.ReportErrorInternal((uint)uid, null, text);
                        break;
                    case DebugOutputLevel.Abort:
                    case DebugOutputLevel.Crash:
                        log.ReportError((uint)uid, null, text);
                        break;
                    default:
                        // An unknown level throws here, and the catch below reports it as an error
                        // under the same uid.
                        throw new ArgumentOutOfRangeException(nameof(level), "Value: " + level);
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Any failure is reported to the log and never rethrown, so a logging problem
                // can't propagate into the native caller.
                log.ReportError((uint)uid, ex, ex.Message);
            }
        }
    }
}
