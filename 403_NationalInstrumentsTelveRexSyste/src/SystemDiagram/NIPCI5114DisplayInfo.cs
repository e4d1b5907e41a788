/*
 * Attaches palette and diagram display metadata to the PCI-5114 catalog item, using only
 * attributes on an empty class. Implementing ICatalogMetadataAddendum for NIPCI5114CatalogItem
 * links the metadata to that item. The entry sits under TelveRexOscilloscopesPaletteCategory and
 * reuses the same icon paths as its sibling device entries.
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
    /// The name "NIPCI5114" is also a LocalizedStrings key. Weight .01 comes right after PCI-5105
    /// at 0 and before PCI-5122 at 0.02. A new sibling needs its own step so that these values stay
    /// distinct.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5114DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5114DisplayInfo),
         "NIPCI5114",
         SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
		 Weight = .01)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PCI-5114", "Model")]
    public class NIPCI5114DisplayInfo : ICatalogMetadataAddendum<NIPCI5114CatalogItem>
    {
    }
}
