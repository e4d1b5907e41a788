using System.ComponentModel.Composition;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the TestScale voltage palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(TestScaleVoltagePaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(TestScaleVoltagePaletteCategory), "SDPalette_Voltage",
                                    ParentCategory = typeof(TestScaleAnalogIOPaletteCategory),
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VoltagePaletteCategory_40x40.xml",
                                    Weight = 0.5537)]
    public class TestScaleVoltagePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The palette item.
        /// </summary>
        public static readonly XName Name = XName.Get("Voltage", TestScaleCollectionManager.DeviceCategoryNamespaceName);
    }
}
