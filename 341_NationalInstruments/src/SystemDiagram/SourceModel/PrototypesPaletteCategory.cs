using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents the prototype categories metadata.
    /// </summary>
    [ExportPaletteCategory(typeof(PrototypesPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(PrototypesPaletteCategory), $"PrototypesDisplayName", PaletteIconPath = PrototypesIcon, Weight = .2)]
    public class PrototypesPaletteCategory : IPaletteCategoryExport
    {
        private const string LocalName = "PrototypesPaletteCategory";

        /// <summary>
        /// Represents the prototypes palette category icon.
        /// </summary>
        internal const string PrototypesIcon = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PrototypesCategory_40x40.xml";

        /// <summary>
        /// The key for the palette display string resource.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/SystemDesigner/SystemDiagram");
    }
}
