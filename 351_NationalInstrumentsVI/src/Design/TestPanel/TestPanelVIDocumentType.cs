using System.ComponentModel.Composition;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Design.TestPanel
{
    /// <summary>
    /// Document type for VI documents.
    /// </summary>
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    public sealed class TestPanelVIDocumentType : SourceFileDocumentType
    {
        /// <summary>
        /// This <see cref="DocumentType"/>'s self-reported export identifier.
        /// </summary>
        public const string ExportIdentifierKey = "{095B1CFD-CA86-42D2-ADF2-1A9AB3E6C2BB}";

        /// <inheritdoc />
        public override Document CreateDocument(Envoy envoy)
        {
            // Each document gets the document type's host; the envoy is supplied later through
            // InitializeToEnvoy.
            return new TestPanelVIDocument
            {
                Host = Host
            };
        }
    }
}
