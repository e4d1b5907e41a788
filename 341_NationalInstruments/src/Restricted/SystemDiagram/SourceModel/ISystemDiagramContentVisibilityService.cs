using NationalInstruments.Restricted.MetaDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// Controls the visibility of content on a system diagram.
  /// </summary>
  internal interface ISystemDiagramContentVisibilityService : ISystemDocumentContentVisibilityService
  {
    /// <summary>
    /// Sets the visibility of the hardware's content within the given diagram.
    /// </summary>
    /// <param name="hardware">The hardware.</param>
    /// <param name="diagram">The diagram.</param>
    void SetContentVisibilityWithinDiagram(SystemHardware hardware, SystemHardwareDiagram diagram);

    /// <summary>
    /// Sets the visibility of the hardware's content when its view is ensured.
    /// </summary>
    /// <param name="hardware">The hardware.</param>
    void SetContentVisibilityOnEnsureView(SystemHardware hardware);

    /// <summary>
    /// Lays out the hidden content of the hardware.
    /// </summary>
    /// <param name="hardware">The hardware.</param>
    /// <param name="layoutableData">LayoutableData to use when doing layout</param>
    /// <returns>The size of the content</returns>
    float LayoutHiddenContent(SystemHardware hardware, LayoutableData layoutableData);
  }
}
