using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// DFIR node for EventTimeOut.
    /// </summary>
    public sealed class EventTimeoutNode : BorderNode
    {
        /// <summary>
        /// Initializes a new instance of the EventTimeoutNode class.
        /// </summary>
        /// <param name="parent">The parent node's identifier.</param>
        public EventTimeoutNode(EventStructure parent)
            : base(parent)
        {
            // A single Int32 input terminal holds the timeout value.
            CreateStandardTerminals(Direction.Input, 1, 1, SolvaNia.Int32);
            parent.AssociateTimeout(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventTimeoutNode" /> class.
        /// </summary>
        /// <param name="newParentStructure">The new parent structure.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">The copy information.</param>
        public EventTimeoutNode(
            EventStructure newParentStructure,
            EventTimeoutNode nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(newParentStructure, nodeToCopy, copyInfo)
        {
            // The copy constructor re-associates the node so the copied structure's Timeout points
            // at the new node.
            newParentStructure.AssociateTimeout(this);
        }

        /// <inheritdoc cref="Node.AcceptVisitor(INodeVisitor)"/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitEventTimeoutNode(this);
        }

        /// <inheritdoc cref="Node.CopyNodeInto(Node, NodeCopyInfo)"/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new EventTimeoutNode((EventStructure)newParentNode, this, copyInfo);
        }
    }
}
