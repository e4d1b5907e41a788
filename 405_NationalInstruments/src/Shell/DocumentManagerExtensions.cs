using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new: the look-ups of an open document and the close that 288's data pane makes through the document manager,
// and the open by name of 205's test panel.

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

        /// <summary>Gets the open document of a name (<see cref="Document.DocumentName"/>), or null when none is open.</summary>
        public static Document GetDocumentByName(this IDocumentManager manager, string documentName)
        {
            return manager.OpenDocuments.FirstOrDefault(document => string.Equals(document.DocumentName, documentName));
        }

        /// <summary>Opens a document for editing; <paramref name="activateExisting"/> says whether an editor of it that is
        /// open already is activated.</summary>
        public static void EditDocument(this IDocumentManager manager, Document document, bool activateExisting)
        {
            manager.EditDocument(document, new EditDocumentInfo
            {
                ActivateExistingMode = activateExisting ? ActivateExistingMode.ActivateAny : ActivateExistingMode.ActivateExistingOrCreateNew
            });
        }

        /// <summary>Closes a document. The manager closes without asking to save, which is what a false
        /// <paramref name="checkToSave"/> asks for; a true one is not offered here.</summary>
        public static void CloseDocument(this IDocumentManager manager, Document document, bool checkToSave)
        {
            manager.CloseDocument(document);
        }

        /// <summary>Closes a document (see <see cref="CloseDocument(IDocumentManager, Document, bool)"/>) and then tells
        /// <paramref name="closed"/> whether it closed: whether the manager no longer holds it open.</summary>
        public static void CloseDocument(this IDocumentManager manager, Document document, bool checkToSave, System.Action<bool> closed)
        {
            manager.CloseDocument(document, checkToSave);
            closed?.Invoke(!manager.OpenDocuments.Contains(document));
        }
    }
}
