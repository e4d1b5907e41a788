using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
     /// <summary>
    /// The EventDataNode is surfaced on the left hand side of the
    /// event diagram.
    /// From this node we allow access to the data about the event.
    /// </summary>
    public sealed class EventDataNode : EventPropertyNode
    {
        #region Private Constants
        private const string DataItemTerminalBaseIdentifier = "item";
        private const string ElementName = "EventStructure.EventData";
        #endregion // Private Constants

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets the default event properties to expose from the given <see cref="IDiagramEvent"/>s.
        /// </summary>
        /// <param name="diagramEvents">The <see cref="IDiagramEvent"/>s to get the default properties for.</param>
        /// <returns>The default event properties to expose from the given <see cref="IDiagramEvent"/>s.</returns>
        protected override IEnumerable<string> GetDefaultEventProperties(IEnumerable<IDiagramEvent> diagramEvents)
        {
            // Data node terminals come from each event's DefaultEventDataNodeProperties, while the
            // filter node uses DefaultEventFilterNodeProperties.
            return GetDefaultEventPropertiesHelper(diagramEvents, de => de.DefaultEventDataNodeProperties);
        }

        /// <inheritdoc />
        protected override Direction TerminalDirection
        {
            get
            {
                // Output terminals let the diagram read event data; this is the counterpart of the
                // filter node's Input direction.
                return Direction.Output;
            }
        }

        /// <summary>
        /// Per the IPersistenceFactory&lt;T&gt; contract, this method will have the following signature:
        /// static T Create(IElementCreateInfo createInfo);
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>A new instance of an EventDataNode.  It will not be valid until Initialize is called,
        /// and if create info is from a parse, fixups must be run.</returns>
        [XmlParserFactoryMethodAttribute(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static EventDataNode Create(IElementCreateInfo elementCreateInfo)
        {
            EventDataNode result = new EventDataNode();
            result.Initialize(elementCreateInfo);
            
            return result;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitEventDataNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Each data item terminal sits on the node's right edge (x equals Width), 5 units
            // down, where output wires attach.
            var offset = new SMPoint(Width, 5);
            var dataItemTerminal = EventPropertyItemTerminal.Create(DataItemTerminalBaseIdentifier, offset);

            return new List<WireableTerminal> { dataItemTerminal };
        }

        /// <summary>
        /// Gets the name of this node, e.g. "Event Data".
        /// </summary>
        protected override string NodeName
        {
            get
            {
                return NationalInstruments.VI.Resources.LocalizedStrings.EventDataNodeName;
            }
        }
    }
}
