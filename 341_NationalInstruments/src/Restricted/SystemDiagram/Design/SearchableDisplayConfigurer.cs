/*
 * Fills in search data for system-model content that carries a catalog item name. The content's
 * element type is set to its context-help id. The icon is rendered from the parts-view icon path
 * in the content's diagram icon metadata. Content without a catalog item name is left unchanged.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Restricted.SourceModel;
using ISearchable = NationalInstruments.SourceModel.ISearchable;
using System;
using System.Windows.Media;
using System.Xml.Linq;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class SearchableDisplayConfigurer : SystemModelSearchableConfigurer
    {
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            // Only the presence of the catalog item name matters here; its value is discarded.
            if (content.TryGetValue(FacadeSymbols.CatalogItemName, out XName _))
            {
                var metadata = content.GetMetadata();
                searchable.ElementType = GetElementTypeForContent(content);

                // A null result from this call is handled by GetIconForContent.
                var diagramMetadata = DiagramIconsMetadata.GetFrom(metadata);
                searchable.Icon = GetIconForContent(diagramMetadata);
            }
        }

        // Retrieves main string to use when searching.
        private string GetElementTypeForContent(ISystemModelContent content)
        {
            // The help id computed from the content is the string used as the searchable element
            // type.
            return ContextHelpHelper.GetContextHelpIdInfo(string.Empty, string.Empty, content).GetHelpId();
        }

        // Retrieves the icon for the type.
        private ImageSource GetIconForContent(DiagramIconsMetadata diagramIconsMetadata)
        {
            // A null metadata object and a null path both collapse to an empty string, which
            // produces a null icon below.
            string iconResource = diagramIconsMetadata?.PartsViewIconPath ?? string.Empty;
            if (String.IsNullOrEmpty(iconResource))
            {
                return null;
            }
            // The path must be an absolute URI, because the Uri(string) constructor throws
            // UriFormatException on a relative one.
            NineGridData iconData = NineGridData.FromUri(new Uri(iconResource));
            // Renders the nine-grid image at the image's own size.
            return RenderData.NineGridToImage(iconData, iconData.ImageSize);
        }
    }
}
