using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
  /// <summary>
  /// Helper methods to manipulate the root panel in a VIUIModel.
  /// </summary>
  public static class RootPanelHelpers
  {
    /// <summary>
    /// Checks if the panel model contains a RootPanel UIModel
    /// </summary>
    /// <param name="definition">The panel's model</param>
    /// <returns>Value indicating if the panel contains a root panel.</returns>
    public static bool HasRootPanel(Definition definition)
    {
      // A null definition counts as having no root panel.
      return definition?.Components.Any(c => c is IRootPanel) ?? false;
    }
  }
}
