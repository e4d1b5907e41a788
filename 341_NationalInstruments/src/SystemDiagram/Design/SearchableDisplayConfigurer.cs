/*
 * Fills search entries for system model content with an element type and an icon, but only for
 * content that carries a catalog item name. The element type is the context help id built for the
 * content with empty base ids. The icon is rendered from the parts-view nine-grid image named in
 * the content's diagram icon metadata.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Windows.Media;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
   internal class SearchableDisplayConfigurer : SystemModelSearchableConfigurer
   {
      protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
      {
         XName catalogItemName;
         if (content.TryGetValue(FacadeSymbols.CatalogItemName, out catalogItemName))
         {
            var metadata = content.GetMetadata();

            searchable.ElementType = GetElementTypeForContent(content);

            var diagramIconsMetadata = DiagramIconsMetadata.GetFrom(metadata);
            searchable.Icon = GetIconForContent(diagramIconsMetadata);
         }
      }

      private string GetElementTypeForContent(ISystemModelContent content)
      {
         var helpIdInfo = ContextHelpHelper.GetContextHelpIdInfo(string.Empty, string.Empty, content);
         return helpIdInfo.GetHelpId();
      }

      private ImageSource GetIconForContent(DiagramIconsMetadata diagramIconsMetadata)
      {
         // Missing metadata and an empty path both end up as the empty string, which returns no
         // icon rather than building a Uri.
         var iconPath = diagramIconsMetadata?.PartsViewIconPath ?? string.Empty;
         if (string.IsNullOrEmpty(iconPath))
         {
            return null;
         }

         var data = NineGridData.FromUri(new System.Uri(iconPath));
         return RenderData.NineGridToImage(data, data.ImageSize);
      }
   }
}
