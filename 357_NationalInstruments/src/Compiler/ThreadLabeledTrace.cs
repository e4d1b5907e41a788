using System;
using System.Collections.Immutable;
using System.Diagnostics.Tracing;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Trace utility that multiplexes any registered loggers controlled by ENABLE_LOGGING.
    /// </summary>
    public class ThreadLabeledTrace
    {
        /// <summary>
        /// Owns the WriteLineEnabled flag; its Name prefixes every traced line.
        /// </summary>
        private readonly CoreEventLog _log;

        internal ThreadLabeledTrace(CoreEventLog log)
        {
            _log = log;
        }

        // Enable the event log for any traced messages.
        private bool CoreEventLogEnabled
        {
            get => _log.WriteLineEnabled;

            set => _log.WriteLineEnabled = value;
        }

        /// <summary>
        /// Enable any logging levels that are normally disabled because they are extremely verbose.
        /// </summary>
        public void EnableCoreEventLogging()
        {
            CoreEventLogEnabled = true;
        }

        private bool AnyLogsEnabled
        {
            get
            {
                // If more logging levels are added to LogLevel, update this logic also.
                return CoreEventLogEnabled ||
                       CompilerEventSource.Log.IsEnabled();
            }
        }

        /// <summary>
        /// Writes a string and the ThreadId to the event log, if it's enabled.
        /// Prepends the thread id, which will appear in square brackets.  Subsequent output may be separated from the thread id using a tab.
        /// </summary>
        /// <param name="qualifiedName">The name to write.</param>
        /// <param name="message">The message to write.</param>
        /// <remarks>The QualifiedName overload should always be used if the name is available.
        /// The CompileSpecification overload should be used if the name is not available, but the compile spec is.  Do not create one just for logging!</remarks>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.Conditional("ENABLE_LOGGING")]
        public void WriteLine(QualifiedName qualifiedName, string message)
        {
            if (AnyLogsEnabled)
            {
                WriteLineFullName(qualifiedName, message);
            }
        }

        /// <summary>
        /// Writes a string and the ThreadId to the event log, if it's enabled.
        /// Prepends the thread id, which will appear in square brackets.  Subsequent output may be separated from the thread id using a tab.
        /// </summary>
        /// <param name="compileSpecification">The compileSpecification to write.</param>
        /// <param name="message">The message to write.</param>
        /// <remarks>The QualifiedName overload should always be used if the name is available.
        /// The CompileSpecification overload should be used if the name is not available, but the compile spec is.  Do not create one just for logging!</remarks>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.Conditional("ENABLE_LOGGING")]
        public void WriteLine(CompileSpecification compileSpecification, string message)
        {
            if (AnyLogsEnabled)
            {
                WriteLineFullName(compileSpecification, message);
            }
        }

        /// <summary>
        /// Writes a string and the ThreadId to the event log, if it's enabled.
        /// Prepends the thread id, which will appear in square brackets.  Subsequent output may be separated from the thread id using a tab.
        /// </summary>
        /// <param name="getQualifiedName">A func that gets the name to trace.</param>
        /// <param name="getMessage">A func that gets the message to trace.</param>
        /// <remarks>The QualifiedName overload should always be used if the name is available.
        /// The CompileSpecification overload should be used if the name is not available, but the compile spec is.  Do not create one just for logging!</remarks>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.Conditional("ENABLE_LOGGING")]
        public void WriteLine(Func<QualifiedName> getQualifiedName, Func<string> getMessage)
        {
            if (AnyLogsEnabled)
            {
                // The funcs run only when logging is on, which keeps costly names and messages out
                // of ordinary runs.
                WriteLineFullName(getQualifiedName(), getMessage());
            }
        }

        /// <summary>
        /// Writes a string and the ThreadId to the event log, if it's enabled.
        /// Prepends the thread id, which will appear in square brackets.  Subsequent output may be separated from the thread id using a tab.
        /// </summary>
        /// <param name="getCompileSpecification">A func that gets compileSpecification to write.</param>
        /// <param name="getMessage">A func that gets the message to trace.</param>
        /// <remarks>The QualifiedName overload should always be used if the name is available.
        /// The CompileSpecification overload should be used if the name is not available, but the compile spec is.  Do not create one just for logging!</remarks>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.Conditional("ENABLE_LOGGING")]
        public void WriteLine(Func<CompileSpecification> getCompileSpecification, Func<string> getMessage)
        {
            if (AnyLogsEnabled)
            {
                WriteLineFullName(getCompileSpecification(), getMessage());
            }
        }

        /// <summary>
        /// Writes a string and the ThreadId to the event log, if it's enabled.
        /// Prepends the thread id, which will appear in square brackets.  Subsequent output may be separated from the thread id using a tab.
        /// </summary>
        /// <param name="name">The name to write.</param>
        /// <param name="format">The message format string.</param>
        /// <param name="args">Format parameters as in string.Format(format, args)</param>
        /// <remarks>The QualifiedName overload should always be used if the name is available.
        /// The CompileSpecification overload should be used if the name is not available, but the compile spec is.  Do not create one just for logging!</remarks>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.Conditional("ENABLE_LOGGING")]
        public void WriteLine(QualifiedName name, string format, params object[] args)
        {
            if (AnyLogsEnabled)
            {
                // The invariant culture keeps traces the same whatever the machine locale is.
                var message = string.Format(CultureInfo.InvariantCulture, format, args);
                WriteLineFullName(name, message);
            }
        }

        /// <summary>
        /// Writes a string and the ThreadId to the event log, if it's enabled.
        /// Prepends the thread id, which will appear in square brackets.  Subsequent output may be separated from the thread id using a tab.
        /// </summary>
        /// <param name="compileSpecification">The compileSpecification to write.</param>
        /// <param name="format">The message format string.</param>
        /// <param name="args">Format parameters as in string.Format(format, args)</param>
        /// <remarks>The QualifiedName overload should always be used if the name is available.
        /// The CompileSpecification overload should be used if the name is not available, but the compile spec is.  Do not create one just for logging!</remarks>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.Conditional("ENABLE_LOGGING")]
        public void WriteLine(CompileSpecification compileSpecification, string format, params object[] args)
        {
            if (AnyLogsEnabled)
            {
                var message = string.Format(CultureInfo.InvariantCulture, format, args);
                WriteLineFullName(compileSpecification, message);
            }
        }

        /// <summary>
        /// Writes a string and the ThreadId to the event log, if it's enabled.
        /// Prepends the thread id, which will appear in square brackets.  Subsequent output may be separated from the thread id using a tab.
        /// </summary>
        /// <param name="condition">If true, this method will write the message. Otherwise nothing will be written.</param>
        /// <param name="compileSpecification">The compileSpecification to write.</param>
        /// <param name="message">The message to write.</param>
        /// <remarks>The QualifiedName overload should always be used if the name is available.
        /// The CompileSpecification overload should be used if the name is not available, but the compile spec is.  Do not create one just for logging!</remarks>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.Conditional("ENABLE_LOGGING")]
        public void WriteLineIf(bool condition, CompileSpecification compileSpecification, string message)
        {
            // Unlike the other overloads, this does not check AnyLogsEnabled first;
            // WriteLineFullName still returns early when the event source is off.
            if (condition)
            {
                WriteLineFullName(compileSpecification, message);
            }
        }

        private static readonly string NullTaskText = "MAIN";

        /// <summary>
        /// Convert the current thread's scheduled activity to a number and format it for output.
        /// </summary>
        /// <remarks>
        /// Previously, ThreadLabeledTrace was used by CodeGen to output only the bottom four bits of the
        /// thread's ActivityId as decimal.  Then, it was modified to use lots of spaces, because the digits
        /// caluclated by (ActivityId % 10) didn't align and were impossible to read.
        /// Now, we're using a hash for identity and lining up the tasks so they can be followed again. This
        /// makes opportunity for more entry and deeper scanning.
        /// </remarks>
        /// <returns>The formatted thread id string or the null task.</returns>
        public static string ThreadIdWithTabbing()
        {
            ScheduledActivity originalActivity = null;

            // Work not running under a ScheduledActivity is labeled MAIN.
            originalActivity = PrioritizedTaskSchedulerManager.CurrentThreadTaskSource as ScheduledActivity;

            if (originalActivity == null)
            {
                return NullTaskText;
            }

            // 29 is a prime relatively close to the number of threads we're running right now.  This avoids looping back around
            // into places where they could overlap.
            // Multiply by 2 to show the 'other half of the schedule'
            var tabAmount = originalActivity.Id % 29 * 2;

            // The remainder of a negative hash is negative, so D4 can print a sign, for example
            // "-0042".
            var uniqueCharFour = originalActivity.GetHashCode() % 10000;

            var result = new StringBuilder();

            result.Append(' ', tabAmount);
            result.Append(uniqueCharFour.ToString("D4", CultureInfo.InvariantCulture));

            return result.ToString();
        }

        /// <summary>
        /// Formats the absolute name of the specified compileSpecification for Trace writer.
        /// </summary>
        /// <param name="compileSpecification">The compileSpecification to use to calculate the name.</param>
        /// <returns>The name to display for this appropriate for serialization. That is, not for user display.</returns>
        private string GetNameForEventPayload(CompileSpecification compileSpecification)
        {
            // The hex hash of the build spec tells specs with the same name apart; a missing build
            // spec prints 0.
            var compileSpecificationName = $"{compileSpecification.BuildSpec?.GetHashCode() ?? 0:X} ";

            compileSpecificationName += GetNameForEventPayload(compileSpecification.Name.SourceName) + "::";

            var subscope = compileSpecification.Name.Subscope;
            var owningComponentRuntimeName = compileSpecification.Name.OwningComponentRuntimeName;

            // The subscope and owning component are appended only when present, so a plain name
            // ends with "::".
            if (!string.IsNullOrEmpty(subscope))
            {
                compileSpecificationName = compileSpecificationName + subscope + ":";
            }

            if (!string.IsNullOrEmpty(owningComponentRuntimeName))
            {
                compileSpecificationName += owningComponentRuntimeName;
            }

            return compileSpecificationName;
        }

        /// <summary>
        /// Formats the absolute name of the specified element for Trace writer.
        /// </summary>
        /// <param name="qualifiedName">The Name to use to calculate absolute name.</param>
        /// <returns>The name to display for this appropriate for serialization.  I.e. not for a user.</returns>
        private string GetNameForEventPayload(QualifiedName qualifiedName)
        {
            return qualifiedName.ToUserVisibleString();
        }

        private void WriteLineFullName(CompileSpecification compileSpecification, string message)
        {
            // If the event source is off, this returns without writing, even when the core log
            // flag is on.
            var compilerLogger = CompilerEventSource.Log.IsEnabled()
                ? CompilerEventSource.Log
                : null;

            if (compilerLogger == null)
            {
                return;
            }

            compilerLogger.CompilerTracing(compileSpecification, _log.Name + ThreadIdWithTabbing() + " " + message);
        }

        private void WriteLineFullName(QualifiedName absoluteName, string message)
        {
            var compilerLogger = CompilerEventSource.Log.IsEnabled()
                ? CompilerEventSource.Log
                : null;

            if (compilerLogger == null)
            {
                return;
            }

            compilerLogger.CompilerTracing(absoluteName, _log.Name + ThreadIdWithTabbing() + " " + message);
        }
    }
}
