using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides information for display in the palette
    /// </summary>
    internal sealed class CatalogItemDisplayInfo : ICatalogItemDisplayInfo, ISystemDiagramPaletteDisplayInfo, IContextHelpInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogItemDisplayInfo"/> class with non-default required parameters and default optional parameters
        /// </summary>
        /// <param name="catalogItemName">The name that catalog uses to identify the catalog item</param>
        /// <param name="displayName">The text of the catalog item that should be shown to the user</param>
        /// <param name="weight">A number used to rank the palette items within a category</param>
        /// <param name="parentCategory">The XName of the catalog category where this catalog item belongs</param>
        public CatalogItemDisplayInfo(XName catalogItemName, string displayName, double weight, XName parentCategory)
        {
            // Name, display name, weight and parent category are fixed at construction; icons,
            // tooltip and help fields can be set later.
            CatalogItemName = catalogItemName;
            DisplayName = displayName;
            Weight = weight;
            ParentCategory = parentCategory;
        }

        /// <inheritdoc />
        public XName CatalogItemName { get; }

        /// <inheritdoc />
        public string DisplayName { get; }

        /// <inheritdoc />
        public double Weight { get; }

        /// <inheritdoc />
        public XName ParentCategory { get; }

        /// <inheritdoc />
        public string PaletteIconPath { get; set; }

        /// <inheritdoc />
        public string SmallIconPath { get; set; }

        /// <inheritdoc />
        public string LargeIconPath { get; set; }

        /// <inheritdoc />
        public string IconViewIconPath { get; set; }

        /// <inheritdoc />
        public string PartsViewIconPath { get; set; }

        /// <inheritdoc />
        public string ShortName { get; set; } = string.Empty;

        /// <inheritdoc />
        public string Tooltip { get; set; } = string.Empty;

        /// <inheritdoc />
        public string BackgroundImagePath { get; set; }

        /// <inheritdoc/>
        public Guid ExampleIdentifier { get; set; }

        /// <inheritdoc />
        public string ContextHelpDomain { get; set; } = string.Empty;

        /// <inheritdoc />
        public string ContextHelpId { get; set; } = string.Empty;

        /// <inheritdoc />
        public string ContextHelpMoc { get; set; } = string.Empty;

        /// <inheritdoc />
        public string ContextHelpDifferentiator { get; set; } = string.Empty;

        /// <inheritdoc />
        public IEnumerable<string> Synonyms { get; set; }

        /// <inheritdoc />
        public string UniqueId => CatalogItemName.ToString();
    }
}
