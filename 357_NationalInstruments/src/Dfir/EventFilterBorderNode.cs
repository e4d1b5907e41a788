using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Standard border node added to each <see cref="EventStructure"/> to supply event filtering.
    /// </summary>
    public sealed class EventFilterBorderNode : BorderNode
    {
        /// <summary>
        /// Creates an instance of an Event Filter border node
        /// </summary>
        /// <param name="parent">Parent structure of this border node</param>
        public EventFilterBorderNode(EventStructure parent) 
            : base(parent)
        {
            // Mirrors the event data node but with an output direction, so the filter data flows
            // back out of the case.
            CreateStandardTerminals(
                Direction.Output,
                numberOfOuterTerminals: 0,
                numberOfInnerTerminalsPerDiagram: 1,
                dataType: EventDataTypes.DefaultEventData);
            // Registering with the parent lets the structure find its filter node; every
            // constructor must do it.
            parent.AssociateEventFilterBorderNode(this);
        }

        /// <summary>
        /// Copy constructor (for <see cref="Diagram.Copy(CopySettings)"/>).
        /// </summary>
        /// <param name="newParentStructure">The new parent for the created BorderNode.</param>
        /// <param name="nodeToCopy">The BorderNode that is being copied.</param>
        /// <param name="copyInfo">Additional parameters that control the copying of this Node.</param>
        public EventFilterBorderNode(EventStructure newParentStructure, EventFilterBorderNode nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentStructure, nodeToCopy, copyInfo)
        {
            // The copy registers with the new parent so a copied structure keeps its filter node.
            newParentStructure.AssociateEventFilterBorderNode(this);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitEventFilterBorderNode(this);
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes this node is only ever copied into an EventStructure.
            return new EventFilterBorderNode((EventStructure)newParentNode, this, copyInfo);
        }
    }
}
