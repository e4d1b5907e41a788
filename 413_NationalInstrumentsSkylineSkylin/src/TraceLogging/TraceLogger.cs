using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineUtilities.TraceLogging
{
    /// <summary>
    /// Trace logger with hierarchical naming convention.
    /// </summary>
    public class TraceLogger : ITraceLogger
    {
        /// <summary>
        /// The owning ProcessLogger; every entry from this logger goes through it.
        /// </summary>
        private ProcessLogger _logger;

        private void Initialize(string name, ProcessLogger logger)
        {
            Name = name;
            _logger = logger;
        }

        /// <summary>
        /// Returns the full traceLogger name, including the parents.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Make a TraceLogger with a given parent.
        /// </summary>
        /// <param name="name">Name of the TraceLogger.</param>
        /// <param name="parent">Parent TraceLogger. It can be null.</param>
        /// <param name="logger">ProcessLogger this TraceLogger belongs to.</param>
        public TraceLogger(string name, ITraceLogger parent, ProcessLogger logger)
        {
            // Builds the dotted full name: for example, parent "Bus" and name "Io" give "Bus.Io".
            // A null name with a parent gives "Bus." and with no parent gives "".
            var sb = new System.Text.StringBuilder();
            if(parent != null)
            {
                sb.Append(parent.Name);
                sb.Append('.');
            }
            if (name != null)
            {
                sb.Append(name);
            }
            Initialize(sb.ToString(), logger);
        }

        /// <summary>
        /// Make a child TraceLogger from this TraceLogger.
        /// </summary>
        /// <param name="name">Child name.</param>
        public ITraceLogger MakeChildLogger(string name)
        {
            return new TraceLogger(name, this, _logger);
        }

        /// <summary>
        /// Make a TracePoint, hierarchically named inside of this TraceLogger.
        /// </summary>
        /// <param name="name">Name of the tracepoint.</param>
        public TracePoint MakeTracePoint(string name)
        {
            // Point names are the logger's full name plus '.' plus the point name, which is the
            // key ProcessLogger and the broadcasts use.
            var sb = new System.Text.StringBuilder();
            sb.Append(Name);
            sb.Append('.');
            sb.Append(name);
            return _logger.MakeOrLookupTracePoint(sb.ToString());
        }

        /// <summary>
        /// Add a trace log to a tracepoint.
        /// </summary>
        /// <param name="point">Trace point to log to.</param>
        /// <param name="text">Message to log at the specified trace point.</param>
        public void Log(TracePoint point, string text)
        {
            if (point == null)
            {
                // A null point is reported as an error instead of throwing, so the text is still
                // logged.
                Error("Null tracepoint: " + text);
                return;
            }

            // Filtering happens here, on the caller's thread, so disabled points never enter the
            // buffer.
            if (point.IsEnabled && point.ValidTime())
            {
                _logger.Log(Name, point, text);
            }
        }

        /// <summary>
        /// Add a trace log to a tracepoint.
        /// </summary>
        /// <param name="point">Trace point to log to.</param>
        /// <param name="format">Format string for the tracepoint.</param>
        /// <param name="args">Required arguments of the format string.</param>
        [SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public void Log(TracePoint point, string format, params object[] args)
        {
            if (point == null)
            {
                // The format is prefixed before formatting, so the args still fill its
                // placeholders.
                Error("Null tracepoint: " + format, args);
                return;
            }

            if (point.IsEnabled && point.ValidTime())
            {
                // Formatting happens only when the point is enabled and within its time window, so
                // a disabled point costs no formatting work.
                _logger.Log(Name, point, string.Format(format, args));
            }
        }

        /// <summary>
        /// Log an info message.
        /// </summary>
        /// <param name="text">Text to log.</param>
        public void Info(string text)
        {
            _logger.Info(Name, text);
        }

        /// <summary>
        /// Log an error.
        /// </summary>
        /// <param name="text">Text to log.</param>
        public void Error(string text)
        {
            _logger.Error(Name, text);
        }

        /// <summary>
        /// Log an error.
        /// </summary>
        /// <param name="format">Error format string.</param>
        /// <param name="args">Arguments for the format string.</param>
        [SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public void Error(string format, params object[] args)
        {
            // Uses the current culture, because no IFormatProvider is passed.
            _logger.Error(Name, string.Format(format, args));
        }

        /// <summary>
        /// Log an error.
        /// </summary>
        /// <param name="theError">Error to log.</param>
        public void Error(MessageBus.Error theError)
        {
            if (theError == null)
            {
                return;
            }
            _logger.Error(Name, theError.ToString());
        }

        /// <summary>
        /// Log a collection of errors.
        /// </summary>
        /// <param name="errors">Errors to log.</param>
        public void Error(System.Collections.Generic.List<MessageBus.Error> errors)
        {
            // A null list throws here. An empty list logs nothing.
            if (errors.Any() == false)
            {
                return;
            }

            foreach (var error in errors)
            {
                // Null entries are skipped by the single-error overload.
                Error(error);
            }
        }

        /// <summary>
        /// Assert the condition and log the error if the condition fails.
        /// </summary>
        /// <param name="condition">Condition to assert.</param>
        /// <param name="text">Error to log when condition fails.</param>
        public void Assert(bool condition, string text)
        {
            if (condition == false)
            {
                _logger.Error(Name, text);
            }
        }
    }
}
