using System.ComponentModel.Composition;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the TestScale Digital I/O palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(TestScaleDigitalIOPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(TestScaleDigitalIOPaletteCategory), "SDPalette_Digital_I_O",
                                    ParentCategory = typeof(TestScaleModulesPaletteCategory),
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalIOPaletteCategory_40x40.xml",
                                    Weight = 0.551)]
    public class TestScaleDigitalIOPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The palette item.
        /// </summary>
        public static readonly XName Name = XName.Get("DigitalIO", TestScaleCollectionManager.DeviceCategoryNamespaceName);
    }
}
