using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new: the look-up of an open document and the close that 288's data pane makes through the document manager.

    /// <summary>
    /// Helpers of the document manager.
    /// </summary>
    public static class DocumentManagerExtensions
    {
        /// <summary>Gets the open document bound to an envoy, or null when the envoy has none open.</summary>
        public static Document GetAlreadyBoundDocument(this IDocumentManager manager, Envoy envoy)
        {
            return manager.OpenDocuments.FirstOrDefault(document => Equals(document.Envoy, envoy));
        }

        /// <summary>Closes a document. The manager closes without asking to save, which is what a false
        /// <paramref name="checkToSave"/> asks for; a true one is not offered here.</summary>
        public static void CloseDocument(this IDocumentManager manager, Document document, bool checkToSave)
        {
            manager.CloseDocument(document);
        }
    }
}
