using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Display info for PCIe-1427 frame grabber
    /// </summary>
    [AddMetadataToCatalog(typeof(PCIE1427DisplayInfo))]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink40x40.xml",
                  PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink24x24.xml",
                  IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(PCIE1427DisplayInfo), "PCIE1427",
                                     SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink_16x16.xml",
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink40x40.xml",
                                     ParentCategory = typeof(DesktopMachineVisionPaletteCategory),
                                     Weight = .2)]
    [WithExampleIdentifierMetadata("{2221B481-9781-4AE8-9E69-99990CF9C4B8}")]
    public class PCIE1427DisplayInfo : ICatalogMetadataAddendum<PCIE1427CatalogItem>
    {
    }

    /// <summary>
    /// Display info for PCIe-1433 frame grabber
    /// </summary>
    [AddMetadataToCatalog(typeof(PCIE1433DisplayInfo))]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink40x40.xml",
                  PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink24x24.xml",
                  IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(PCIE1433DisplayInfo), "PCIE1433",
                                     SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink_16x16.xml",
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink40x40.xml",
                                     ParentCategory = typeof(DesktopMachineVisionPaletteCategory),
                                     Weight =.4)]
    [WithExampleIdentifierMetadata("{2221B481-9781-4AE8-9E69-99990CF9C4B8}")]
    public class PCIE1433DisplayInfo : ICatalogMetadataAddendum<PCIE1433CatalogItem>
    {
    }

    /// <summary>
    /// Display info for PCIe-1437 frame grabber
    /// </summary>
    [AddMetadataToCatalog(typeof(PCIE1437DisplayInfo))]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink40x40.xml",
                  PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink24x24.xml",
                  IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(PCIE1437DisplayInfo), "PCIE1437",
                                     SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink_16x16.xml",
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink40x40.xml",
                                     ParentCategory = typeof(DesktopMachineVisionPaletteCategory),
                                     Weight =.5)]
    [WithExampleIdentifierMetadata("{2221B481-9781-4AE8-9E69-99990CF9C4B8}")]
    public class PCIE1437DisplayInfo : ICatalogMetadataAddendum<PCIE1437CatalogItem>
    {
    }

    /// <summary>
    /// Display info for PXIe-1435 frame grabber
    /// </summary>
    [AddMetadataToCatalog(typeof(PXIE1435DisplayInfo))]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink40x40.xml",
                  PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink24x24.xml",
                  IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(PXIE1435DisplayInfo), "PXIE1435",
                                     SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink_16x16.xml",
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/framegrabbercameralink40x40.xml",
                                     ParentCategory = typeof(PxiMachineVisionPaletteCategory),
                                    Weight = 0d)]
    [WithExampleIdentifierMetadata("{2221B481-9781-4AE8-9E69-99990CF9C4B8}")]
    public class PXIE1435DisplayInfo : ICatalogMetadataAddendum<PXIE1435CatalogItem>
    {
    }
}
