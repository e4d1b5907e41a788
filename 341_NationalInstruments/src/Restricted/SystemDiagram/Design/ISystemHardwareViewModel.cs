using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.MetaDiagram.Design;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>
  /// Interface for hardware view model.
  /// </summary>
  public interface ISystemHardwareViewModel : ISystemDocumentContentViewModel, ISupportDropShadow, IProvideSystemDocumentContent, ICustomizeTerminalAdornerProvider, IEditTrackingState
  {
    /// <summary>
    /// Updates the count for the divider ticks.
    /// </summary>
    void UpdateDividerTicks();

    /// <summary>
    /// Indicates that the drag operation is complete.
    /// </summary>
    void FinishMove();

    /// <summary>
    /// Gets whether or not this has a border container with it.
    /// </summary>
    bool HasRootBorderTreatment { get; }

    /// <summary>
    /// Edit this card using <paramref name="editorType"/>
    /// </summary>
    /// <param name="editorType">Type of the editor.</param>
    void Edit(System.Type editorType);

    /// <summary>
    /// Starts editing the Text property with the provided TextToolViewModel
    /// </summary>
    /// <param name="textTool"><see cref="TextToolViewModel"/></param>
    void EditText(TextToolViewModel textTool);

    /// <summary>
    /// Gets the display text for this hardware.
    /// </summary>
    string Text { get; }

    /// <summary>
    /// Gets the first row of display text for this hardware.
    /// </summary>
    string MainLabel { get; }

    /// <summary>
    /// Gets the second row of display text for this hardware.
    /// </summary>
    string SubLabel { get; }
  }
}
