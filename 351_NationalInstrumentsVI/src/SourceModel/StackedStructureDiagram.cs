using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a selectable diagram within the stacked structure
    /// </summary>
    public abstract class StackedStructureDiagram : NestedDiagram
    {
        /// <summary>
        /// Gets the stacked structure associated with this diagram
        /// </summary>
        public StackedStructure Structure
        {
            // Null when the owner is not a StackedStructure.
            get { return base.Structure as StackedStructure; }
        }

        /// <summary>
        /// Gets whether or not the diagram is currently selected
        /// </summary>
        public bool IsSelected
        {
            // Throws if the diagram is not owned by a StackedStructure, because Structure is then
            // null.
            get { return ReferenceEquals(Structure.SelectedDiagram, this); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected StackedStructureDiagram()
        {
        }
    }
}
