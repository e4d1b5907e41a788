using NationalInstruments.SourceModel;
using NationalInstruments.LabVIEW.VI.Resources;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Common;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an event filter node, a node that can be filtered in event cases to be
    /// depending on an event property.
    /// </summary>
    public sealed class EventFilterNode : EventPropertyNode
    {
        /// <summary>
        /// The XML element name of the <see cref="EventFilterNode"/> element.
        /// </summary>
        public new const string ElementName = "EventStructure.EventFilter";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, Constants.VINamespace); }
        }

        /// <summary>
        /// Because the constructor is private, instances come only from Create. Every filter node
        /// therefore carries the same fixed FilterData value.
        /// </summary>
        private EventFilterNode()
        {
            // We always use the correct filter data for this node at all times so we don't have
            // to set it every time we create one.
            FilterData = "PropertyFilteringDataForEventNode";
        }

        /// <inheritdoc/>
        protected override IEnumerable<string> GetDefaultEventProperties(IEnumerable<IDiagramEvent> diagramEvents)
        {
            // Filter nodes use each event's DefaultEventFilterNodeProperties, not the property set
            // that the base node uses.
            return GetDefaultEventPropertiesHelper(diagramEvents, de => de.DefaultEventFilterNodeProperties);
        }

        /// <inheritdoc/>
        protected override Direction TerminalDirection
        {
            // Filter terminals are inputs: the diagram writes values into them, unlike the base
            // node's outputs.
            get { return Direction.Input; }
        }

        /// <summary>
        /// Returns a new instance of the <see cref="EventFilterNode"/> class.
        /// </summary>
        /// <param name="elementCreateInfo">Create info for this element.</param>
        /// <returns>Returns a new node instance.</returns>
        [XmlParserFactoryMethod(ElementName, Constants.VINamespace)]
        public static EventFilterNode Create(IElementCreateInfo elementCreateInfo)
        {
            var answer = new EventFilterNode();
            answer.Init(elementCreateInfo);
            return answer;
        }

        /// <summary>
        /// Determines whether the specified event can have its associated event filter node reveal data.
        /// </summary>
        /// <param name="diagramEvents">The events to check.</param>
        /// <returns><c>True</c> if the specified events have properties that can be filtered;
        /// otherwise <c>false</c>.</returns>
        public static bool EventsHaveFilterableProperties(IEnumerable<IDiagramEvent> diagramEvents)
        {
            // This returns true as soon as one filterable property exists. An empty set of events
            // gives false.
            return GetDefaultEventPropertiesHelper(
                diagramEvents,
                de => de.DefaultEventFilterNodeProperties).Any();
        }

        /// <inheritdoc/>
        protected override void VisitEventPropertyNode(IVirtualInstrumentVisitor visitor)
        {
            visitor.VisitEventFilterNode(this);
        }

        /// <inheritdoc/>
        public override ViewAlignment DefaultLabelAlignment => ViewAlignment.Right;

        /// <inheritdoc/>
        protected override string NodeName
        {
            get
            {
                return LocalizedStrings.EventFilterNodeName;
            }
        }
    }
}
