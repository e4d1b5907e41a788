using System;
using System.Linq;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Extension methods that help consume <see cref="CompilerEventSource"/> events.
    /// </summary>
    public static class CompilerEventSourceExtensions
    {
        /// <summary>
        /// Verifies that the <see cref="System.Diagnostics.Tracing.EventWrittenEventArgs"/> (args)
        /// come from a supported <see cref="CompilerEventSource"/> event.
        /// </summary>
        /// <param name="args">Event arguments passed to EventListener.OnEventWritten.</param>
        /// <param name="supportedEventIds">Event Ids that are supported by the current consumer.</param>
        public static void VerifyCompilerEventSourceArgs(this System.Diagnostics.Tracing.EventWrittenEventArgs args, params CompilerEventSource.TraceEvent[] supportedEventIds)
        {
            // This is a reference comparison, so only the single CompilerEventSource.Log instance
            // is accepted, not other instances of the type.
            if (args.EventSource != CompilerEventSource.Log)
            {
                throw new ArgumentException("Only events from CompilerEventSource are supported", "args");
            }
            // A null or empty supportedEventIds list accepts every event from the source.
            // Otherwise the event id must be in the list.
            if (supportedEventIds != null && supportedEventIds.Length > 0 && !supportedEventIds.Contains((CompilerEventSource.TraceEvent)args.EventId))
            {
                throw new ArgumentException("Received unsupported event", "args");
            }
		}
	}
}
