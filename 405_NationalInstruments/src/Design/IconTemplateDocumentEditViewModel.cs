using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part; the documents of libraries, components, shared libraries and scripts (259, 260,
    // 295, 307, 390) add it as their icon editor): the icon editor of a document whose icon has no connector pane.

    /// <summary>
    /// The view model of the icon editor of a document that has an icon but no connector pane.
    /// </summary>
    public class IconTemplateDocumentEditViewModel : IconAndConnectorPaneDocumentEditViewModel
    {
        /// <summary>
        /// Describes the icon editor of <paramref name="document"/>, editing <paramref name="iconModel"/>.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="iconModel">The model of the document's icon.</param>
        /// <returns>The editor's description.</returns>
        public static IDocumentEditControlInfo CreateDefaultInfo(Document document, Element iconModel)
        {
            return new IconAndConnectorPaneDocumentEditControlInfo<IconTemplateDocumentEditViewModel, IconAndConnectorPaneDocumentEditControl>(
                "NI.IconTemplateDocumentEditor", document, iconModel, PlatformFramework.Resources.LocalizedStrings.IconEditControlInfo_IconEditorControlName,
                "Icon", string.Empty, string.Empty, null);
        }
    }
}
