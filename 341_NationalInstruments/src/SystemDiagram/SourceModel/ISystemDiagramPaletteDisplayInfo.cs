using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents an extension to add display info to the definition of a system diagram.
    /// </summary>
    public interface ISystemDiagramPaletteDisplayInfo : IContextHelpInfo
    {
        /// <summary>
        /// Gets the palette icon path.
        /// </summary>
        string PaletteIconPath { get; }
        
        /// <summary>
        /// Gets the display name.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets the weight.
        /// </summary>
        double Weight { get; }

        /// <summary>
        /// Gets the unique ID of the item represented by this object.
        /// </summary>
        string UniqueId { get; }

        /// <summary>
        /// Gets the small icon path.
        /// </summary>
        string SmallIconPath { get; }

        /// <summary>
        /// Gets the short name.
        /// </summary>
        string ShortName { get; }

        /// <summary>
        /// Gets the synonyms.
        /// </summary>
        IEnumerable<string> Synonyms { get; }

        /// <summary>
        /// Gets the tooltip.
        /// </summary>
        string Tooltip { get; }

        /// <summary>
        /// Gets the parent category.
        /// </summary>
        XName ParentCategory { get; }
    }
}
