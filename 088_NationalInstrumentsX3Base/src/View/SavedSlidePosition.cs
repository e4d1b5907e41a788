using System;

namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// An index that represents a reference to a Slide.  Specifically, it can represent
    /// two different types of indices:   
    /// 1) An index into a slide without any sub slides (and therefor no building instructions).
    /// 2) An index into a slide with sub slides from within a building instruction.
    /// 
    /// These two different types of indices will be differentiated inside of the 
    /// SystemCoordinationControl.  In the meantime, the two types of indices will
    /// be moved around in tandem with each other as a single object.
    /// </summary>
    public class SavedSlidePosition
    {
        /// <summary>
        /// The index of the slide that current building instruction exists in.
        /// This member does not exist when working with Type 1 indices (slides without building
        /// instructions), as there is no building instruction to record the index of.
        /// </summary>
        public Nullable<int> ParentIndex
        { get; set; }

        /// <summary>
        /// The index into the slide of the instruction.  If there is no Building Instruction,
        /// then this represents the index of the slide itself.
        /// </summary>
        public int Index
        { get; set; }

        /// <summary>
        /// The 1-based index into the building instruction for the current slide.
        /// If the slide doesn't contain any building instructions, this will be null.
        /// </summary>
        public Nullable<int> BuildingInstructionIndex
        { get; set; }

        /// <summary>
        /// Create a new SavedSlidePosition.
        /// </summary>
        /// <param name="parentIndex">The index of this slide if a building instruction is used, or null if index points directly to a slide.</param>
        /// <param name="index">The 1-based index of positional element to highlight.</param>
        /// <param name="buildingInstructionIndex">The index of the building instruction if one exists, or null.</param>
        public SavedSlidePosition(Nullable<int> parentIndex, int index, Nullable<int> buildingInstructionIndex)
        {
            // Any mix is accepted: nothing here checks that ParentIndex and
            // BuildingInstructionIndex are both null or both set, so callers must keep the two
            // index types consistent.
            ParentIndex = parentIndex;
            // Index is stored as given, with no range check, so a 0-based or 1-based value passes
            // through unchanged.
            Index = index;
            // A null here marks a slide without building instructions; a value is kept even when
            // ParentIndex is null.
            BuildingInstructionIndex = buildingInstructionIndex;
        }
    }
}
