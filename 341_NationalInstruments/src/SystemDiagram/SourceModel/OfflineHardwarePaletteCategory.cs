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
    [ExportPaletteCategory(typeof(OfflineHardwarePaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(OfflineHardwarePaletteCategory), "OfflineHardwareDisplayName", PaletteIconPath = OfflineHardwareIcon, Weight = 0.23)]
    public class OfflineHardwarePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Local name of Name; together with the namespace it must match the parser type name in
        /// project files.
        /// </summary>
        private const string LocalName = "OfflineHardwarePaletteCategory";
        /// <summary>
        /// Pack URI into the application's resources, used as the category's palette icon.
        /// </summary>
        private const string OfflineHardwareIcon = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CategoryCatalogHardware_40x40.xml";

        /// <summary>
        /// The must be the XmlParserType name of
        /// OfflineHardwarePaletteCategory elements in project files.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/SystemDesigner/SystemDiagram");
    }
}
