using System;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents an extension to add display info to the definition of a system diagram.
    /// </summary>
    public interface ICatalogItemDisplayInfo : ISystemDiagramPaletteDisplayInfo, IContextHelpInfo
    {
        /// <summary>
        /// Gets the fully qualified catalog item name.
        /// </summary>
        XName CatalogItemName { get; }

        /// <summary>
        /// Gets the large icon path.
        /// </summary>
        string LargeIconPath { get; }

        /// <summary>
        /// Gets the icon view icon path.
        /// </summary>
        string IconViewIconPath { get; }

        /// <summary>
        /// Gets the parts view icon path.
        /// </summary>
        string PartsViewIconPath { get; }

        /// <summary>
        /// Gets the DocumentView background image path.
        /// </summary>
        string BackgroundImagePath { get; }

        /// <summary>
        /// Gets the identifier of the example of the catalog item (<see cref="Guid.Empty"/> when it has none); the legacy
        /// palette metadata carries it (<see cref="ExampleIdentifierMetadata"/>).
        /// </summary>
        Guid ExampleIdentifier { get; }
    }
}
