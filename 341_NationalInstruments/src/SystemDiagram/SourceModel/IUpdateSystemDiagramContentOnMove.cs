using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
  /// <summary>
  /// Updates system diagram content when it moves to a new parent.
  /// </summary>
  public interface IUpdateSystemDiagramContentOnMove
  {
    /// <summary>
    /// Called when the content moves from one parent to another.
    /// </summary>
    /// <param name="oldParent">The previous parent.</param>
    /// <param name="newParent">The new parent.</param>
    /// <param name="content">The moved content.</param>
    void UpdateContentOnMove(ISystemDocumentContentContainer oldParent, ISystemDocumentContentContainer newParent, ISystemDiagramContent content);
  }
}
