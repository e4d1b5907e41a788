using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MetaDiagram.SourceModel
{
    /// <summary>
    /// Contains some utility functions related to getting system documents for system content.
    /// </summary>
    internal static class SystemDocumentContent
    {
        /// <summary>
        /// Gets document content related to system model content. Returns <c>true</c> if a related
        /// document content instance is discovered.
        /// </summary>
        /// <typeparam name="T">The specific type of document content</typeparam>
        /// <param name="content">System model content to query for a related document content instance.</param>
        /// <param name="documentContent">The discovered document content, or <c>null</c> if none is found.</param>
        public static bool TryGetDocumentContentFromSystemModelContent<T>(ISystemModelContent content, out T documentContent) where T : class, ISystemDocumentContent
        {
            // Set first so every early path leaves null in the out parameter.
            documentContent = null;

            // A null content or content outside a document manager yields false rather than
            // throwing.
            var manager = content?.GetFirstAncestorOfType<ISystemDocumentContentManager>();
            if (manager != null && manager.TryGetSystemDocumentContent(content, out var documentContents))
            {
                // When several document contents match the type, only the first one is returned.
                documentContent = documentContents.OfType<T>().FirstOrDefault();
            }

            return documentContent != null;
        }
    }
}
