using System.Windows.Media;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Written new (declared in no part of this generation; 212's compare document's tab tool tip shows each side so):
    /// what a document's tab tool tip shows of a document, its icon and the full path of its file.
    /// </summary>
    public static class DocumentToolTipHelpers
    {
        /// <summary>Gets a document's icon: its envoy's small icon in its document manager, or null.</summary>
        /// <param name="document">The document.</param>
        /// <returns>The image.</returns>
        public static ImageSource GetDocumentImage(Document document)
        {
            return document?.Envoy == null ? null : document.DocumentManager?.GetIconForEnvoy(document.Envoy, DocumentTypeIconKind.SmallIcon).Image;
        }

        /// <summary>Gets the full path of a document's file, or its name when it has no file.</summary>
        /// <param name="document">The document.</param>
        /// <returns>The path.</returns>
        public static string GetDocumentFullPath(Document document)
        {
            var path = document?.Envoy?.GetFilePath();
            return string.IsNullOrEmpty(path) ? document?.DocumentName ?? string.Empty : path;
        }
    }
}
