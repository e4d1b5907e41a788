using System.ComponentModel.Composition;

using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;


namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Custom implementation of the SourceFileDocument type (document type from SA Design Shell).
    /// </summary>
    [ExportDocumentAndFileType(
        //// Required type to be exported, usually a document or file type(work along with the 3rd argument for this class)
        typeof(CompareDocument),
        //// Fully qualified document type name.
        //// WARNING: Changing this name after the description is persisted will change the serialization tag
        ////          and will break all xdds using this document type.
        "NationalInstruments.Restricted.VersionManagement.Comparison.CompareEngine.CompareDocument",
        //// Document type to create instances of this document
        typeof(CompareDocumentType),
        //// Extension to look for when creating a new project
        null,
        //// Type of envoy to create this document
        null,
        //// Ignored (false) when creating a new project
        false,
        //// File Name Pattern used when adding new items.
        "",
        //// Default name pattern used when creating a new instance of document (e.g. File2.vi, File3.vi, ...)
        "{1}",

        ////Display Priority
        0.1,
        ////Default File Extension pattern used for Compare Document
        "", // No default extension for Compare Document
        //// Register this document type as the type to open for certain envoys (in this case Current compare document)
        true,
        //// Flag to mark this document as document not containing subVIs or subApplet.
        false,
        //// Flag to mark the document as visible in document tab bar on document open.
        true,
        //// Name of command to start a new instance of this document. '{0}' represents the fileName/identifier
        "openDocument {0}",
        //// Icon for document type to display in UI
        "Images/CompareFiles_16x16.png",
        //// Ignored (empty string) when creating a new project
        "",

        //// Drag type
        "",
        //// Flag to determine if instance of this document are allowed to be added by users.
        true,
        //// Can be FileAddableState.NotAllowedWhenFileAlreadyExists OR FileAddableState.Allowed 
        UserAddableState.NotAllowedWhenFileAlreadyExists,
        //// Flag to mark type of document as diagram document, set false to hide it from environment object model `current diagram`
        true,
        true,

        //// Image displayed on window's title bar
        "Images/CompareFiles_16x16.png",
        //// extension for opening multiple instances
        "",
        //// Flag to mark a document as isLocalizable
        true,

        //// Flag to mark if the document can run in the runtime without UI
        false,
        //// Code readiness of the document.
        CodeReadiness.Release,
        //// Value indicating what version a particular version the document is deprecated.
        //// Pass null if the feature is not obsolete, deprecated and it should not be hidden.
        null,
        //// Value indicating the stage of the document
        CodeReadiness.Release,
        ///Value indicating whether to Hide the document which has been Obsoleted by UserAssembly.
        true,
        //// Flag to mark a document as a Service Design Point document.
        false
    )]
    [PartMetadata("ExportIdentifier", "{7E53BBBA-011C-43AF-870B-C393A20F432C}")]
    public class CompareDocumentType : SourceFileDocumentType
    {
        /// <summary>
        /// Create specific document
        /// </summary>
        /// <param name="envoy">envoy</param>
        /// <returns>specific document</returns>
        public override Document CreateDocument(Envoy envoy)
        {
            // The envoy is not used; every call returns a new CompareDocument created through the
            // host instead of one built from the envoy.
            return Host.CreateInstance<CompareDocument>();
        }
    }
}
