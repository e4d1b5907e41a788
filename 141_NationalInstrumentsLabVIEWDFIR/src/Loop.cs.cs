/*
 * Forms the base for loop structures: the constructors create a LoopIndex and, when given a
 * condition type, a LoopCondition. Those objects and the left shift registers are recorded only
 * through the internal Associate methods. CreateShiftRegister builds a left and right shift
 * register pair linked to each other. The copy constructor only reserves space for the source's
 * shift registers, and Diagram exposes the structure's first diagram as the loop body.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Loop", Justification = "TODO")]
    public abstract class Loop : Structure
    {
        /// <summary>
        /// Private and changed only by AssociateLeftShiftRegister; the constructors only create it.
        /// </summary>
        List<LeftShiftRegister> _leftShiftRegisters;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Labview.DFIR.LoopIndex", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.LabVIEW.DFIR.LoopCondition", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.LabVIEW.DFIR.LoopIndex", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Labview.DFIR.LoopCondition", Justification = "TODO")]
        protected Loop(Diagram parentDiagram, LoopConditionType condition)
            : base(parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            // The list must exist before the objects below are created for this loop.
            _leftShiftRegisters = new List<LeftShiftRegister>();
            // The result is not stored here; the LoopCondition property changes only when
            // AssociateLoopCondition is called.
            new LoopCondition(this, condition);
            new LoopIndex(this);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Labview.DFIR.LoopIndex", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.LabVIEW.DFIR.LoopIndex", Justification = "TODO")]
        protected Loop(Diagram parentDiagram)
            : base(parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            _leftShiftRegisters = new List<LeftShiftRegister>();
            // No LoopCondition is created by this constructor, so LoopCondition stays null unless
            // AssociateLoopCondition is called.
            new LoopIndex(this);
        }

        protected Loop(Diagram newParentDiagram, Loop nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The capacity matches the source's register count, but the list starts empty.
            _leftShiftRegisters = new List<LeftShiftRegister>(nodeToCopy.LeftShiftRegisters.Count);
        }

        public ReadOnlyCollection<LeftShiftRegister> LeftShiftRegisters
        {
            // Returns a read-only wrapper over the live list, so later additions show up through
            // it.
            get { return _leftShiftRegisters.AsReadOnly(); }
        }

        /// <summary>
        /// Set only by AssociateLoopCondition.
        /// </summary>
        public LoopCondition LoopCondition { get; private set; }

        public LoopIndex LoopIndex { get; private set; }

        /// <summary>
        /// The Contents of the loop
        /// </summary>
        public Diagram Diagram
        {
            // Requires at least one diagram in the structure's Diagrams.
            get { return Diagrams[0]; }
        }

        /// <summary>
        /// Does not check for duplicates; the same register added twice appears twice.
        /// </summary>
        internal void AssociateLeftShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            Verifier.VerifyArgumentIsNotNull(leftShiftRegister, "leftShiftRegister");

            _leftShiftRegisters.Add(leftShiftRegister);
        }

        internal void AssociateLoopCondition(LoopCondition loopCondition)
        {
            Verifier.VerifyArgumentIsNotNull(loopCondition, "loopCondition");

            LoopCondition = loopCondition;
        }

        internal void AssociateLoopIndex(LoopIndex loopIndex)
        {
            Verifier.VerifyArgumentIsNotNull(loopIndex, "loopIndex");

            LoopIndex = loopIndex;
        }

        public LeftShiftRegister CreateShiftRegister(IDataType dataType, int historyDepth)
        {
            Verifier.VerifyArgumentIsNotNull(dataType, "dataType");
            // A depth of 0 or less fails verification, so only 1 and higher are accepted.
            Verifier.Verify(historyDepth, (historyDepth > 0), ExceptionGenerator.ArgumentOutOfRange, "historyDepth"); // CURRENTLY DONT SUPPORT 0

            // Both registers get the same dataType; the left one also takes the history depth.
            LeftShiftRegister leftShiftRegister = new LeftShiftRegister(this, dataType, historyDepth);
            RightShiftRegister rightShiftRegister = new RightShiftRegister(this, dataType);

            // The two links are set both ways so that either register can reach its partner.
            leftShiftRegister.AssociatedRightShiftRegister = rightShiftRegister;
            rightShiftRegister.AssociatedLeftShiftRegister = leftShiftRegister;

            // Only the left register is returned; callers reach the right one through
            // AssociatedRightShiftRegister.
            return leftShiftRegister;
        }
    }
}
