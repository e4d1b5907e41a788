using System;
using System.ComponentModel.Composition;
using System.Diagnostics.Tracing;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

#pragma warning disable 1591

namespace NationalInstruments.Restricted.EventTracing
{
    /// <summary>
    /// Provides a mechanism for sending the events to.
    /// </summary>
    [EventSource(Name = EventSourceName)]
    public sealed class SystemDesignEventSource : EventSourceBase
    {
        /// <summary>
        /// The name of the event source that is exported.
        /// </summary>
        public const string EventSourceName = "NI-SystemDesign";

        /// <summary>
        /// Capture all information about this event source.
        /// </summary>
        private static readonly Lazy<SystemDesignEventSource> _log =
            new Lazy<SystemDesignEventSource>(() => new SystemDesignEventSource());

        /// <summary>
        /// Gets the log to use when writing events.
        /// </summary>
        public static SystemDesignEventSource Log
        {
            // Lazy creates a single event source on first access; every caller shares that
            // instance.
            get { return _log.Value; }
        }

        /// <summary>
        /// Represents the keywords supported by the <see cref="SystemDesignEventSource"/>.
        /// Defining custom keywords allows you to filter based on a particular scenario in an event listener.
        /// </summary>
        public static class Keywords
        {
            /// <summary>
            /// A keyword for benchmark checkpoint events.
            /// This keyword was chosen arbitrarily so that it does not conflict with standard keywords.
            /// </summary>
            public const EventKeywords BenchmarkCheckpoint = (EventKeywords)0x400000000;

            /// <summary>
            /// A keyword for discovery events.
            /// </summary>
            public const EventKeywords Discovery = (EventKeywords)0x1;
        }

        /// <summary>
        /// Represent the types of events that can occur in SystemDesign.
        /// </summary>
        public enum TraceEvent
        {
            /// <summary>
            /// Indicates that the event number is not used or is zero.
            /// </summary>
            None = 0,

            /// <summary>
            /// Represents the start event up until all properties have been initialized
            /// and the SystemDiagram is ready for use.
            /// </summary>
            SystemDiagramEditStart = 1,

            /// <summary>
            /// Represents the stop event after all properties have been initialized
            /// and the SystemDiagram is ready for use.
            /// </summary>
            SystemDiagramEditStop,

            /// <summary>
            /// Represents the start event of a model swap.
            /// </summary>
            ModelSwapStart,

            /// <summary>
            /// Represents the end event of a model swap.
            /// </summary>
            ModelSwapStop,

            /// <summary>
            /// Represents a device being discovered.
            /// </summary>
            DiscoveredHardwareAdded,

            /// <summary>
            /// Represents a device being removed.
            /// </summary>
            DiscoveredHardwareRemoved,
        }

        /// <summary>
        /// This is the API used to write an event based on a 4 byte id number.  
        /// It is a private API because it is meant to be used via the <see cref="DiscoveredHardwareAdded"/> method."/>
        /// </summary>
        /// <param name="localName">The name of the hardware that is being discovered.</param>
        /// <param name="discoveryAddress">Gets the discovery catalog.</param>
        [Event((int)TraceEvent.DiscoveredHardwareAdded, Level = EventLevel.Informational,
              Keywords = (EventKeywords)Keywords.Discovery,
              Message = "Added {0} with address {1}")]
        private void DiscoveredHardwareAdded(string localName, string discoveryAddress)
        {
            // The event id and argument order must match the Event attribute and the method
            // parameters, or EventSource reports a manifest mismatch.
            WriteEvent((int)TraceEvent.DiscoveredHardwareAdded, localName, discoveryAddress);
        }

        /// <summary>
        /// This is the API used to write an event based on a 4 byte id number.  
        /// It is a private API because it is meant to be used via the <see cref="DiscoveredHardwareRemoved"/> method."/>
        /// </summary>
        /// <param name="localName">The name of the hardware that is being discovered.</param>
        /// <param name="discoveryAddress">Gets the discovery catalog.</param>
        [Event((int)TraceEvent.DiscoveredHardwareRemoved, Level = EventLevel.Informational,
               Keywords = (EventKeywords)Keywords.Discovery,
               Message = "Removed {0} with address {1}")]
        private void DiscoveredHardwareRemoved(string localName, string discoveryAddress)
        {
            // Same id and parameter-order rule as the added event.
            WriteEvent((int)TraceEvent.DiscoveredHardwareRemoved, localName, discoveryAddress);
        }

        /// <summary>
        /// API used to write the <see cref="TraceEvent.DiscoveredHardwareAdded"/> event.
        /// </summary>
        /// <param name="discoveryContent">The content that is being discovered.</param>
        /// <param name="discoveryAddress">The address from the discovery catalog.</param>
        [NonEvent]
        internal void DiscoveredHardwareAdded(ISystemModelContent discoveryContent, NationalInstruments.SystemManagement.DiscoveryAddress discoveryAddress)
        {
            // Skips building the catalog name and address strings when no listener wants
            // Informational discovery events.
            if (IsEnabled(EventLevel.Informational, (EventKeywords)Keywords.Discovery))
            {
                // Passing null discoveryContent or discoveryAddress throws here, but only while
                // the event is enabled.
                DiscoveredHardwareAdded(
                    discoveryContent.GetCatalogItemName().LocalName,
                    discoveryAddress.ToString());
            }
        }

        /// <summary>
        /// API used to write the <see cref="TraceEvent.DiscoveredHardwareRemoved"/> event.
        /// </summary>
        /// <param name="catalogItemName">The name of the Catalog item that's being removed.</param>
        /// <param name="discoveryAddress">The address from the discovery catalog.</param>
        [NonEvent]
        internal void DiscoveredHardwareRemoved(System.Xml.Linq.XName catalogItemName, NationalInstruments.SystemManagement.DiscoveryAddress discoveryAddress)
        {
            // Same enabled check as the added path, avoiding string work when nobody is listening.
            if (IsEnabled(EventLevel.Informational, (EventKeywords)Keywords.Discovery))
            {
                // A null discoveryAddress throws here, but only while the event is enabled.
                DiscoveredHardwareRemoved(
                    catalogItemName.LocalName,
                    discoveryAddress.ToString());
            }
        }


        // Begin Benchmark Events

        /// <summary>
        /// This event is Id 1 and must stay in sync with the WriteEvent(1) below.
        /// This event is written when a system diagram edit private command has been executed.
        /// </summary>
        [Event((int)TraceEvent.SystemDiagramEditStart, Level = EventLevel.Informational,
               Keywords = (EventKeywords)Keywords.BenchmarkCheckpoint)]
        internal void SystemDiagramEditStart()
        {
            // The id passed here must equal the Event attribute id, taken from TraceEvent, so ids
            // stay in sync through the enum.
            WriteEvent((int)TraceEvent.SystemDiagramEditStart);
        }

        /// <summary>
        /// This event is Id 2 and must stay in sync with the WriteEvent(2) below.
        /// This event is written when a system diagram edit action item has been executed.
        /// </summary>
        [Event((int)TraceEvent.SystemDiagramEditStop, Level = EventLevel.Informational,
               Keywords = (EventKeywords)Keywords.BenchmarkCheckpoint)]
        internal void SystemDiagramEditStop()
        {
            // Pairs with SystemDiagramEditStart; listeners measure the edit by the gap between ids
            // 1 and 2.
            WriteEvent((int)TraceEvent.SystemDiagramEditStop);
        }

        /// <summary>
        /// This event is Id 3 and must stay in sync with the WriteEvent(3, initialModel, finalModel) below.
        /// This event is written when a model swap starts.
        /// </summary>
        [Event((int)TraceEvent.ModelSwapStart, Level = EventLevel.Informational,
               Keywords = (EventKeywords)Keywords.BenchmarkCheckpoint,
               Message = "Started swapping model {0} to {1}")]
        internal void ModelSwapStart(string initialModel, string finalModel)
        {
            // Writes unconditionally; EventSource itself drops the event when no listener is
            // enabled.
            WriteEvent((int)TraceEvent.ModelSwapStart, initialModel, finalModel);
        }

        /// <summary>
        /// This event is Id 4 and must stay in sync with the WriteEvent(4, initialModel, finalModel) below.
        /// This event is written when a model swap is complete.
        /// </summary>
        [Event((int)TraceEvent.ModelSwapStop, Level = EventLevel.Informational,
               Keywords = (EventKeywords)Keywords.BenchmarkCheckpoint,
               Message = "Finished swapping model {0} to {1}")]
        internal void ModelSwapStop(string initialModel, string finalModel)
        {
            // Pairs with ModelSwapStart using the same model names so listeners can match start
            // and stop.
            WriteEvent((int)TraceEvent.ModelSwapStop, initialModel, finalModel);
        }

        /// <summary>
        /// Creates the instance of the event source.
        /// </summary>
        public SystemDesignEventSource()
        {
        }
 
        // End Benchmark Events
    }
}

namespace NationalInstruments.Restricted.EventTracing
{
    /// <summary>
    /// Provides a mechanism for exporting event source implementation by this assembly.
    /// </summary>
    [Export(typeof(IEventSourceProvider))]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SystemDesignEventSourceProvider : IEventSourceProvider
    {
        /// <summary>
        /// System Design event source name.
        /// </summary>
        public string EventSourceName
        {
            // Returns the same constant as the EventSource attribute name, keeping the exported
            // name and the traced source aligned.
            get { return SystemDesignEventSource.EventSourceName; }
        }
    }
}

#pragma warning restore 1591
