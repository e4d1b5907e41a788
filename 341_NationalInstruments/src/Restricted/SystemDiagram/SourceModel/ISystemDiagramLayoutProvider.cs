using System.Collections.Generic;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// Lays out content on a system diagram.
  /// </summary>
  internal interface ISystemDiagramLayoutProvider
  {
    /// <summary>
    /// Lays out the given content on the diagram.
    /// </summary>
    /// <param name="content">The content to lay out.</param>
    /// <param name="diagram">The diagram holding the content.</param>
    /// <param name="shouldTransactLayout">Whether or not the layout should be transacted.</param>
    void LayOutContent(IEnumerable<ISystemDocumentContent> content, Diagram diagram, bool shouldTransactLayout);

    /// <summary>
    /// Lays out the whole diagram.
    /// </summary>
    /// <param name="diagram">The diagram to lay out.</param>
    /// <param name="shouldTransactLayout">Whether or not the layout should be transacted.</param>
    /// <returns>The result of the layout.</returns>
    AutoLayoutResult DoLayout(Diagram diagram, bool shouldTransactLayout);
  }
}
