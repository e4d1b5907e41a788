/*
 * Writes ETW trace events under the name NI-PanelRuntime that mark the start and stop of saving a
 * control image and a panel image. Internal callers use the NonEvent overloads that take a proxy.
 * These check that the event source is enabled at Informational level for the BenchmarkCheckpoint
 * keyword, then pass the proxy's type name to a private event method that writes the event. A
 * single shared instance is created lazily and exposed through Log.
 */
using System.Diagnostics.Tracing;
using NationalInstruments.Core;
using System;

namespace NationalInstruments.PanelRuntime
{
    [EventSource(Name = PanelRuntimeEventSource.EventSourceName)]
    public class PanelRuntimeEventSource : EventSourceBase
    {
        /// <summary>
        /// The name of the event source.
        /// </summary>
        public const string EventSourceName = "NI-PanelRuntime";

        /// <summary>
        /// Lazy builds the single instance on first access to Log; the private constructor stops
        /// any other instance from being made.
        /// </summary>
        private static readonly Lazy<PanelRuntimeEventSource> _log = new Lazy<PanelRuntimeEventSource>(() => new PanelRuntimeEventSource());

        public static PanelRuntimeEventSource Log
        {
            get
            {
                return _log.Value;
            }
        }

        public static class Keywords
        {
            /// <summary>
            /// The one keyword that every event here is tagged with; listeners enable this keyword
            /// to receive the benchmark events.
            /// </summary>
            public const EventKeywords BenchmarkCheckpoint = (EventKeywords)0x400000000L;
        }

        /// <summary>
        /// The enum values are the event IDs used in both the Event attributes and the WriteEvent
        /// calls, so reordering the members changes the IDs that listeners see; None is 0 and no
        /// event uses it.
        /// </summary>
        public enum TraceEvent
        {
            None = 0,
            SaveControlImageStart,
            SaveControlImageStop,
            SavePanelImageStart,
            SavePanelImageStop,
        }

        private PanelRuntimeEventSource()
        {
        }

        [NonEvent]
        internal void SaveControlImageStart(ControlProxy controlProxy)
        {
            // Checking IsEnabled first skips the GetType().Name lookup and the event write when no
            // listener wants these events.
            if (IsEnabled(EventLevel.Informational, Keywords.BenchmarkCheckpoint))
            {
                this.SaveControlImageStart(controlProxy.GetType().Name);
            }
        }

        [Event((int)TraceEvent.SaveControlImageStart, Level = EventLevel.Informational, Keywords = Keywords.BenchmarkCheckpoint)]
        private void SaveControlImageStart(string controlProxyType)
        {
            // The ID passed to WriteEvent must match the ID in this method's Event attribute for
            // the event to be written correctly.
            WriteEvent((int)TraceEvent.SaveControlImageStart, controlProxyType);
        }

        [NonEvent]
        internal void SaveControlImageStop(ControlProxy controlProxy)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.BenchmarkCheckpoint))
            {
                this.SaveControlImageStop(controlProxy.GetType().Name);
            }
        }

        [Event((int)TraceEvent.SaveControlImageStop, Level = EventLevel.Informational, Keywords = Keywords.BenchmarkCheckpoint)]
        private void SaveControlImageStop(string controlProxyType)
        {
            WriteEvent((int)TraceEvent.SaveControlImageStop, controlProxyType);
        }

        [NonEvent]
        internal void SavePanelImageStart(FrontPanelCanvasProxy panelProxy)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.BenchmarkCheckpoint))
            {
                this.SavePanelImageStart(panelProxy.GetType().Name);
            }
        }

        [Event((int)TraceEvent.SavePanelImageStart, Level = EventLevel.Informational, Keywords = Keywords.BenchmarkCheckpoint)]
        private void SavePanelImageStart(string panelProxyType)
        {
            WriteEvent((int)TraceEvent.SavePanelImageStart, panelProxyType);
        }

        [NonEvent]
        internal void SavePanelImageStop(FrontPanelCanvasProxy panelProxy)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.BenchmarkCheckpoint))
            {
                this.SavePanelImageStop(panelProxy.GetType().Name);
            }
        }

        [Event((int)TraceEvent.SavePanelImageStop, Level = EventLevel.Informational, Keywords = Keywords.BenchmarkCheckpoint)]
        private void SavePanelImageStop(string panelProxyType)
        {
            WriteEvent((int)TraceEvent.SavePanelImageStop, panelProxyType);
        }
    }
}
