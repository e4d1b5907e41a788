using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Standard border node added to each <see cref="EventStructure"/> to supply event data.
    /// </summary>
    public sealed class EventDataBorderNode : BorderNode
    {
        /// <summary>
        /// Creates an instance of an Event Data border node
        /// </summary>
        /// <param name="parent">Parent structure of this border node</param>
        public EventDataBorderNode(EventStructure parent) 
            : base(parent)
        {
            // An input-direction border node whose sink starts with the default event data type.
            CreateStandardTerminals(
                Direction.Input, 
                numberOfOuterTerminals: 0,
                numberOfInnerTerminalsPerDiagram: 1,
                dataType: EventDataTypes.DefaultEventData);
            // Registering with the parent lets the structure find its event data node; every
            // constructor must do it.
            parent.AssociateEventDataBorderNode(this);
        }

        /// <summary>
        /// Copy constructor (for <see cref="Diagram.Copy(CopySettings)"/>).
        /// </summary>
        /// <param name="newParentStructure">The new parent for the created BorderNode.</param>
        /// <param name="nodeToCopy">The BorderNode that is being copied.</param>
        /// <param name="copyInfo">Additional parameters that control the copying of this Node.</param>
        public EventDataBorderNode(EventStructure newParentStructure, EventDataBorderNode nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentStructure, nodeToCopy, copyInfo)
        {
            // The copy registers with the new parent too, so a copied structure is not left
            // without an event data node.
            newParentStructure.AssociateEventDataBorderNode(this);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitEventDataBorderNode(this);
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes this node is only ever copied into an EventStructure.
            return new EventDataBorderNode((EventStructure)newParentNode, this, copyInfo);
        }
    }
}
