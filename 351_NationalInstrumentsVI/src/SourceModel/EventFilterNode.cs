using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The EventFilterNode is surfaced on the left hand side of the
    /// event diagram.
    /// The functionality of the node is to allow for filtering of event occurences
    /// at the time the event occurs, so that the diagram should evaluate on only
    /// that specific event.
    /// </summary>
    public sealed class EventFilterNode : EventPropertyNode
    {
        #region Private Constants
        private const string ElementName = "EventStructure.EventFilter";
        #endregion // Private Constants

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates a new instance of the <see cref="EventFilterNode"/>.
        /// </summary>
        private EventFilterNode()
        {
            // This sets the node's FilterData tag to "PropertyFilteringDataForEventNode".
            FilterData = "PropertyFilteringDataForEventNode";
        }

        /// <summary>
        /// Gets the default event properties to expose from the given <see cref="IDiagramEvent"/>s.
        /// </summary>
        /// <param name="diagramEvents">The <see cref="IDiagramEvent"/>s to get the default properties for.</param>
        /// <returns>The default event properties to expose from the given <see cref="IDiagramEvent"/>s.</returns>
        protected override IEnumerable<string> GetDefaultEventProperties(IEnumerable<IDiagramEvent> diagramEvents)
        {
            // Filter terminals come from each event's DefaultEventFilterNodeProperties, while the
            // data node uses DefaultEventDataNodeProperties.
            return GetDefaultEventPropertiesHelper(diagramEvents, de => de.DefaultEventFilterNodeProperties);
        }

        /// <inheritdoc />
        protected override Direction TerminalDirection
        {
            get
            {
                // Input terminals let the diagram write filter values back to the event, unlike
                // the data node's outputs.
                return Direction.Input;
            }
        }

        /// <summary>
        /// Per the IPersistenceFactory&lt;T&gt; contract, this method will have the following signature:
        /// static T Create(IElementCreateInfo createInfo);
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>A new instance of an EventFilterNode.  It will not be valid until Initialize is called,
        /// and if create info is from a parse, fixups must be run.</returns>
        [XmlParserFactoryMethodAttribute(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static EventFilterNode Create(IElementCreateInfo elementCreateInfo)
        {
            EventFilterNode result = new EventFilterNode();
            result.Initialize(elementCreateInfo);

            return result;
        }

        /// <summary>
        /// Decide whether an event filter node should exist for a set of events.
        /// </summary>
        /// <param name="diagramEvents">The events to create an event filter node for.</param>
        /// <returns>True if an event filter node should exist for the passed in events.</returns>
        public static bool EventsHaveFilterableProperties(IEnumerable<IDiagramEvent> diagramEvents)
        {
            // This is the same property set the node would expose, so the node exists exactly when
            // it would have at least one property.
            return GetDefaultEventPropertiesHelper(diagramEvents, de => de.DefaultEventFilterNodeProperties).Any();
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitEventFilterNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override ViewAlignment DefaultLabelAlignment
        {
            get
            {
                return ViewAlignment.Center;
            }
        }

        /// <summary>
        /// Gets the name of this node, e.g. "Event Filter".
        /// </summary>
        protected override string NodeName
        {
	        get
	        {
	            return NationalInstruments.VI.Resources.LocalizedStrings.EventFilterNodeName;
	        }
        }
    }
}
