using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using ComponentEditor = NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using VILocalization=NationalInstruments.VI.HierarchyViewer.Resources.LocalizedStrings;

namespace NationalInstruments.VI.HierarchyViewer.Design
{
    /// <summary>
    /// Exposes ClassHierarchyDocument as a document type that the Application can use to open or create new ClassHierarchyDocuments
    /// </summary>
    [PartMetadata("RequiredFeatureToggle", "NI.VI.HierarchyViewer.FeatureToggles.ClassHierarchyViewer")]
    [NationalInstruments.ComponentEditor.SourceModel.DisallowAsComponentMember]
    public class ClassHierarchyDocumentType : SourceFileDocumentType
    {
        /// <summary>
        /// Create the new document based on the envoy
        /// </summary>
        /// <param name="envoy">The Envoy to create the document for.</param>
        /// <returns>The new document</returns>
        public override Document CreateDocument(Envoy envoy)
        {
            // The envoy argument is ignored. Each call returns a new, empty document that only
            // shares Host, and its diagram is built later by InitializeOrUpdateHierarchyAsync.
            return new ClassHierarchyDocument { Host = Host };
        }
    }

}
