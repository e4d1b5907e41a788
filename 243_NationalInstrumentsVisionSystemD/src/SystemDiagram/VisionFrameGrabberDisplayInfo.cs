using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Represents the <see cref="DisplayInfoExport{TCategoryExport}"/> instance that describes how <see cref="BuiltInCameraCatalogItem"/>
    /// instances are displayed in user-interface elements.
    /// </summary>
    [WithExampleIdentifierMetadata("{2221B481-9781-4AE8-9E69-99990CF9C4B8}")]
    [ExportDisplayInfo(
        typeof(BuiltInCameraDisplayInfo),
        typeof(BuiltInCameraCatalogItem),
        DisplayNameResourceKey = @"BuiltInCameraDisplayName",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/simulatedcamera_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/simulatedcamera40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/simulatedcamera24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/simulatedcamera40x40.xml",
        Weight = 0.2
    )]
    public class BuiltInCameraDisplayInfo : DisplayInfoExport<DesktopMachineVisionPaletteCategory>
    {
    }

    /// <summary>
    /// Represents the <see cref="DisplayInfoExport{TCategoryExport}"/> instance that describes how <see cref="EthernetCameraCatalogItem"/>
    /// instances are displayed in user-interface elements.
    /// </summary>
    [WithExampleIdentifierMetadata("{2221B481-9781-4AE8-9E69-99990CF9C4B8}")]
    [ExportDisplayInfo(
        typeof(EthernetCameraDisplayInfo),
        typeof(EthernetCameraCatalogItem),
        DisplayNameResourceKey = @"EthernetCameraDisplayName",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/smartcameragige_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/smartcameragige40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/smartcameragige40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/iconview_machinevisionethernet160x160.xml",
        Weight = 0.0
    )]
    public class EthernetCameraDisplayInfo : DisplayInfoExport<DesktopMachineVisionPaletteCategory>
    {
    }

    /// <summary>
    /// Represents the <see cref="DisplayInfoExport{TCategoryExport}"/> instance that describes how <see cref="UsbCameraCatalogItem"/>
    /// instances are displayed in user-interface elements.
    /// </summary>
    [WithExampleIdentifierMetadata("{2221B481-9781-4AE8-9E69-99990CF9C4B8}")]
    [ExportDisplayInfo(
        typeof(UsbCameraDisplayInfo),
        typeof(UsbCameraCatalogItem),
        DisplayNameResourceKey = @"UsbCameraDisplayName",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/machinevisionusb_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/machinevisionusb40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/machinevisionusb40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Vision.SystemDesigner.Plugin;component/resources/iconview_machinevisionusb160x160.xml",
        Weight = 0.1
    )]
    public class UsbCameraDisplayInfo : DisplayInfoExport<DesktopMachineVisionPaletteCategory>
    {
    }
}
