using System;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HierarchyViewer.Design
{
    /// <summary>Represents the editor UI for the Hierarchy Viewer.</summary>
    public class HierarchyDocumentEditorInfo : DocumentEditControlInfo<HierarchyDocumentEditControl>
    {
        /// <summary>Initializes a new instance of the <see cref="HierarchyDocumentEditorInfo"/> class.</summary>
        /// <param name="document">The hierarchy document</param>
        public HierarchyDocumentEditorInfo(HierarchyDocument document)
            : base(HierarchyDocumentEditControl.UniqueId, document, document.HierarchyDefinition.RootDiagram, Resources.LocalizedStrings.HierarchyDocument_Diagram, String.Empty, String.Empty, String.Empty)
        {
        }
    }
}
