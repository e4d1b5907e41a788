/*
 * Exports the document type that opens the live system: CreateDocument builds a LiveSystemDocument
 * carrying the imported composition host, and SelectAlternateEnvoyForDocument returns the envoy
 * unchanged.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Binds LiveSystemDocument to the "SystemManagementDefinition" name, the same name the project
    /// item info service factory binds to. The Host passed to each new document is needed because
    /// LiveSystemDocument resolves its remote system services through Host.
    /// </summary>
    [ExportDocumentAndFileType(
        typeof(LiveSystemDocument),
        "SystemManagementDefinition",
        typeof(LiveSystemDocumentType),
        null,
        null,
        false,
        "",
        "{1}",
        0.9,
        "",
        true,
        true,
        "openDocument {0}",
        "SystemDiagram/Design/Images/Document/LiveSystem_16x16.xml",
        "SystemDiagram/Design/Images/Document/LiveSystem_32x32.xml",
        "",
        false,
        UserAddableState.Addable,
        true,
        false,
        "SystemDiagram/Design/Images/Document/placeholder.png",
        "SystemDiagram/Design/Images/Document/placeholder.png",
        true,
        true,
        CodeReadiness.Ready,
        null,
        CodeReadiness.Ready,
        true,
        false)]
    [PartMetadata("ExportIdentifier", "{D6F66B7F-F614-42FB-93C3-3C1A5D5DBD29}")]
    internal sealed class LiveSystemDocumentType : LiveSystemSourceFileType, IDocumentType
    {
        /// <inheritdoc />
        [System.ComponentModel.Composition.Import]
        public ICompositionHost Host { get; set; }
        /// <inheritdoc />
        public Document CreateDocument(Envoy envoy)
            => new LiveSystemDocument { Host = Host };

        /// <inheritdoc />
        public Envoy SelectAlternateEnvoyForDocument(Envoy envoy)
            => envoy;
    }
}
