/*
 * Represents a loop's iteration index as a border node with one Int32 output terminal. The public
 * constructor builds that terminal and registers the node with its loop, while the copy path
 * registers the copy with the new loop. Every side-effect, yielding and state-reliance flag
 * reports false, and visitors are dispatched to VisitLoopIndex.
 */
using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents the zero-based index for an iteration of a loop.
    /// </summary>
    public sealed class LoopIndex : BorderNode
    {
        /// <summary>
        /// Creates a instance of <see cref="LoopIndex"/>.
        /// </summary>
        /// <param name="parentLoop">The owning loop.</param>
        internal LoopIndex(Loop parentLoop) :
            base(parentLoop)
        {
            // The base constructor has already run with parentLoop before this check.
            Verifier.VerifyArgumentIsNotNull(parentLoop, "parentLoop");

            CreateStandardTerminals(
                Dfir.Direction.Output, 0, 1, SolvaNia.Int32);

            // Registration happens after the terminal exists, so the loop receives a fully built
            // node.
            parentLoop.AssociateLoopIndex(this);
        }

        private LoopIndex(Loop newParentLoop, LoopIndex nodeToCopy, NodeCopyInfo copyInfo) : 
            base(newParentLoop, nodeToCopy, copyInfo)
        {
            // The copy is associated with its new loop, not with the loop of the copied node.
            newParentLoop.AssociateLoopIndex(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // newParentNode must be a Loop, or the cast throws InvalidCastException.
            return new LoopIndex((Loop)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the this node's index terminal.
        /// </summary>
        public Terminal IndexTerminal
        {
            // Relies on the index output being the first terminal.
            get { return Terminals[0]; }
        }

        /// <inheritdoc />
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool CausesDfirRootInvariantSideEffects
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool ReliesOnRuntimeState
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool ReliesOnDfirRootInvariantState
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitLoopIndex(this);
        }
    }
}
