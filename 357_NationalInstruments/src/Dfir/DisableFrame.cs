using System;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents a frame of the disable structure, which includes
    /// a diagram and a disable condition.
    /// </summary>
    public sealed class DisableFrame
    {
        private DisableCondition _disableCondition;

        /// <summary>
        /// Constructor for DisableFrame. This should only be used by the owning DisableStructure.
        /// </summary>
        /// <param name="parentStructure">The DisableStructure which owns this frame.</param>
        /// <param name="disableCondition">The disable condition of this frame.</param>
        /// <param name="diagram">The diagram of this frame.</param>
        internal DisableFrame(DisableStructure parentStructure, DisableCondition disableCondition, Diagram diagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentStructure, "parentStructure");
            Verifier.VerifyArgumentIsNotNull(disableCondition, "disableCondition");
            Verifier.VerifyArgumentIsNotNull(diagram, "diagram");
            // The diagram must already sit inside a disable structure before a frame is built for
            // it.
            Verifier.VerifyArgumentIsOfType<DisableStructure>(diagram.ParentNode, "parentNode");

            // A diagram may back at most one frame; adding a second frame for the same diagram
            // throws here.
            var existingFrames = parentStructure.Frames.Select(f => f.Diagram).ToList();
            Verifier.Verify(diagram, !existingFrames.Contains(diagram), ExceptionGenerator.ArgumentMessage, "diagram",
                "Diagram already had a frame.");

            ParentStructure = parentStructure;
            _disableCondition = disableCondition;
            Diagram = diagram;
        }

        private DisableFrame(DisableStructure newParentStructure, DisableFrame disableFrameToCopy, NodeCopyInfo copyInfo)
        {
            ParentStructure = newParentStructure;
            // The copy gets a new condition built from the same condition value, so later changes
            // to one frame's condition object don't reach the other.
            _disableCondition = new DisableCondition(disableFrameToCopy.DisableCondition.Condition);
            // The diagram is found by index in the new structure, so its diagrams must already be
            // copied in the same order as the source's.
            this.Diagram = newParentStructure.Diagrams[disableFrameToCopy.FrameIndex];
        }

        internal DisableFrame CopyNodeInto(DisableStructure newParentStructure, NodeCopyInfo copyInfo)
        {
            return new DisableFrame(newParentStructure, this, copyInfo);
        }

        /// <summary>
        /// The DisableStructure which owns this frame.
        /// </summary>
        public DisableStructure ParentStructure { get; private set; }

        /// <summary>
        /// The disable condition associated with this frame.
        /// </summary>
        public DisableCondition DisableCondition
        {
            get { return _disableCondition; }
            set
            {
                // A frame never holds a null condition; changing it notifies the owning structure.
                Verifier.VerifyArgumentIsNotNull(value, "value");
                _disableCondition = value;
                ParentStructure.NotifyPropertyChange("DisableCondition");
            }
        }

        /// <summary>
        /// The diagram associated with this frame.
        /// </summary>
        public Diagram Diagram { get; private set; }

        /// <summary>
        /// The index of this frame within its owning structure.
        /// </summary>
        public int FrameIndex
        {
            // The index comes from the diagram, so reordering diagrams changes this value.
            get { return Diagram.Index; }
        }

        /// <summary>
        /// Gets whether the current object is equal to another object.
        /// </summary>
        /// <returns>True if same else false.</returns>
        public bool Equals(DisableFrame toBeEquated)
        {
            // Frames match only when condition, owner and index all match; the diagram object
            // itself is not compared.
            if (!DisableCondition.Equals(toBeEquated.DisableCondition))
            {
                return false;
            }
            if (!ParentStructure.Equals(toBeEquated.ParentStructure))
            {
                return false;

            }
            if (FrameIndex != toBeEquated.FrameIndex)
            {
                return false;
            }

            return true;
        }
    }
}
