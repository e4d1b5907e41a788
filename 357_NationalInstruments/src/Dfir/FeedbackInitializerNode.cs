using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// An initializer border node which is attached to a <see cref="NationalInstruments.Dfir.FeedbackInputNode"/>.
    /// </summary>
    public sealed class FeedbackInitializerNode : BorderNode
    {
        /// <summary>
        /// The parent loop hosts this border node, and its single output terminal carries the
        /// initial value for the feedback pair. It is created only through FeedbackInputNode.Create
        /// when the style is InitializerOnLoop.
        /// </summary>
        internal FeedbackInitializerNode(Loop parentLoop, DataTypes.ValriTor dataType)
            : base(parentLoop)
        {
            Verifier.VerifyArgumentIsNotNull(parentLoop, nameof(parentLoop));

            // Creates exactly one output terminal and no inputs, so Terminal (Terminals[0]) always
            // refers to it.
            CreateStandardTerminals(Direction.Output, 1, 0, dataType);
        }

        /// <summary>
        /// Copying does not restore the associations here;
        /// FeedbackInputNode.InputAndOutputNodesCopied sets them once both copied feedback nodes
        /// can be found in copyInfo.
        /// </summary>
        private FeedbackInitializerNode(Structure newParentStructure, FeedbackInitializerNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentStructure, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// This must be called before AssociatedNodes is used. Until then, both associations are
        /// null and AssociatedNodes yields nothing.
        /// </summary>
        internal void AssociateNodes(FeedbackInputNode inputNode, FeedbackOutputNode outputNode)
        {
            Verifier.VerifyArgumentIsNotNull(inputNode, nameof(inputNode));
            Verifier.VerifyArgumentIsNotNull(outputNode, nameof(outputNode));

            AssociatedFeedbackInputNode = inputNode;
            AssociatedFeedbackOutputNode = outputNode;
        }

        /// <summary>
        /// Gets the runtime behavior of the node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get { return RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState; }
        }

        /// <summary>
        /// Gets the parent loop.
        /// </summary>
        public Loop ParentLoop
        {
            // This cast holds because both constructors take a Loop or a Structure that comes from
            // a copied Loop.
            get { return (Loop)ParentNode; }
        }

        /// <summary>
        /// Gets the associated feedback input node.
        /// </summary>
        public FeedbackInputNode AssociatedFeedbackInputNode { get; private set; }

        /// <summary>
        /// Gets the associated feedback output node.
        /// </summary>
        public FeedbackOutputNode AssociatedFeedbackOutputNode { get; private set; }

        /// <summary>
        /// The <see cref="Terminal"/> of the node.
        /// </summary>
        public Terminal Terminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Invokes an accept visitor for <see cref="NationalInstruments.Dfir.FeedbackInitializerNode"/>.
        /// </summary>
        /// <param name="visitor">the parameter <see cref="INodeVisitor"/> visitor returns an object.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitFeedbackInitializerNode(this);
        }

        /// <summary>
        /// Copy a <see cref="Node"/> and add it to an existing diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FeedbackInitializerNode((Structure)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets connnected nodes, if any, from other diagrams.
        /// </summary>
        protected override IEnumerable<Node> AssociatedNodes
        {
            get
            {
                // These null checks cover the window during construction or copying before
                // AssociateNodes has run.
                if (AssociatedFeedbackInputNode != null)
                {
                    yield return AssociatedFeedbackInputNode;
                }
                if (AssociatedFeedbackOutputNode != null)
                {
                    yield return AssociatedFeedbackOutputNode;
                }
            }
        }
    }
}
