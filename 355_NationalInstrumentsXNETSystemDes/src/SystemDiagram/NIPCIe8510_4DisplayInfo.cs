using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Provides display info for NIPCIe8510_4DisplayInfo
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCIe8510_4DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPCIe8510_4DisplayInfo), "NI_PCIe8510_4", ParentCategory = typeof(XNETXNETDesktopPalettePaletteCategory),
        SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",Weight=0.09)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml"
        )]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class NIPCIe8510_4DisplayInfo : ICatalogMetadataAddendum<NIPCIe8510_4CatalogItem>
    {
    }
}
