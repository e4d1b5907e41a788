/*
 * Registers palette, diagram-icon and context-help metadata for the PXI-5105 catalog item through
 * attributes alone. Implementing ICatalogMetadataAddendum for NIPXI5105CatalogItem binds the
 * metadata to that item, and ParentCategory files it with the PCI and PCIe oscilloscope entries.
 */
namespace NationalInstruments.TelveRex.SystemDesigner.SystemDiagram
{
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.TelveRex.SystemDesigner.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The name "NIPXI5105" is a LocalizedStrings key. Weight .1 is the highest value among this
    /// category's device entries, one 0.01 step above PCIe-5155. The help key switches from the PCI
    /// prefix to "PXI-5105".
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5105DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5105DisplayInfo),
         "NIPXI5105",
         SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
		 Weight = .1)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXI-5105", "Model")]
    public class NIPXI5105DisplayInfo : ICatalogMetadataAddendum<NIPXI5105CatalogItem>
    {
    }
}
