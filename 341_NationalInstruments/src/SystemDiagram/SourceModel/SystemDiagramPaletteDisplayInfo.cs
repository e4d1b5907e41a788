using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary> Display information of an item in a system Diagram Palette </summary>
    public class SystemDiagramPaletteDisplayInfo : ISystemDiagramPaletteDisplayInfo, IContextHelpInfo
    {
        /// <summary> constructor </summary>
        /// <param name="uniqueID"> UniqueID </param>
        /// <param name="displayName"> Display Name </param>
        public SystemDiagramPaletteDisplayInfo(string uniqueID, string displayName)
        {
            // Both values are stored as given, with no null or empty check, so callers must supply
            // the identifier the palette looks items up by.
            UniqueId = uniqueID;
            // Weight defaults to 0.5 and the icon, short name and help fields default to empty
            // strings so unset values are never null; Synonyms, Tooltip and ParentCategory stay
            // null until set.
            DisplayName = displayName;
        }

        /// <summary> The display name </summary>
        public string DisplayName { get; }

        /// <inheritdoc />
        public string UniqueId { get; }

        /// <inheritdoc />
        public IEnumerable<string> Synonyms { get; set; }

        /// <inheritdoc />
        public string Tooltip { get; set; }

        /// <inheritdoc />
        public XName ParentCategory { get; set; }

        /// <inheritdoc />
        public string PaletteIconPath { get; set; } = string.Empty;

        /// <inheritdoc />
        public double Weight { get; set; } = 0.5;

        /// <inheritdoc />
        public string SmallIconPath { get; set; } = string.Empty;

        /// <inheritdoc />
        public string ShortName { get; set; } = string.Empty;

        /// <inheritdoc />
        public string ContextHelpDomain { get; set; } = string.Empty;

        /// <inheritdoc />
        public string ContextHelpId { get; set; } = string.Empty;

        /// <inheritdoc />
        public string ContextHelpMoc { get; set; } = string.Empty;

        /// <inheritdoc />
        public string ContextHelpDifferentiator { get; set; } = string.Empty;
    }
}
