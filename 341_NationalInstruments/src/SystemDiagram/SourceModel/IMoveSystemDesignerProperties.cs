using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Carries system designer properties from removed content over to the content replacing it
    /// during a move.
    /// </summary>
    internal interface IMoveSystemDesignerProperties
    {
        /// <summary>
        /// Copies properties needed for system designer in the case of a move
        /// </summary>
        void CopySystemDiagramProperties(ISystemDocumentContent[] newContentSet, 
           ISystemDocumentContent[] removedContentSet, bool copyBounds);
    }
}
