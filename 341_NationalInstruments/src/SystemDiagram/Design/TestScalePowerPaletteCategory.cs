using System.ComponentModel.Composition;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the TestScale power palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(TestScalePowerPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(TestScalePowerPaletteCategory), "SDPalette_Power",
                                    ParentCategory = typeof(TestScaleAnalogIOPaletteCategory),
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VoltagePaletteCategory_40x40.xml",
                                    Weight = 0.5537)]
    public class TestScalePowerPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The palette item.
        /// </summary>
        public static readonly XName Name = XName.Get("Power", TestScaleCollectionManager.DeviceCategoryNamespaceName);
    }
}
