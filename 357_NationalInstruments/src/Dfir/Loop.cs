using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Design;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// An loop that executes its diagram repeatedly until a condition occurs.
    /// </summary>
    public abstract class Loop : Structure
    {
        /// <summary>
        /// Create a loop in the specified <see cref="Diagram"/>
        /// with a do-while loop condition of the given type.
        /// </summary>
        /// <param name="parentDiagram">The <see cref="Diagram"/> in which to create this loop.</param>
        /// <param name="condition">The loop condition with which to create this loop.</param>
        protected Loop(Diagram parentDiagram, LoopConditionType condition)
            : base(parentDiagram)
        {
            // Each child node's constructor registers itself with this loop, so the result of new
            // is not kept here.
            new LoopCondition(this, condition);
            new LoopIteration(this);
        }

        /// <summary>
        /// Create a loop in the specified <see cref="Diagram"/>
        /// with a loop condition of the given type.
        /// </summary>
        /// <param name="parentDiagram">The <see cref="Diagram"/> in which to create this loop.</param>
        protected Loop(Diagram parentDiagram)
            : base(parentDiagram)
        {
            // Loops built this way get no condition node, so LoopCondition stays null until one
            // associates itself.
            new LoopIteration(this);
        }

        // Copy CTor
        /// <summary>
        /// Create a loop in the specified <see cref="Diagram"/>
        /// with a loop condition of the given type.
        /// </summary>
        /// <param name="newParentDiagram">The <see cref="Diagram"/> in which to create this loop.</param>
        /// <param name="nodeToCopy">The <see cref="Loop"/> which to copy when creating this loop.</param>
        /// <param name="copyInfo">Information about this copy created.</param>
        protected Loop(Diagram newParentDiagram, Loop nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The list is only pre-sized here. The copied registers add themselves through
            // AssociateLeftShiftRegister, and null is kept when the source had none.
            _leftShiftRegisters = nodeToCopy.LeftShiftRegisters.Any() ? new List<LeftShiftRegister>(nodeToCopy.LeftShiftRegisters.Count) : null;
        }

        /// <summary>
        /// This stays null until the first register is associated, so loops without shift registers
        /// allocate no list.
        /// </summary>
        private List<LeftShiftRegister> _leftShiftRegisters;

        /// <summary>
        /// The left shift registers.
        /// </summary>
        public EnumerableView<LeftShiftRegister> LeftShiftRegisters { get { return new EnumerableView<LeftShiftRegister>(_leftShiftRegisters); } }

        /// <summary>
        /// The <see cref="LoopCondition"/> for this loop.
        /// </summary>
        public LoopCondition LoopCondition { get; private set; }

        /// <summary>
        /// The <see cref="LoopIteration"/> for this loop.
        /// </summary>
        public LoopIteration LoopIteration { get; private set; }

        /// <summary>
        /// Internal access to the functional component of the structure.
        /// </summary>
        public Diagram Diagram { get { return Diagrams[0]; } }

        /// <summary>
        /// The list is created lazily on first write; readers use _leftShiftRegisters directly,
        /// which can be null.
        /// </summary>
        private List<LeftShiftRegister> LeftShiftRegisterList { get { return _leftShiftRegisters ?? (_leftShiftRegisters = new List<LeftShiftRegister>()); } }

        internal void AssociateLeftShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            Verifier.VerifyArgumentIsNotNull(leftShiftRegister, "leftShiftRegister");
            LeftShiftRegisterList.Add(leftShiftRegister);
        }

        internal void DisassociateLeftShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            // When no register was ever added, a removal does nothing and no list is created.
            if (_leftShiftRegisters == null)
                return; // Nothing to disassociate!
            Verifier.VerifyArgumentIsNotNull(leftShiftRegister, "leftShiftRegister");
            LeftShiftRegisterList.Remove(leftShiftRegister);
        }

        internal void AssociateLoopCondition(LoopCondition loopCondition)
        {
            Verifier.VerifyArgumentIsNotNull(loopCondition, "loopCondition");
            LoopCondition = loopCondition;
        }

        /// <summary>
        /// The <see cref="LoopIndex"/> for this loop, or null when the loop has none.
        /// </summary>
        public LoopIndex LoopIndex { get; private set; }

        internal void AssociateLoopIndex(LoopIndex loopIndex)
        {
            Verifier.VerifyArgumentIsNotNull(loopIndex, "loopIndex");
            LoopIndex = loopIndex;
        }

        internal void AssociateLoopIteration(LoopIteration loopIteration)
        {
            Verifier.VerifyArgumentIsNotNull(loopIteration, "loopIteration");
            LoopIteration = loopIteration;
        }

        /// <summary>
        /// Create <see cref="LeftShiftRegister"/> and <see cref="RightShiftRegister"/> pair of a certain <paramref name="dataType"/>.
        /// </summary>
        /// <param name="dataType">Data type of the shift registers.</param>
        /// <param name="historyDepth">The number of history iterations that this shift register should have.</param>
        /// <returns>The created pair of shift registers.</returns>
        public LeftShiftRegister CreateShiftRegister(ValriTor dataType, int historyDepth = 1)
        {
            // This check runs before anything is created, so a bad depth leaves the loop
            // unchanged.
            Verifier.Verify(historyDepth, historyDepth > 0, ExceptionGenerator.ArgumentOutOfRange, "historyDepth");
            LeftShiftRegister leftSide = new LeftShiftRegister(this, dataType, historyDepth);
            RightShiftRegister rightSide = new RightShiftRegister(this, dataType);
            // The pair is linked both ways after both sides exist, since each constructor only
            // registers with the loop.
            leftSide.AssociatedRightShiftRegister = rightSide;
            rightSide.AssociatedLeftShiftRegister = leftSide;
            return leftSide;
        }

        /// <summary>
        /// The nodes where feedback tunnel data is initialized at the start of a loop execution.
        /// </summary>
        public IEnumerable<FeedbackInitializerNode> FeedbackInitializerNodes
        {
            get { return BorderNodes.OfType<FeedbackInitializerNode>(); }
        }

        /// <summary>
        /// Determines equivalence between two loops
        /// ignoring external references.
        /// </summary>
        /// <param name="compareAgainst">The loop to compare against.</param>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
                return false;

            var loop = compareAgainst as Loop;
            if (loop == null)
                return false;

            // Shift registers are compared by count only, not by type or depth.
            if (LeftShiftRegisters.Count != loop.LeftShiftRegisters.Count)
                return false;

            // A loop with a condition never matches a loop without one. When both have one, their
            // modes must match.
            if (LoopCondition != null && loop.LoopCondition != null
                   && !LoopCondition.IsFunctionallyEquivalentTo(loop.LoopCondition))
                return false;
            if (LoopCondition != null ^ loop.LoopCondition != null)
                return false;

            return true;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitLoop(this);
        }

        /// <inheritdoc />
        public override System.Threading.Tasks.Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitLoopAsync(this);
        }
    }
}
