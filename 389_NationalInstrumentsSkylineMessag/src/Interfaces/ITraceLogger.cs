/*
 * Declares a named logger that makes child loggers by name and makes trace points, which are then
 * passed to Log with text or a format. Errors can be written as text, as a format with arguments,
 * as one Error or as a list of them.
 */
using System.Collections.Generic;

namespace NationalInstruments.Skyline.MessageBus.Interfaces
{
    /// <summary>
    /// A named logger that writes trace points, info and errors.
    /// </summary>
    public interface ITraceLogger
    {
        string Name { get; }

        ITraceLogger MakeChildLogger(string name);

        TracePoint MakeTracePoint(string name);

        void Log(TracePoint point, string text);

        void Log(TracePoint point, string format, params object[] args);

        void Info(string text);

        void Error(string text);

        void Error(string format, params object[] args);

        void Error(Error error);

        void Error(List<Error> errors);

        void Assert(bool condition, string text);
    }
}
