using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A <see cref="BorderNode"/> that is specific for an <see cref="EventStructure"/>. It puts dynamic registrations in the event 
    /// structure and produces a running event refnum that can later be unregistered.
    /// </summary>
    public sealed class RightDynamicEventRegistrationNode : BorderNode
    {
        internal RightDynamicEventRegistrationNode(EventStructure parent)
            : base(parent)
        {
            // This is an output border node, which exposes the registration reference to the
            // outside of the structure.
            Direction = Direction.Output;

            // This creates one inner and one outer terminal, both typed as an event registration
            // reference.
            CreateStandardTerminals(Direction.Output, 1, 1, EventDataTypes.DefaultEventRegistrationReference);

            // set up association
            parent.AssociateRightDynamicEventRegistration(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RightDynamicEventRegistrationNode"/> class for the specified
        /// diagram item.
        /// </summary>
        /// <param name="newParentEventStructure">The parent Structure of the copied node.</param>
        /// <param name="nodeToCopy">The original node being copied.</param>
        /// <param name="copyInfo">Used to keep track of the copied nodes.</param>
        private RightDynamicEventRegistrationNode(EventStructure newParentEventStructure, RightDynamicEventRegistrationNode nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentEventStructure, nodeToCopy, copyInfo)
        {
            // A copy re-associates itself with the new parent structure. Otherwise that structure
            // would keep no link to its right dynamic registration node.
            newParentEventStructure.AssociateRightDynamicEventRegistration(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RightDynamicEventRegistrationNode((EventStructure)newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitRightDynamicEventRegistrationNode(this);
        }

    }
}
