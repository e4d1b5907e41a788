using System.ComponentModel.Composition;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the TestScale chassis palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(TestScaleChassisPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(TestScaleChassisPaletteCategory), "SDPalette_TestScale_Chassis",
                                    ParentCategory = typeof(TestScalePaletteCategory),
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CompactDAQChassisPaletteCategory_40x40.xml",
                                    Weight = 0.511)]
    public class TestScaleChassisPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The palette item.
        /// </summary>
        public static readonly XName Name = XName.Get("TestScaleChassis", TestScaleCollectionManager.DeviceCategoryNamespaceName);
    }
}
