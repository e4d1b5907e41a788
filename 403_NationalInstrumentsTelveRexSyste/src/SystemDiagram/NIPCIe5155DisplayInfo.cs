/*
 * Attaches palette and diagram display metadata to the PCIe-5155 catalog item, using attributes on
 * an empty class. Its ICatalogMetadataAddendum base names NIPCIe5155CatalogItem. The entry goes
 * under TelveRexOscilloscopesPaletteCategory and shares its icon paths with the PCI entries.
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
    /// "NIPCIe5155" matches a LocalizedStrings key, and it keeps the lowercase "e" that the help
    /// key "PCIe-5155" also uses. Weight .09 falls between PCI-5922 at .08 and PXI-5105 at .1.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCIe5155DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIe5155DisplayInfo),
         "NIPCIe5155",
         SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
		 Weight = .09)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
[WithContextHelpMetadata("PCIe-5155", "Model")]
    public class NIPCIe5155DisplayInfo : ICatalogMetadataAddendum<NIPCIe5155CatalogItem>
    {
    }
}
