using System;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node whose output represents how many times a loop has executed its diagram. This iteration value
    /// starts at 0.
    /// </summary>
    public sealed class LoopIteration : BorderNode
    {
        internal LoopIteration(Loop parentLoop)
            : base(parentLoop)
        {
            Verifier.VerifyArgumentIsNotNull(parentLoop, "parentLoop");

            // There is no outer terminal; the single inner Int32 terminal carries the zero-based
            // iteration count.
            CreateStandardTerminals(Direction.Input, 0, 1, SolvaNia.Int32);
            parentLoop.AssociateLoopIteration(this);
        }

        // Copy CTor
        private LoopIteration(Loop newParentLoop, LoopIteration nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentLoop, nodeToCopy, copyInfo)
        {
            // This registers the copy with the new loop, so its LoopIteration points at the copy.
            newParentLoop.AssociateLoopIteration(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new LoopIteration((Loop)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Returns the <see cref="Terminal"/> that outputs the current value of loop iteration.
        /// </summary>
        public Terminal OutputTerminal { get { return Terminals[0]; } }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitLoopIteration(this);
        }
    }
}
