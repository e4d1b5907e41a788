using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// Interface for system diagram service for displaying wires
  /// </summary>
  internal interface ISystemDiagramWireService
  {
    /// <summary>
    /// Gets the wire render collection for a system diagram wire
    /// </summary>
    /// <param name="highlight">Whether or not the wire should be highlighted</param>
    /// <param name="wireViewModel">The wire view model needing the render info</param>
    /// <returns>An enumeration of wire render info for the core wire.</returns>
    WireRenderInfoEnumerable GetWireRenderCollection(bool highlight, IViewModel wireViewModel);

    /// <summary>
    /// Gets the outer wire render collection for a system diagram wire
    /// </summary>
    /// <param name="highlight">Whether or not the wire should be highlighted</param>
    /// <param name="selected">Whether or not the wire should be rendered highlighted</param>
    /// <returns>An enumeration of wire render info for the outer wire.</returns>
    WireRenderInfoEnumerable GetOuterWireRenderCollection(bool highlight, bool selected);

    /// <summary>
    /// Gets the content representing a wire, if any.
    /// </summary>
    /// <param name="channel">The wire.</param>
    /// <returns>The content.</returns>
    IEnumerable<ISystemDiagramContent> TryCreateWireContent(IChannel channel);
  }
}
