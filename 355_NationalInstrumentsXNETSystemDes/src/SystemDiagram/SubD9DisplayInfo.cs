using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Provides display info for SubD9DisplayInfo
    /// </summary>
    [AddMetadataToCatalog(typeof(SubD9DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(SubD9DisplayInfo), "SubD9",
        SmallIconPath = null, PaletteIconPath = null,
        ParentCategory = typeof(NotInPaletteCategory), Weight = 0)]
	[WithDiagramIconsMetadata(
    SearchIconPath = null,
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETConnector_16x16.xml",
    IconViewIconPath = null
    )]
    public class SubD9DisplayInfo : ICatalogMetadataAddendum<SubD9CatalogItem>
    {
    }
}
