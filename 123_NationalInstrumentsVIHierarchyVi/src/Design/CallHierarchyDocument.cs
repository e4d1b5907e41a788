using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.HierarchyViewer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.HierarchyViewer.Resources;

namespace NationalInstruments.VI.HierarchyViewer.Design
{
    /// <summary>
    /// Represents a single graph of the Call Hierarchy.
    /// </summary>
    public class CallHierarchyDocument : HierarchyDocument
    {
        /// <inheritdoc/>
        protected override string DocumentDisplayNameSuffix => LocalizedStrings.CallHierarchyDocumentDisplayName_Suffix;
    }

    /// <summary>
    /// The document type for the opened Call Hierarchy document.
    /// </summary>
    [DisallowAsComponentMember]
    public class CallHierarchyDocumentType : SourceFileDocumentType
    {
        /// <inheritdoc/>
        public override Document CreateDocument(Envoy envoy)
        {
            // The new document gets this document type's composition host so it can resolve the
            // same services.
            return new CallHierarchyDocument() { Host = Host };
        }
   }
}
