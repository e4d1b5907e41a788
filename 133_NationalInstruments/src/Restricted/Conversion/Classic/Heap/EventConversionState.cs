/*
 * Holds per-structure state while event structures are converted, and maps old event terminal
 * names to new parameter names. An event node's state lists one entry per converted event diagram,
 * and each entry records its diagram, its index and the events converted into it. Each event keeps
 * the mapper used for its parameters. Mappers return zero or more names: refnum events look names
 * up in source mappings, and user events map by the event type's name or by data position.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using EventDataNode = NationalInstruments.Conversion.Classic.Heap.EventDataNode;
using VirtualInstrument = NationalInstruments.Conversion.Classic.VI.VirtualInstrument;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    internal class EventConversionState
    {
        internal IDiagramEvent Event { get; }
        internal EventParameterNameMapper ParameterNameMapper { get; }

        internal EventConversionState(IDiagramEvent diagramEvent, EventParameterNameMapper parameterNameMapper)
        {
            Event = diagramEvent;
            ParameterNameMapper = parameterNameMapper;
        }
    }

    internal class EventDiagramConversionState
    {
        internal EventDiagram EventDiagram { get; }
        internal int EventDiagramIndex { get; }
        internal List<EventConversionState> ConvertedEvents { get; }

        internal EventDiagramConversionState(EventDiagram eventDiagram, int eventDiagramIndex)
        {
            EventDiagram = eventDiagram;
            EventDiagramIndex = eventDiagramIndex;
            ConvertedEvents = new List<EventConversionState>();
        }
    }
    internal class EventNodeConversionState : StructureConversionState
    {
        /// <summary>
        /// Starts empty and is an internal field that other code adds to directly.
        /// </summary>
        internal List<EventDiagramConversionState> ConvertedEventDiagrams;

        internal EventNodeConversionState()
        {
            ConvertedEventDiagrams = new List<EventDiagramConversionState>();
        }
    }
    internal abstract class EventParameterNameMapper
    {
        /// <summary>
        /// Returns the new names for an old terminal. An empty sequence means no mapping was found.
        /// </summary>
        public abstract IEnumerable<string> MapParameterName(Terminal oldName);
    }

    internal class RefnumEventParameterNameMapper : EventParameterNameMapper
    {
        private readonly RefnumEventSource _refnumEventSource;
        public RefnumEventParameterNameMapper(RefnumEventSource refnumEventSource)
        {
            _refnumEventSource = refnumEventSource;
        }

        public override IEnumerable<string> MapParameterName(Terminal oldName)
        {
            // Uses the first parameter mapping whose old name matches the terminal's name. No
            // match, or a target of another kind, gives an empty result.
            var parameterSource = _refnumEventSource.Parameters.FirstOrDefault(parameter => parameter.ParameterName == oldName.TerminalName);
            if (parameterSource != null)
            {
                var target = parameterSource.Target as EventParameterNameTarget;
                if (target != null)
                {
                    return new[] { target.ParameterName };
                }
            }
            return Enumerable.Empty<string>();
        }
    }

    internal class UserEventParameterNameMapper : EventParameterNameMapper
    {
        private readonly UserEventRefnumType _userEventType;
        public UserEventParameterNameMapper(BaseType userEventType)
        {
            // The cast requires a user event refnum type and throws for any other type.
            _userEventType = (UserEventRefnumType)userEventType;
        }

        public override IEnumerable<string> MapParameterName(Terminal oldName)
        {
            // The terminal named like the event type itself stands for the whole event data.
            if (_userEventType.Name == oldName.TerminalName)
            {
                return new[] { "event data" };
            }

            // Any other terminal is treated as a nested element: its controller must be an NMuxDCO
            // and its owner an EventDataNode. The element's deep index within the aggregate
            // controller's type then gives the path of names.
            NMuxDCO nestedDCO = (NMuxDCO)oldName.Controller;
            EventDataNode parentEventDataNode = (EventDataNode)oldName.Owner;
            return ((VirtualInstrument)parentEventDataNode.VI).GetPathFromDeepIndex(parentEventDataNode.AggregateController.Type, nestedDCO.I);
        }
    }
}
