using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the Serial palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesSerialPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesSerialPaletteCategory), "SDPalette_Serial",
                                    ParentCategory = typeof(CSeriesModulesPaletteCategory),
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SerialPaletteCategory_40x40.xml",
                                    Weight = 0.558)]
    public class CSeriesSerialPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The Palette item.
        /// </summary>
        public static readonly XName Name = XName.Get("Serial", DefaultTargetDevicesCollectionManager.DeviceCategoryNamespaceName);
    }
}
