using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// The palette category for all legacy hardware. Legacy hardware
    /// can be created in code through the ApplicationModelUtilities or
    /// the ImportItemsFromStream methods.
    /// </summary>
    [ExportPaletteCategory(typeof(NotInPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(NotInPaletteCategory), "NotInPaletteCategory_DisplayName")]
    public class NotInPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The must be the XmlParserType name of
        /// applicationModelHardwarePaletteCategory elements in legacy project files.
        /// </summary>
        public static readonly XName Name = XName.Get("NotInPalette", "http://www.ni.com/SystemDesigner/SystemDiagram");
    }
}
