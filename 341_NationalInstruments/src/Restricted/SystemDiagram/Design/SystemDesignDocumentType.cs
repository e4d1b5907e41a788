/*
 * Registers a system design document type with the shell through a MEF export and builds its
 * documents. The export attribute ties SystemDesignDocument and this class to the given definition
 * type name, and supplies icon images at 16x16 and 32x32 plus placeholder images. The shell then
 * calls CreateDocument on this type to get each new document.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    [ExportDocumentAndFileType(
        typeof(SystemDesignDocument),
        "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition",
        typeof(SystemDesignDocumentType),
        null,
        null,
        false,
        "",
        "{1}",
        0.2,
        "",
        true,
        true,
        "openDocument {0}",
        @"SystemDiagram/Design/Images/Document/ShowSystemDiagram_16x16.png",
        @"SystemDiagram/Design/Images/Document/ShowSystemDiagram_32x32.png",
        "",
        false,
        default(UserAddableState),
        true,
        false,
        @"SystemDiagram/Design/Images/Document/placeholder.png",
        @"SystemDiagram/Design/Images/Document/placeholder.png",
        true,
        true,
        default(CodeReadiness),
        null,
        default(CodeReadiness),
        true,
        false
        )]
    [PartMetadata("ExportIdentifier", "{495AA1A8-C920-40F8-ABA2-A59C0AEC3910}")]
    public sealed class SystemDesignDocumentType : SourceFileDocumentType
    {
        /// <summary>
        /// The envoy argument is not read, so every call returns a new, empty SystemDesignDocument
        /// whatever envoy is passed.
        /// </summary>
        public override Document CreateDocument(Envoy envoy)
        {
            // Host is copied from this document type so the new document shares the same shell
            // host.
            return new SystemDesignDocument() { Host = Host };
        }
    }
}
