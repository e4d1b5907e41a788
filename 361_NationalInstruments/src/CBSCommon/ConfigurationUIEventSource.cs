using System.Diagnostics.Tracing;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Defines the source of events for CBS
    /// </summary>
    [EventSource(Name = EventSourceName)]
    public sealed class ConfigurationUIEventSource : EventSourceBase
    {
        #region Static Fields and Constants

        /// <summary>
        /// The name of the event source
        /// </summary>
        public const string EventSourceName = "NI-ConfigurationUI";

        /// <summary>
        /// The log.
        /// </summary>
        public static ConfigurationUIEventSource Log => _log.Value;

        /// <summary>
        /// Lazy creates one instance on first use; EventSource names must be unique per process, so
        /// a second instance must not be constructed.
        /// </summary>
        private static readonly System.Lazy<ConfigurationUIEventSource> _log =
            new System.Lazy<ConfigurationUIEventSource>(() => new ConfigurationUIEventSource());
        #endregion

        #region Initialization

        private ConfigurationUIEventSource()
        {
        }
        #endregion
        
        #region Inner types
        /// <summary>
        /// Specifies the events tracked by CBS
        /// </summary>
        public enum TraceEvent
        {
            /// <summary>
            /// No event.
            /// </summary>
            None = 0,

            /// <summary>
            /// We're starting refreshing the SelectionContextDialog popup lists.
            /// </summary>
            SelectionContextDialogPopupRefreshStart = 1,

            /// <summary>
            /// We're finnished refreshing the SelectionContextDialog popup lists.
            /// </summary>
            SelectionContextDialogPopupRefreshStop = 2
        }

        /// <summary>
        /// Keyword bits for CBS trace events.
        /// </summary>
        public static class Keywords
        {
            /// <summary>
            /// Trace events with this keyword are used to verify benchmarks
            /// </summary>
            public const EventKeywords BenchmarkCheckpoint = (EventKeywords)0x400000000L;
        }
        #endregion

        #region Event writers
        /// <summary>
        /// Starting refreshing the SelectionContextDialog popup lists.
        /// </summary>
        [Event((int)TraceEvent.SelectionContextDialogPopupRefreshStart, Level = EventLevel.Informational, Message = "Popup refresh started", Keywords = Keywords.BenchmarkCheckpoint)]
        public void SelectionContextDialogPopupRefreshStart()
        {
            // The event id passed here must equal the id in the Event attribute, or EventSource
            // reports a mismatch.
            WriteEvent((int)TraceEvent.SelectionContextDialogPopupRefreshStart);
        }

        /// <summary>
        /// Finnished refreshing the SelectionContextDialog popup lists.
        /// </summary>
        [Event((int)TraceEvent.SelectionContextDialogPopupRefreshStop, Level = EventLevel.Informational, Message = "Popup refresh finished", Keywords = Keywords.BenchmarkCheckpoint)]
        public void SelectionContextDialogPopupRefreshStop()
        {
            WriteEvent((int)TraceEvent.SelectionContextDialogPopupRefreshStop);
        }
        #endregion
    }
}
