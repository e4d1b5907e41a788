using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
  /// <summary>
  /// Collection of dependencies for panel
  /// </summary>
  public class PanelDepenencyProvider : IPanelDependencyProvider
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="PanelDepenencyProvider"/> class.
    /// </summary>
    public PanelDepenencyProvider(IEnumerable<Dependency> runtimeDependencies) 
    {
      // The sequence is copied once, so later changes to the source do not show and the source is
      // enumerated only here. A null argument throws.
      RuntimeDependencies = runtimeDependencies.ToList();
    }

    /// <summary>
    /// Gets runtime Dependencies as list
    /// </summary>
    public IEnumerable<Dependency> RuntimeDependencies { get; }
  }
}
