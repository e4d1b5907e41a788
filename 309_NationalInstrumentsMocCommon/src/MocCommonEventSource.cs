using System;
using System.ComponentModel.Composition;
using System.Diagnostics.Tracing;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon
{
    /// <summary>
    /// The event source for the NI-MocCommon assembly.
    /// </summary>
    [EventSource(Name = EventSourceName)]
    public class MocCommonEventSource : EventSourceBase
    {
        /// <summary>The name of the event source as specified in the manifest.</summary>
        public const string EventSourceName = "NI-MocCommon";

        /// <summary>
        /// Lazy creates one shared instance on first use of Log.
        /// </summary>
        internal static MocCommonEventSource Log => _log.Value;

        private static readonly Lazy<MocCommonEventSource> _log = new Lazy<MocCommonEventSource>(() => new MocCommonEventSource());

        /// <summary>
        /// Keywords used when writing events.
        /// </summary>
        public static class Keywords
        {
            /// <summary>
            /// The event is a benchmarking event and is important when measuring scenario time.
            /// </summary>
            public const EventKeywords BenchmarkCheckpoint = (EventKeywords)0x400000000;
        }

        #region TraceEvent - switch between different trace events in the manifest

        /// <summary>
        /// MocCommon trace event identifiers as represented in the manifest.
        /// </summary>
        public enum MocCommonTraceEventId
        {
            /// <summary>
            /// Default value, indicating that there is no associated event.
            /// </summary>
            None = 0,
            /// <summary>
            /// These values are the event ids passed to WriteEvent and must match the Event
            /// attribute ids below.
            /// </summary>
            OptimizeProjectStart = 1,
            OptimizeProjectStop = 2,
        }

        #endregion

        #region Events

        /// <summary>
        /// The public overloads take a Project; these private string overloads carry the actual
        /// event payload.
        /// </summary>
        [Event((int)MocCommonTraceEventId.OptimizeProjectStart, Level = EventLevel.Informational, Message = "{0}", Keywords = Keywords.BenchmarkCheckpoint)]
        private void OptimizeProjectStart(string projectName)
        {
            WriteEvent((int)MocCommonTraceEventId.OptimizeProjectStart, projectName);
        }

        [Event((int)MocCommonTraceEventId.OptimizeProjectStop, Level = EventLevel.Informational, Message = "{0}", Keywords = Keywords.BenchmarkCheckpoint)]
        private void OptimizeProjectStop(string projectName)
        {
            WriteEvent((int)MocCommonTraceEventId.OptimizeProjectStop, projectName);
        }

        [NonEvent]
        internal void OptimizeProjectStart(Project project)
        {
            // The IsEnabled check skips reading the project file name when no listener wants
            // benchmark events.
            if (IsEnabled(EventLevel.Informational, Keywords.BenchmarkCheckpoint))
            {
                OptimizeProjectStart(project.ProjectFileName);
            }
        }

        [NonEvent]
        internal void OptimizeProjectStop(Project project)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.BenchmarkCheckpoint))
            {
                OptimizeProjectStop(project.ProjectFileName);
            }
        }

        #endregion
    }

    /// <summary>
    /// MEF exports one shared provider so the event source name can be discovered by name.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RootContainer", "")]
    [Export(typeof(IEventSourceProvider))]
    internal sealed class MocCommonEventSourceProvider : IEventSourceProvider
    {
        public string EventSourceName => MocCommonEventSource.EventSourceName;
    }
}
