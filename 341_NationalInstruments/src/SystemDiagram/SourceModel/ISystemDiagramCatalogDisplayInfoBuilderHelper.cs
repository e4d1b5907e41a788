using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents an extension to build catalogs from using the Diagram framework.
    /// </summary>
    public interface ISystemDiagramCatalogDisplayInfoBuilderHelper
    {
        /// <summary>
        /// Adds a category with provided metadata.
        /// </summary>
        void AddCategory(XName uniqueId,
            string displayName,
            string tooltip,
            string iconPath,
            double weight,
            XName parentCategoryUniqueId);

        /// <summary>
        /// Add a palette item with the provided metadata.
        /// </summary>
        /// <param name="catalogItemName">The fully-qualified name of the catalog item.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="shortName">
        /// The name shown when the item is rendered small, is required if a display name is specified.
        /// </param>
        /// <param name="tooltip">
        /// Palette description of the item. An empty description is just ignored.
        /// </param>
        /// <param name="smallIconPath">
        /// The path to the small icon (16x16) to show in the document root elevated view. May be null or an empty
        /// string, in which case no icon is shown.
        /// </param>
        /// <param name="largeIconPath">
        /// The path to the large icon (32x32) to show in the palette if paletteIconPath is not defined.
        /// May be null or an empty string, in which case an icon will be generated from the smallIconPath.
        /// </param>
        /// <param name="paletteIconPath">
        /// The path to the palette icon (16x16) to show in the palette. May be null or an empty
        /// string, in which case an icon will be generated from the smallIconPath or large icon path.
        /// </param>
        /// <param name="iconViewIconPath">
        /// The path to the icon view icon (192x192) shown in the icon view of the document root.
        /// May be null or an empty string, in which case an icon will be generated from the largeIconPath.
        /// </param>
        /// <param name="partsViewIconPath">The path to the parts view icon (96x96) shown in the parts
        /// view of the document root. May be null or an empty string, in which case an icon will be
        /// generated from the iconViewIconPath.
        /// </param>
        /// <param name="synonyms">A list of synonyms that should show up in search results.</param>
        /// <param name="weight">
        /// The relative weight of the item to others within the same category.
        /// </param>
        /// <param name="parentCategoryUniqueId">The unique identifier for the parent category if any.</param>
        void AddItem(XName catalogItemName,
            string displayName,
            string shortName,
            string tooltip,
            string smallIconPath,
            string largeIconPath,
            string paletteIconPath,
            string iconViewIconPath,
            string partsViewIconPath,
            IEnumerable<string> synonyms,
            double weight,
            XName parentCategoryUniqueId);

        /// <summary>
        /// An easier way to pass in a <see cref="ICatalogItemDisplayInfo"/> object.
        /// </summary>
        void AddDisplayInformation(ICatalogItemDisplayInfo catalogItemDisplayInfo);
    }
}
