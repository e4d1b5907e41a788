using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the MotionControl palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesMotionControlPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesMotionControlPaletteCategory), "SDPalette_Motion_Control",
                                    ParentCategory = typeof(CSeriesModulesPaletteCategory),
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MotionControlPaletteCategory_40x40.xml",
                                    Weight = 0.556)]
    public class CSeriesMotionControlPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The Palette item.
        /// </summary>
        public static readonly XName Name = XName.Get("MotionControl", DefaultTargetDevicesCollectionManager.DeviceCategoryNamespaceName);
    }
}
