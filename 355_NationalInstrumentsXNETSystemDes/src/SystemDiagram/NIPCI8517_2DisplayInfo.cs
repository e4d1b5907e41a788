using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Provides display info for NIPCI8517_2DisplayInfo
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI8517_2DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPCI8517_2DisplayInfo), "NI_PCI8517_2", ParentCategory = typeof(XNETXNETDesktopPalettePaletteCategory),
        SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",Weight=0.07)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml"
        )]
    public class NIPCI8517_2DisplayInfo : ICatalogMetadataAddendum<NIPCI8517_2CatalogItem>
    {
    }
}
