using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents export metadata about a Palette Item.
    /// </summary>
    [MetadataViewImplementation(typeof(PaletteItemExportMetadataViewImplementation))]
    public interface IPaletteItemExportMetadataView : IDisplayInfoExportMetadataView, IContextHelpInfo
    {
        /// <summary>
        /// Gets the fully qualified name of the catalog item, e.g. "OrganizationInformationModel:Catalog:DefaultName".
        /// </summary>
        string FullyQualifiedCatalogItemName { get; }

        /// <summary>
        /// Gets the display name. The display name is the MainLabel on a SCOE, the name of the item in the palette, or the MainLabel and header in a TreeOE.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets the Icon View Icon Path. If not specified, the small icon path is used. 
        /// </summary>
        /// <remarks>
        /// Image dimensions: 192 x 192 scalable. Typically same size as large icon path.
        /// </remarks>
        string IconViewIconPath { get; }

        /// <summary>
        /// Gets the Large Icon Path. If not specified, the small icon path is used.
        /// </summary>
        /// <remarks>
        /// Image dimensions: 192 x 192 scalable.
        /// </remarks>
        string LargeIconPath { get; }

        /// <summary>
        /// Gets the palette icon path.
        /// </summary>
        /// <remarks>
        /// Image dimensions: One direction must be 32px, the other must be 128px or less
        /// </remarks>
        string PaletteIconPath { get; }

        /// <summary>
        /// Gets the parts view icon path. If not specified, icon view icon path is used. If that is not specified, the small icon path is used.
        /// </summary>
        /// <remarks>
        /// Image dimensions: 96 x 96 scalable. Typically same size as icon view icon path.
        /// </remarks>
        string PartsViewIconPath { get; }

        /// <summary>
        /// Gets the short name. The shortname is the MainLabel on a most Artwork in projects and the names in a tree when IconType is set to Small.
        /// </summary>
        string ShortName { get; }

        /// <summary>
        /// Gets the Small Icon Path.
        /// </summary>
        /// <remarks>
        /// Image dimensions: 16 x 16 scalable.
        /// </remarks>
        string SmallIconPath { get; }

        /// <summary>
        /// Gets the identifier (a GUID string) of the example shown for the catalog item.
        /// </summary>
        string ExampleIdentifier { get; }

        /// <summary>
        /// Gets an enumeration of alternate names that can be used to search for the item with the Search Everywhere Palette.
        /// </summary>
        IEnumerable<string> Synonyms { get; }

        /// <summary>
        /// Gets the tooltip of this palette item.
        /// </summary>
        string Tooltip { get; }

        /// <summary>
        /// Gets the weight for this catalog item. This controls how it is sorted amongst other catalog items. Default weight used if not specified.
        /// </summary>
        double Weight { get; }

        /// <summary>
        /// Gets the fully qualified name of the Palette Category's parent, e.g. "OrganizationInformationModel:ParentCategoryName".
        /// </summary>
        string FullyQualifiedParentName { get; }

        /// <summary>
        /// Gets the local name of the Model Definition Type this palette item will instantiate (A system model definition, a custom component definition).
        /// </summary>
        string ModelDefinitionTypeLocalName { get; }
        
        /// <summary>
        /// Gets the namespace of the Model Definition Type this palette item will instantiate (A system model definition, a custom component definition).
        /// </summary>
        string ModelDefinitionTypeNamespace { get; }
    }
}
