/*
 * Writes trace output straight to MessageBus.Console instead of buffering it. Every public logging
 * method funnels into InternalLog, which wraps the text in a LogEntry tagged with the logger's
 * name and formats it with the Dump extension. Only Log carries a trace point; Info and Error pass
 * none, so their lines omit that column. Child loggers are plain new instances whose names are
 * joined with dots, and they share no state with the parent.
 */
#region Using Directives

using NationalInstruments.Skyline.SkylineMessageLibrary.TraceLoggerMessages;
using NationalInstruments.Skyline.MessageBus;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Collections.Generic;

#endregion Using Directives

namespace NationalInstruments.Skyline.SkylineUtilities.TraceLogging
{
    public class ConsoleLogger : ITraceLogger
    {
        /// <summary>
        /// The name becomes the module column of every line this logger writes, and the prefix for
        /// child logger names.
        /// </summary>
        public ConsoleLogger(string name)
        {
            Name = name;
        }
        public string Name { get; private set; }

        /// <summary>
        /// Creates a TracePoint without recording it anywhere; this logger keeps no list of its
        /// trace points.
        /// </summary>
        public TracePoint MakeTracePoint(string name)
        {
            return new TracePoint(name);
        }

        public void Log(TracePoint point, string text)
        {
            InternalLog(point, LogType.Log, text);
        }

        [SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public void Log(TracePoint point, string format, params object[] args)
        {
            // The text is formatted with the current culture before it is logged, because no
            // IFormatProvider is given.
            InternalLog(point, LogType.Log, string.Format(format, args));
        }

        public void Info(string text)
        {
            InternalLog(null, LogType.Info, text);
        }

        public void Error(string text)
        {
            InternalLog(null, LogType.Error, text);
        }

        [SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public void Error(string format, params object[] args)
        {
            InternalLog(null, LogType.Error, string.Format(format, args));
        }

        /// <summary>
        /// A null error writes nothing, so callers can pass an optional error without checking it
        /// first.
        /// </summary>
        public void Error(Error error)
        {
            if (error == null)
            {
                return;
            }

            Error(error.ToString());
        }

        /// <summary>
        /// An empty list returns at once; otherwise each error goes through Error(Error), which
        /// skips null items and writes one line per error.
        /// </summary>
        public void Error(List<Error> errors)
        {
            if (!errors.Any())
            {
                return;
            }

            foreach (var error in errors)
            {
                Error(error);
            }
        }

        /// <summary>
        /// Only a false condition writes anything, and it is written as an error line; execution
        /// carries on afterwards.
        /// </summary>
        public void Assert(bool condition, string text)
        {
            if (!condition)
            {
                Error(text);
            }
        }

        /// <summary>
        /// Builds a LogEntry for this logger's name and writes its Dump text, which already ends
        /// with a newline.
        /// </summary>
        void InternalLog(TracePoint point, LogType type, string text)
        {
            MessageBus.Console.WriteLine(new LogEntry(Name, point, type, text).Dump());
        }

        /// <summary>
        /// For a logger named "Server" and the name "Http", the child is named "Server.Http".
        /// </summary>
        public ITraceLogger MakeChildLogger(string name)
        {
             return new ConsoleLogger(string.Join(".", Name, name));
        }
    }
}
