/*
 * Finds the first document content of type T for model content through its nearest ancestor
 * content manager. Returns false with a null out value when content is null, has no such manager,
 * or has none of type T.
 */
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.SourceModel
{
    internal static class SystemDocumentContent
    {
        public static bool TryGetSystemDocumentContent<T>(this ISystemModelContent content, out T documentContent)
            where T : class, ISystemDocumentContent
        {
            documentContent = null;

            var viewContentHelper = content?.GetFirstAncestorOfType<ISystemDocumentContentManager>(); 

            if (viewContentHelper != null &&
                viewContentHelper.TryGetSystemDocumentContent(content, out var foundDocumentContent))
            {
                // Several document contents may exist; only the first of type T counts.
                documentContent = foundDocumentContent.OfType<T>().FirstOrDefault();
            }

            return documentContent != null;
        }
    }
}
