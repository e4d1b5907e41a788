using System.ComponentModel.Composition;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the TestScale modules palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(TestScaleModulesPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(TestScaleModulesPaletteCategory), "SDPalette_C_Series_Modules",
                                    ParentCategory = typeof(TestScalePaletteCategory),
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CSeriesModulesPaletteCategory_40x40.xml",
                                    Weight = 0.55)]
    public class TestScaleModulesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The palette item.
        /// </summary>
        public static readonly XName Name = XName.Get("TestScaleModules", TestScaleCollectionManager.DeviceCategoryNamespaceName);
    }
}
