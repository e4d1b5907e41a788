/*
 * Describes the PCI-5154 catalog item's palette entry, diagram icons and context help, using
 * attributes on an empty class. Implementing ICatalogMetadataAddendum for NIPCI5154CatalogItem
 * ties the metadata to that item, and ParentCategory files it with the other oscilloscope devices.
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
    /// "NIPCI5154" matches a LocalizedStrings key. Weight .07 sits between PCI-5153 at .06 and
    /// PCI-5922 at .08. Help is looked up under "PCI-5154" with the "Model" qualifier.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5154DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5154DisplayInfo),
         "NIPCI5154",
         SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
		 Weight = .07)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
[WithContextHelpMetadata("PCI-5154", "Model")]
    public class NIPCI5154DisplayInfo : ICatalogMetadataAddendum<NIPCI5154CatalogItem>
    {
    }
}
