using System.Collections.Generic;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Handles content dropped onto a system diagram.
    /// </summary>
    public interface ISystemDiagramDropHandler
    {
        /// <summary>
        /// Called when content is dropped.
        /// </summary>
        void OnDrop(IEnumerable<IProvideSystemDocumentContent> draggedContent, DocumentEditSite editSite);
    }
}
