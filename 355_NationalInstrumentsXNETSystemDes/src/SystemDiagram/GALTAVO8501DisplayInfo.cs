using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Provides display info for GALTAVO8501DisplayInfo
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO8501DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO8501DisplayInfo), "NI_USB8501", ParentCategory = typeof(XNETXNETDesktopPalettePaletteCategory),
        SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",Weight=0.1)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml"
        )]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class GALTAVO8501DisplayInfo : ICatalogMetadataAddendum<GALTAVO8501CatalogItem>
    {
    }
}
