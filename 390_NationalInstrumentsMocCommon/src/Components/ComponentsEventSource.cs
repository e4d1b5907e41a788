/*
 * Traces the start and stop of top-level component builds and of application starts as EventSource
 * events, reached through the lazily created Log singleton. Callers use the public overloads that
 * take an Envoy. Each checks IsEnabled for Informational level and its keyword, turns the envoy
 * into a qualified debug name, and passes that string to a private Event method that calls
 * WriteEvent with the matching ID. The nested provider is exported through MEF as a shared part so
 * the source can be found by name, the enum supplies event IDs and the Keywords class supplies
 * filter bits.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.Tracing;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components
{
    /// <summary>
    /// Event source for tracing component build events.
    /// </summary>
    [EventSource(Name = EventSourceName)]
    internal sealed class ComponentsEventSource : EventSourceBase
    {
        /// <summary>
        /// The name of this event source.
        /// </summary>
        public const string EventSourceName = "NI-Components";

        /// <summary>
        /// Lazy in its default thread-safe mode builds exactly one instance on the first read of
        /// Log, even when several threads read it at once.
        /// </summary>
        private static readonly Lazy<ComponentsEventSource> _log = new Lazy<ComponentsEventSource>(() => new ComponentsEventSource());

        /// <summary>
        /// Gets the <see cref="ComponentsEventSource"/> singleton instance.
        /// </summary>
        public static ComponentsEventSource Log { get { return _log.Value; } }

        /// <summary>
        /// The ID in this attribute has to equal the ID passed to WriteEvent below, and {0} in
        /// Message is filled from componentName; the method stays private so callers go through the
        /// Envoy overload.
        /// </summary>
        [Event((int)ComponentsTraceEventId.TopLevelComponentBuildStart,
            Level = EventLevel.Informational,
            Keywords = Keywords.ComponentBuild,
            Message="Building Component: {0}")]
        private void BuildComponentStart(string componentName)
        {
            WriteEvent((int)ComponentsTraceEventId.TopLevelComponentBuildStart, componentName);
        }

        [Event((int)ComponentsTraceEventId.TopLevelComponentBuildStop,
            Level = EventLevel.Informational,
            Keywords = Keywords.ComponentBuild,
            Message = "Finished building Component: {0}")]
        private void BuildComponentStop(string componentName)
        {
            WriteEvent((int) ComponentsTraceEventId.TopLevelComponentBuildStop, componentName);
        }

        [NonEvent]
        public void BuildComponentStart(Envoy component)
        {
            // Testing IsEnabled first skips building the qualified name when no listener has
            // Informational level with the ComponentBuild keyword turned on.
            if(IsEnabled(EventLevel.Informational, Keywords.ComponentBuild))
            {
                BuildComponentStart(EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(component));
            }
        }
        
        [NonEvent]
        public void BuildComponentStop(Envoy component)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.ComponentBuild))
            {
                BuildComponentStop(EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(component));
            }
        }

        /// <summary>
        /// The separate RunApplication keyword lets a listener record application starts without
        /// build events, and the other way round.
        /// </summary>
        [Event((int) ComponentsTraceEventId.BeginRunApplicationStart,
            Level = EventLevel.Informational,
            Keywords = Keywords.RunApplication,
            Message = "Start running application: {0}")]
        private void BeginRunApplicationStart(string componentName)
        {
            WriteEvent((int) ComponentsTraceEventId.BeginRunApplicationStart, componentName);
        }

        [Event((int) ComponentsTraceEventId.BeginRunApplicationStop,
            Level = EventLevel.Informational,
            Keywords = Keywords.RunApplication,
            Message = "Finished start running application: {0}")]
        private void BeginRunApplicationStop(string componentName)
        {
            WriteEvent((int) ComponentsTraceEventId.BeginRunApplicationStop, componentName);
        }

        [NonEvent]
        public void BeginRunApplicationStart(Envoy component)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.RunApplication))
            {
                BeginRunApplicationStart(EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(component));
            }
        }

        [NonEvent]
        public void BeginRunApplicationStop(Envoy component)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.RunApplication))
            {
                BeginRunApplicationStop(EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(component));
            }
        }

        /// <summary>
        /// Used by exporting an <see cref="IEventSourceProvider">IEventSourceProvider</see>
        /// for MEF to import.
        /// </summary>
        [Export(typeof (IEventSourceProvider))]
        [PartMetadata("RootContainer", "")]
        [PartCreationPolicy(CreationPolicy.Shared)]
        public class ComponentsEventSourceProvider : IEventSourceProvider
        {
            /// <summary>
            /// Gets the EventSource name.
            /// </summary>
            public string EventSourceName
            {
                get
                {
                    // Returns the same constant used in the EventSource attribute, so the name
                    // handed to importers matches the registered source.
                    return ComponentsEventSource.EventSourceName;
                }
            }
        }

        /// <summary>
        /// Event Id's
        /// </summary>
        public enum ComponentsTraceEventId
        {
            /// <summary>
            /// None takes the value 0, so the four events get IDs 1 to 4; reordering these members
            /// changes the IDs that WriteEvent writes.
            /// </summary>
            None,
            TopLevelComponentBuildStart,
            TopLevelComponentBuildStop,
            BeginRunApplicationStart,
            BeginRunApplicationStop,
        }

        /// <summary>
        /// Keywords for event filtering
        /// </summary>
        public static class Keywords
        {
            /// <summary>
            /// Each keyword is one bit, ComponentBuild 1 and RunApplication 2, so a listener
            /// enables both with mask 3.
            /// </summary>
            public const EventKeywords ComponentBuild = (EventKeywords)(1L << 0);
            public const EventKeywords RunApplication = (EventKeywords)(1L << 1);
        }
    }
}
