using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// Describes an object that implements system diagram property updates for the <see cref="MoveSystemDesignerPropertiesCommand"/>.
  /// </summary>
  public interface IMoveSystemDesignerProperties
  {
    /// <summary>
    /// Copies the software-specific properties of one <see cref="ISystemDocumentContent"/> instance to another.
    /// </summary>
    /// <param name="newContentSet">The new <see cref="ISystemDocumentContent"/> instances that may need updating.</param>
    /// <param name="removedContentSet">The set of <see cref="ISystemDocumentContent"/> instances that were removed.</param>
    /// <param name="copyBounds">Whether or not the software-bounds should also be updated.</param>
    void CopySystemDiagramProperties(ISystemDocumentContent[] newContentSet, 
      ISystemDocumentContent[] removedContentSet, bool copyBounds);
  }
}
