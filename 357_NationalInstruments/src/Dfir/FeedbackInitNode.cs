using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>Represents an initializer node for a feedback node relationship on the loop support border.</summary>
    /// <remarks>The feedback nodes allow programmers to visually specify data that is passed from an inner node of a loop to an inner node of the subsequent iteration of a loop.
    /// A feedback node relationship consists of four nodes: a feedback initializer that resides on the loop support border, a shift register, two feedback nodes (source and target) that reside in the loop body. Data written to the feedback source input node becomes available on the shift register output terminal for the next iteration of the loop.</remarks>
    public class FeedbackInitNode : BorderNode
    {
        /// <summary>
        /// Always has a single input terminal of the given data type, and the loop must not be
        /// null.
        /// </summary>
        internal FeedbackInitNode(Loop parentLoop, ValriTor dataType) : base(parentLoop)
        {
            Verifier.VerifyArgumentIsNotNull(parentLoop, nameof(parentLoop));
            CreateStandardTerminals(Direction.Input, 1, 0, dataType);
        }
        /// <summary>
        /// The associations are not set here; the copied partner nodes come from AssociatedNodes.
        /// </summary>
        private FeedbackInitNode(Structure newParentStructure, FeedbackInitNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentStructure, nodeToCopy, copyInfo)
        { }

        /// <summary>
        /// Both partner nodes must be non-null, and a second call replaces the earlier pair.
        /// </summary>
        internal void AssociateNodes(FeedbackInputNode inputNode, FeedbackOutputNode outputNode)
        {
            Verifier.VerifyArgumentIsNotNull(inputNode, nameof(inputNode));
            Verifier.VerifyArgumentIsNotNull(outputNode, nameof(outputNode));

            AssociatedFeedbackInputNode = inputNode;
            AssociatedFeedbackOutputNode = outputNode;
        }

        #region ** Accessor **

        /// <summary>Does this directly cause runtime side effects.</summary>
        /// <remarks>
        /// A Side effect is an operation like Read Attribute which depends on state for its execution
        /// that can change over the course of the program's execution.
        /// An operation like Add does not depend on state and will always execute the same given the same input parameters.
        /// </remarks>
        public override bool CausesRuntimeSideEffects => true;

        /// <summary>Does this directly cause DFIR invariant side effects.</summary>
        /// <remarks>
        /// A Side effect is an operation like Build System which depends on the state of the program prior
        /// to its execution and can change that state. Subsequent resulting program state can vary depending
        /// on whether Build System was called or not. An operation like Add does not depend on the state of the program
        /// for its execution and will always execute the same given the same input parameters. Furthermore, it does
        /// not change the state of the program during its execution.
        /// </remarks>
        public override bool CausesDfirRootInvariantSideEffects => false;

        /// <summary>Is this node yielding?</summary>
        public override bool IsYielding => false;

        /// <summary>Does this node rely on runtime state for its execution - Yield is an example.</summary>
        public override bool ReliesOnRuntimeState => true;

        /// <summary>Does this node rely on state for its execution - Build System is an example.</summary>
        public override bool ReliesOnDfirRootInvariantState => false;

        /// <summary>Property to access the parent loop.</summary>
        public Loop ParentLoop => (Loop)ParentNode;

        /// <summary>The associated feedback input node.</summary>
        public FeedbackInputNode AssociatedFeedbackInputNode { get; private set; }

        /// <summary>The associated feedback output node.</summary>
        public FeedbackOutputNode AssociatedFeedbackOutputNode { get; private set; }

        /// <summary>Convenience property to return the terminal associated with this node.</summary>
        public Terminal Terminal => base.Terminals[0];
        #endregion

        #region ** Node Methods **

        /// <summary>Accept visitor method.</summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitFeedbackInitNode(this);
        }

        /// <summary>Copies this node into the newParentDiagram context.</summary>
        /// <param name="newParentNode">The context to copy into.</param>
        /// <param name="copyInfo">Node copy information.</param>
        /// <returns>The new node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FeedbackInitNode((Structure)newParentNode, this, copyInfo);
        }
        #endregion
        #region ** Other Members **

        /// <summary>Provides the nodes to copy along with this node.</summary>
        protected override IEnumerable<Node> AssociatedNodes
        {
            get
            {
                // Only nodes already associated are yielded, so an initializer that has not been
                // associated copies on its own.
                if (AssociatedFeedbackInputNode != null)
                    yield return AssociatedFeedbackInputNode;
                if (AssociatedFeedbackOutputNode != null)
                    yield return AssociatedFeedbackOutputNode;
            }
        }
        #endregion
    }
}
