using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Provides display info for NIPCI8513_2DisplayInfo
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI8513_2DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPCI8513_2DisplayInfo), "NI_PCI8513_2", ParentCategory = typeof(XNETXNETDesktopPalettePaletteCategory),
        SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",Weight=0.05)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml"
        )]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class NIPCI8513_2DisplayInfo : ICatalogMetadataAddendum<NIPCI8513_2CatalogItem>
    {
    }
}
