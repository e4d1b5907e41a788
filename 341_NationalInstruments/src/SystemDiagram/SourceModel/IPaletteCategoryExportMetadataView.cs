using System.ComponentModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents export metadata about a palette category.
    /// </summary>
    [MetadataViewImplementation(typeof(PaletteCategoryExportMetadataViewImplementation))]
    public interface IPaletteCategoryExportMetadataView : IDisplayInfoExportMetadataView
    {
        /// <summary>
        /// Gets the fully qualified name of the Palette Category, e.g. "CategoryName".
        /// </summary>
        string FullyQualifiedName { get; }

        /// <summary>
        /// Gets the fully qualified name of the Palette Category's parent, e.g. "ParentCategoryName". This only applies for Palette Categories,
        /// not palette items (IPaletteItemExportMetadataView).
        /// </summary>
        string FullyQualifiedParentName { get; }

        /// <summary>
        /// Gets the display name of this palette item.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets the tooltip of this palette item.
        /// </summary>
        string Tooltip { get; }
        
        /// <summary>
        /// Gets the palette icon path.
        /// </summary>
        string PaletteIconPath { get; }

        /// <summary>
        /// Gets the weight for this category. This controls how it is sorted amongst other categories. Default weight used if not specified.
        /// </summary>
        double Weight { get; }
    }
}
