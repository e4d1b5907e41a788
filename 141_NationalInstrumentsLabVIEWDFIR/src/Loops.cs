using System;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// A boolean NodeOutputTerminal indicating the loop iteration condition.
    /// </summary>
    public sealed class LoopCondition : BorderNode
    {
        /// <summary>
        /// Registers itself with the parent loop during construction, so creating one is enough to
        /// attach it to the loop.
        /// </summary>
        internal LoopCondition(Loop parentLoop, LoopConditionType conditionType)
            : base(parentLoop)
        {
            // This check runs only after base(parentLoop) has already received the argument.
            Verifier.VerifyArgumentIsNotNull(parentLoop, "parentLoop");
            Condition = conditionType;
            // Creates a single Boolean output terminal.
            CreateStandardTerminals(Direction.Output, 0, 1, BuiltinDataType.Boolean);

            // Runs last, so the loop is only handed a node whose condition and terminal are
            // already set.
            parentLoop.AssociateLoopCondition(this);
        }

        /// <summary>
        /// The parent name stays as it stands. The condition type is copied, and the copy is
        /// registered with the new loop rather than the source loop.
        /// </summary>
        LoopCondition(Loop newParenLoop, LoopCondition nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParenLoop, nodeToCopy, copyInfo)
        {
            Condition = nodeToCopy.Condition;

            newParenLoop.AssociateLoopCondition(this);
        }

        /// <summary>
        /// Copies the current node and inserts the copy into the destination node.
        /// </summary>
        /// <param name="newParentNode">
        /// Node to contain the node.
        /// </param>
        /// <param name="copyInfo">
        /// CopyNodeInfo containing copy action specifications.
        /// </param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // newParentNode must be a Loop, or the cast throws InvalidCastException.
            LoopCondition newLoopCond = new LoopCondition((Loop)newParentNode, this, copyInfo);
            return newLoopCond;
        }

        /// <summary>
        /// LoopCondition(s) do not incur runtime side effects.
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// LoopCondition(s) do not incur VI-invariant side effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the type of loop condition.
        /// </summary>
        public LoopConditionType Condition { get; set; }

        /// <summary>
        /// LoopCondition(s) are machine optimized, and the value of a loop
        ///  condition will be coerced to Boolean 
        /// </summary>
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <summary>
        /// LoopCondition(s) do not depend on the runtime state.
        /// </summary>
        public override bool ReliesOnRuntimeState
        {
            get { return false; }
        }

        /// <summary>
        /// LoopCondition(s) do not depend on VI-invariant state.
        /// </summary>
        public override bool ReliesOnVIInvariantState
        {
            get { return false; }
        }

        /// <summary>
        /// Accepts an instance of <see cref="INodeVisitor"/> for this class.
        /// </summary>
        /// <param name="visitor">An instance of <see cref="INodeVisitor"/> class.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitLoopCondition(this);
        }
    }

    /// <summary>
    /// Loop index terminal on a loop
    /// </summary>
    public sealed class LoopIndex : BorderNode
    {
        /// <summary>
        /// Registers itself with the parent loop during construction.
        /// </summary>
        internal LoopIndex(Loop parentLoop)
            : base(parentLoop)
        {
            Verifier.VerifyArgumentIsNotNull(parentLoop, "parentLoop");
            // Creates a single Int32 terminal with Direction.Input, unlike the Output terminal of
            // LoopCondition.
            CreateStandardTerminals(Direction.Input, 0, 1, BuiltinDataType.Int32);

            // Runs after the terminal exists, so the loop is associated with a node that is
            // already complete.
            parentLoop.AssociateLoopIndex(this);
        }

        LoopIndex(Loop newParentLoop, LoopIndex nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentLoop, nodeToCopy, copyInfo)
        {
            // The copy registers with the new parent loop, not with the loop of nodeToCopy.
            newParentLoop.AssociateLoopIndex(this);
        }

        /// <summary>
        /// Copies the current node and inserts the copy into the destination node.
        /// </summary>
        /// <param name="newParentNode">
        /// Node to contain the node.
        /// </param>
        /// <param name="copyInfo">
        /// CopyNodeInfo containing copy action specifications.
        /// </param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // newParentNode must be a Loop, or the cast throws.
            LoopIndex newLoopIndex = new LoopIndex((Loop)newParentNode, this, copyInfo);
            return newLoopIndex;
        }

        /// <summary>
        /// LoopIndex(s) do not incur runtime side effects.
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// LoopIndex(s) do not incur VI-invariant side effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects
        {
            get { return false; }
        }

        ///<summary>
        /// LoopIndex(s) are machine optimized, and Int32 values
        /// will be coerced when wired to other terminals. 
        ///</summary>
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <summary>
        /// LoopIndex(s) do not depend on the runtime state.
        /// </summary>
        public override bool ReliesOnRuntimeState
        {
            get { return false; }
        }

        /// <summary>
        /// LoopIndex(s) do not depend on the VI-invariant state.
        /// </summary>
        public override bool ReliesOnVIInvariantState
        {
            get { return false; }
        }

        /// <summary>
        /// Accepts an instance of <see cref="INodeVisitor"/> for this class.
        /// </summary>
        /// <param name="visitor">An instance of <see cref="INodeVisitor"/> class.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitLoopIndex(this);
        }
    }

    /// <summary>
    /// Loop max terminal on a counted loop.
    /// </summary>
    public sealed class LoopMax : BorderNode
    {
        /// <summary>
        /// Only a ForLoop can own this node, and it registers itself with that loop during
        /// construction.
        /// </summary>
        internal LoopMax(ForLoop parentForLoop)
            : base(parentForLoop)
        {
            Verifier.VerifyArgumentIsNotNull(parentForLoop, "parentForLoop");
            // Creates a single Int32 input terminal (the count N, Int32 as the sanity checker and
            // type propagation take it). The second argument is 1 here, where the other loop
            // border nodes pass 0.
            CreateStandardTerminals(Direction.Input, 1, 1, BuiltinDataType.Int32);

            parentForLoop.AssociateLoopMax(this);
        }

        LoopMax(ForLoop newParentForLoop, LoopMax nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentForLoop, nodeToCopy, copyInfo)
        {
            // The copy registers with the new ForLoop.
            newParentForLoop.AssociateLoopMax(this);
        }

        /// <summary>
        /// Copies the current node and inserts the copy into the destination node.
        /// </summary>
        /// <param name="newParentNode">
        /// Node to contain the node.
        /// </param>
        /// <param name="copyInfo">
        /// CopyNodeInfo containing copy action specifications.
        /// </param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // newParentNode must be a ForLoop, not just any Loop, or the cast throws.
            LoopMax newLoopMax = new LoopMax((ForLoop)newParentNode, this, copyInfo);
            return newLoopMax;
        }

        /// <summary>
        /// LoopMax(s) do not incur runtime side effects.
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// LoopMax(s) do not incur VI-invariant side effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects
        {
            get { return false; }
        }

        ///<summary>
        /// LoopMax(s) are machine optimized, and UInt32 values
        /// will be coerced when wired to other terminals.
        ///</summary>
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <summary>
        /// LoopMax(s) do not depend on the runtime state.
        /// </summary>
        public override bool ReliesOnRuntimeState
        {
            get { return false; }
        }

        /// <summary>
        /// LoopMax(s) do not depend on the VI-invariant state.
        /// </summary>
        public override bool ReliesOnVIInvariantState
        {
            get { return false; }
        }

        /// <summary>
        /// Accepts an instance of <see cref="INodeVisitor"/> for this class.
        /// </summary>
        /// <param name="visitor">An instance of <see cref="INodeVisitor"/> class.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitLoopMax(this);
        }
    }

}
