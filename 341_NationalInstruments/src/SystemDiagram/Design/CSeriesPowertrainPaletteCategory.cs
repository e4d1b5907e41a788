using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the Powertrain palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesPowertrainPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesPowertrainPaletteCategory), "SDPalette_Powertrain",
                                    ParentCategory = typeof(CSeriesModulesPaletteCategory),
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PowertrainPaletteCategory_40x40.xml",
                                    Weight = 0.557)]
    public class CSeriesPowertrainPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The Palette item.
        /// </summary>
        public static readonly XName Name = XName.Get("Powertrain", DefaultTargetDevicesCollectionManager.DeviceCategoryNamespaceName);
    }
}
