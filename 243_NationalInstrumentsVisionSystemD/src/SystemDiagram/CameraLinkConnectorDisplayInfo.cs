using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Metadata for the CameraLink Connector
    /// </summary>
    [AddMetadataToCatalog(typeof(CameraLinkConnectorDisplayInfo))]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/cameralink40x40.xml",
                      PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/cameralink_16x16.xml",
                      IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/cameralink_16x16.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(CameraLinkConnectorDisplayInfo), "CameraLinkConnector",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/cameralink40x40.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/cameralink40x40.xml",
                                    ParentCategory = typeof(NotInPaletteCategory),
                                     Weight = 0)]
    [WithExampleIdentifierMetadata("{2221B481-9781-4AE8-9E69-99990CF9C4B8}")] 
    public class CameraLinkConnectorDisplayInfo : ICatalogMetadataAddendum<CameraLinkConnectorCatalogItem>
    {
    }
}
