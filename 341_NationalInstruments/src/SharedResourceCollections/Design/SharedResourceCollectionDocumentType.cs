/*
 * Declares the document and file type for shared resource collection documents, tied to the
 * ".grsc" extension by its export attribute, which also gives its icons and open command. When the
 * shell needs a document for an envoy of this type, CreateDocumentCore asks the host for a new
 * SharedResourceCollectionDocument.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.SharedResourceCollections.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SharedResourceCollections.Design
{
    /// <summary>
    /// Document type for the SharedResourceCollectionDocument.
    /// </summary>
    [PartMetadata("ExportIdentifier", "{0A7D75B8-6132-4F4A-AD29-D4A81E5191BA}")]
    [ExportDocumentAndFileType(typeof(SharedResourceCollectionDocument), "SharedResourceCollection", typeof(SharedResourceCollectionDocumentType), null, null, false,
        ".grsc", "{1}", 0.77, @"Icons\NationalInstruments.LabVIEW.Resources.ico", true, true, "openDocument {0}",
        @"SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml",
        @"SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml",
        @"SharedResourceCollections/Design/Images/Document/ResourceDocument_40x40.xml", true, UserAddableState.NotAddable, true, false,
        @"SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml",
        @"SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml", true, false)]
    public class SharedResourceCollectionDocumentType : EnvoyManagerDocumentType
    {
        /// <summary>
        /// Called to create Documents for this DocumentType.
        /// </summary>
        /// <param name="envoy">The Envoy to create a Document for.</param>
        /// <returns>The Document.</returns>
        protected override Document CreateDocumentCore(Envoy envoy)
        {
            // The envoy argument is not used here. The document class is marked NonShared, so each
            // request gets a new document instance from the host.
            return Host.CreateInstance<SharedResourceCollectionDocument>();
        }
    }
}
