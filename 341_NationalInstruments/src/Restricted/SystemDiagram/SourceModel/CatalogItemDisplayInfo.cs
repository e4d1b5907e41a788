using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Immutable identity set by the constructor, with optional icon paths and help data set
    /// afterwards; string properties default to empty except the icon paths, which stay null.
    /// </summary>
    internal class CatalogItemDisplayInfo : ICatalogItemDisplayInfo, ISystemDiagramPaletteDisplayInfo, IContextHelpInfo
    {
        public CatalogItemDisplayInfo(XName catalogItemName, string displayName, double weight, XName parentCategory)
        {
            CatalogItemName = catalogItemName;
            DisplayName = displayName;
            Weight = weight;
            ParentCategory = parentCategory;
        }

        /// <summary>
        /// Catalog item name
        /// </summary>
        public XName CatalogItemName { get; }

        /// <summary>
        /// Display name
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// The entry weight
        /// </summary>
        public double Weight { get; }

        /// <summary>
        /// The path to the palette icon to load, which is relative to the mod's root directory
        /// </summary>
        public string PaletteIconPath { get; set; }

        /// <summary>
        /// The path to the small icon to load, which is relative to the mod's root directory
        /// </summary>
        public string SmallIconPath { get; set; }

        /// <summary>
        /// The path to the large icon to load, which is relative to the mod's root directory
        /// </summary>
        public string LargeIconPath { get; set; }

        /// <summary>
        /// The parent category that the item is in.
        /// </summary>
        public XName ParentCategory { get; }

        /// <summary>
        /// Defines the short name for the catalog item.
        /// </summary>
        public string ShortName { get; set; } = string.Empty;

        /// <summary>
        /// The path to the icon viewer icon to load, which is relative to the mod's root directory
        /// </summary>
        public string IconViewIconPath { get; set; }

        /// <summary>
        /// The path to the parts viewer icon to load, which is relative to the mod's root directory
        /// </summary>
        public string PartsViewIconPath { get; set; }

        /// <summary>
        /// Defines the tooltip for the catalog item.
        /// </summary>
        public string Tooltip { get; set; } = string.Empty;

        /// <summary>
        /// The path to the background image to load, which is relative to the mod's root directory
        /// </summary>
        public string BackgroundImagePath { get; set; }

        #region IContextHelpInfo Implementation

        /// <summary>
        /// The context help domain.
        /// </summary>
        public string ContextHelpDomain { get; set; } = string.Empty;

        /// <summary>
        /// The context help id.
        /// </summary>
        public string ContextHelpId { get; set; } = string.Empty;

        /// <summary>
        /// The context help moc.
        /// </summary>
        public string ContextHelpMoc { get; set; } = string.Empty;

        /// <summary>
        /// The context help differentiator.
        /// </summary>
        public string ContextHelpDifferentiator { get; set; } = string.Empty;

        #endregion

        #region ISystemDiagramPaletteDisplayInfo Implementation

        /// <summary>
        /// The synonyms associated with the command.
        /// </summary>
        public IEnumerable<string> Synonyms { get; set; }

        /// <summary>
        /// The example identifier.
        /// </summary>
        public string ExampleIdentifier { get; set; } = string.Empty;

        #endregion

        #region IPaletteItemDisplayInfo Implementation

        /// <summary>
        /// Gets the unique id of this mapping, using the CatalogItemName as a default.
        /// </summary>
        public string UniqueId => CatalogItemName.ToString();

        #endregion
    }
}
