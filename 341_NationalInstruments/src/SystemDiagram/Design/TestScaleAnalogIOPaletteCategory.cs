using System.ComponentModel.Composition;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the TestScale analog I/O palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(TestScaleAnalogIOPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(TestScaleAnalogIOPaletteCategory), "SDPalette_Analog_I_O",
                                    ParentCategory = typeof(TestScaleModulesPaletteCategory),
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AnalogIOPaletteCategory_40x40.xml",
                                    Weight = 0.553)]
    public class TestScaleAnalogIOPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The palette item.
        /// </summary>
        public static readonly XName Name = XName.Get("AnalogIO", TestScaleCollectionManager.DeviceCategoryNamespaceName);
    }
}
