using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;

namespace NationalInstruments.Dfir
{
    /// <summary> This signifies the left border node of an event structure. </summary>
    public sealed class LeftDynamicEventRegistrationNode : BorderNode
    {
        #region CTors

        /// <summary>
        /// The terminal setup here must match what the copy constructor expects to inherit from the
        /// base copy.
        /// </summary>
        internal LeftDynamicEventRegistrationNode(EventStructure parent) :
            base(parent)
        {
            // Keep in sync with CopyNodeInto below
            CreateStandardTerminals(Direction.Input, 1, 1, EventDataTypes.DefaultEventRegistrationReference);
            // The parent structure records this node, so it can find its left registration border
            // node.
            parent.AssociateLeftDynamicEventRegistration(this);
            // Static registration falls back to the default event registration reference until a
            // type is assigned.
            DynamicEventType = EventDataTypes.DefaultEventRegistrationReference;
        }
        #endregion

        #region Local Properties

        /// <summary> The event source that is dynamically registered to. </summary>
        public ValriTor DynamicEventType { get; set; }

        /// <summary> If true, this node will dynamically registered a reference to an event. If false, the reference will be statically registered with <see cref="DynamicEventType"/>. </summary>
        public bool UseDynamicEvents { get; set; }

        #endregion

        #region Copy-Related

        /// <summary>
        /// Terminals and their types come from the base copy constructor, and the parent
        /// association and registration settings are redone here.
        /// </summary>
        private LeftDynamicEventRegistrationNode(EventStructure newParentEventStructure, LeftDynamicEventRegistrationNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentEventStructure, nodeToCopy, copyInfo)
        {
            // Keep in sync with CTors above
            newParentEventStructure.AssociateLeftDynamicEventRegistration(this);
            DynamicEventType = nodeToCopy.DynamicEventType;
            UseDynamicEvents = nodeToCopy.UseDynamicEvents;
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is always an event structure.
            return new LeftDynamicEventRegistrationNode((EventStructure)newParentNode, this, copyInfo);
        }
        #endregion

        #region Compiler-Related

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitLeftDynamicEventRegistrationNode(this);
        }

        #endregion
    }
}
