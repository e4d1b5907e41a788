using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>
  /// Provides APIs for supporting shift select operations.
  /// </summary>
  internal interface ISupportShiftSelect
  {
    /// <summary>
    /// Gets or sets the anchor point for the shift selection.
    /// </summary>
    Element SelectionPivot { get; set; }

    /// <summary>
    /// Gets or sets the value indicating whether or not
    /// the control is shift-selecting.
    /// </summary>
    bool IsShiftSelecting { get; set; }

    /// <summary>
    /// Selects the elements from the last selection to the <paramref name="lastElement"/>
    /// </summary>
    /// <param name="lastElement">Last element to be shift selected.</param>
    void ShiftSelectElements(Element lastElement);
  }
}
