/*
 * A for loop's maximum-count input is modeled as an Int32 border node. Both the normal and the
 * copy constructor hand the new node to its parent ForLoop through AssociateLoopMax. Visitors
 * reach it through VisitLoopMax.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// The maximum loop count on a for loop. This is an int32 input to the for loop structure.
    /// </summary>
    public sealed class LoopMax : BorderNode
    {
        internal LoopMax(ForLoop parentForLoop)
            : base(parentForLoop)
        {
            Verifier.VerifyArgumentIsNotNull(parentForLoop, "parentForLoop");
            // The Input direction with counts of 1 and 1 matches InnerTerminal and OuterTerminal,
            // which both read index 0.
            CreateStandardTerminals(Direction.Input, 1, 1, SolvaNia.Int32);
            parentForLoop.AssociateLoopMax(this);
        }

        // Copy CTor
        private LoopMax(ForLoop newParentForLoop, LoopMax nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentForLoop, nodeToCopy, copyInfo)
        {
            // The base copy constructor brings the terminals, but the association with the new
            // parent ForLoop has to be made again here.
            newParentForLoop.AssociateLoopMax(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the new parent is not a ForLoop.
            return new LoopMax((ForLoop)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public Terminal InnerTerminal { get { return GetInnerTerminalInternal(0, 0); } }

        /// <inheritdoc />
        public Terminal OuterTerminal { get { return GetOuterTerminalInternal(0); } }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitLoopMax(this);
        }
    }
}
