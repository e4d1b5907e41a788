using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The document type of a kind of project item (written new by the shell4 group; declared in no part of this
    /// generation): the document manager opens an envoy's document through the type exported for the envoy's model
    /// definition type (<see cref="ExportDocumentAndFileTypeAttribute"/>), which makes the document.
    /// </summary>
    public interface IDocumentType
    {
        /// <summary>Makes the document that an envoy is opened in.</summary>
        /// <param name="envoy">The envoy opened.</param>
        /// <returns>The document.</returns>
        Document CreateDocument(Envoy envoy);

        /// <summary>Gets the envoy a document is opened for when <paramref name="envoy"/> is asked for (the envoy
        /// itself, unless the type opens another one for it).</summary>
        /// <param name="envoy">The envoy asked for.</param>
        /// <returns>The envoy the document is opened for.</returns>
        Envoy SelectAlternateEnvoyForDocument(Envoy envoy);
    }
}
