namespace NationalInstruments.DataManagement.Design
{
    using NationalInstruments.Shell;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.Controls;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted;
    using NationalInstruments.DataManagement.Resources;

    /// <summary>
    /// A document type for Data Viewer, extending source file document type.
    /// </summary>
    [ExportDocumentAndFileType("Data viewer", "TDMSDataItemDefinition", "Data viewer", bundleDefaultPriority: 0.5, isUserCreatable: false)]
    public class DataViewerDocumentType : SourceFileDocumentType
    {
        /// <summary>
        /// Creates a document for the specified envoy.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>A document for the specified envoy.</returns>
        public override Document CreateDocument(Envoy envoy)
        {
            // The envoy is not used. Only Host is passed on, so the document gets its composition
            // host before it is returned.
            Document document = new DataViewerDocument {Host = Host};
            return document;
        }
    }

    /// <summary>
    /// A document type for Capture Viewer, extending source file document type.
    /// </summary>
    [ExportDocumentAndFileType("Data viewer", "TDMSGroupDefinition", "Data viewer", bundleDefaultPriority: 0.5, isUserCreatable: false)]
    public class CaptureDataViewerDocumentType : SourceFileDocumentType
    {
        /// <summary>
        /// Creates a document for the specified envoy.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>A document for the specified envoy.</returns>
        public override Document CreateDocument(Envoy envoy)
        {
            // Capture files open as the same DataViewerDocument class. They therefore share the
            // data viewer's editors and commands, and CanFindInDataPane accepts them too.
            Document document = new DataViewerDocument { Host = Host };
            return document;
        }
    }
}
