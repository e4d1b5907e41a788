/*
 * Wraps the trace logger given at construction and exposes it, unchanged and read-only, through
 * the provider interface.
 */
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.MessageBus
{
    internal class SimpleTraceLoggerProvider : ITraceLoggerProvider
    {
        public SimpleTraceLoggerProvider(ITraceLogger traceLogger)
        {
            TraceLogger = traceLogger;
        }

        public ITraceLogger TraceLogger { get; }
    }
}
