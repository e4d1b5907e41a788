using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the Slsc palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(SlscPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(SlscPaletteCategory), "SDPalette_Slsc",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Diagram/PlaceholderVector_96.xml",
        Weight = 0.6)]
    public class SlscPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The Palette item.
        /// </summary>
        public static readonly XName Name = XName.Get("Slsc", SlscCollectionManager.DeviceCategoryNamespaceName);
    }

    /// <summary>
    /// Represents the Slsc chassis palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(SlscChassisPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(SlscChassisPaletteCategory), "SDPalette_Slsc_Chassis",
                                    ParentCategory = typeof(SlscPaletteCategory),
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Diagram/PlaceholderVector_96.xml",
                                    Weight = .01)]
    public class SlscChassisPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The Palette item.
        /// </summary>
        public static readonly XName Name = XName.Get("SlscChassis", SlscCollectionManager.DeviceCategoryNamespaceName);
    }

    /// <summary>
    /// Represents the Slsc module palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(SlscModulePaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(SlscModulePaletteCategory), "SDPalette_Slsc_Module",
                                    ParentCategory = typeof(SlscPaletteCategory),
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Diagram/PlaceholderVector_96.xml",
                                    Weight = .01)]
    public class SlscModulePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The Palette item.
        /// </summary>
        public static readonly XName Name = XName.Get("SlscModule", SlscCollectionManager.DeviceCategoryNamespaceName);
    }

    /// <summary>
    /// Represents the Slsc digital I/O palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(SlscDigitalIOPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(SlscDigitalIOPaletteCategory), "SDPalette_Digital_I_O",
                                    ParentCategory = typeof(SlscModulePaletteCategory),
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalIOPaletteCategory_40x40.xml",
                                    Weight = .235)]
    public class SlscDigitalIOPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The Palette item.
        /// </summary>
        public static readonly XName Name = XName.Get("DigitalIO", SlscCollectionManager.DeviceCategoryNamespaceName);
    }
}
