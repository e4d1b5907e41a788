using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Supports selecting a range of elements with shift.
    /// </summary>
    internal interface ISupportShiftSelect
    {
        /// <summary>
        /// Gets or sets the element the shift selection starts from.
        /// </summary>
        Element SelectionPivot { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a shift selection is in progress.
        /// </summary>
        bool IsShiftSelecting { get; set; }

        /// <summary>
        /// Selects the elements between the selection pivot and the specified element.
        /// </summary>
        void ShiftSelectElements(Element lastElement);
    }
}
