using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the Synchronization palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesSynchronizationPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesSynchronizationPaletteCategory), "SDPalette_Synchronization",
                                    ParentCategory = typeof(CSeriesModulesPaletteCategory), 
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SynchronizationPaletteCategory_40x40.xml",
                                    Weight = 0.559)]
    public class CSeriesSynchronizationPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The Palette item.
        /// </summary>
        public static readonly XName Name = XName.Get("Synchronization", DefaultTargetDevicesCollectionManager.DeviceCategoryNamespaceName);
    }
}
