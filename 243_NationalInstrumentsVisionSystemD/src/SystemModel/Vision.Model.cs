using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel
{
/// <summary>
/// The Camera Link Connector kind.
/// </summary>
[ExportKind(typeof(CameraLinkConnectorKind))]
public class CameraLinkConnectorKind : ConnectorPortKind
{
    /// <summary>
    /// The qualified name of this kind.
    /// </summary>
    public static readonly KindName Name = KindName.Get("Vision.CameraLinkConnector", VisionSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
}

/// <summary>
/// The PCIe frame grabber kind.
/// </summary>
[ExportKind(typeof(PCIeFrameGrabberModuleKind))]
public class PCIeFrameGrabberModuleKind : DesktopModuleKind
{
    /// <summary>
    /// The qualified name of this kind.
    /// </summary>
    public static readonly KindName Name = KindName.Get("Vision.PCIeFrameGrabberModule", VisionSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
}

/// <summary>
/// The PXIe frame grabber kind.
/// </summary>
[ExportKind(typeof(PXIeFrameGrabberModuleKind))]
public class PXIeFrameGrabberModuleKind : PxiModuleKind
{
    /// <summary>
    /// The qualified name of this kind.
    /// </summary>
    public static readonly KindName Name = KindName.Get("Vision.PXIeFrameGrabberModule", VisionSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
}

/// <summary>
/// The IMAQdx Ethernet camera kind.
/// </summary>
[ExportKind(typeof(EthernetCameraKind))]
public class EthernetCameraKind : DeviceKind
{
    /// <summary>
    /// The qualified name of this kind.
    /// </summary>
    public static readonly KindName Name = KindName.Get("Vision.EthernetCamera", VisionSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
}

/// <summary>
/// The IMAQdx USB camera kind.
/// </summary>
[ExportKind(typeof(UsbCameraKind))]
public class UsbCameraKind : DeviceKind
{
    /// <summary>
    /// The qualified name of this kind.
    /// </summary>
    public static readonly KindName Name = KindName.Get("Vision.UsbCamera", VisionSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
}

/// <summary>
/// The IMAQdx built-in camera kind.
/// </summary>
[ExportKind(typeof(BuiltInCameraKind))]
public class BuiltInCameraKind : DesktopModuleKind
{
    /// <summary>
    /// The qualified name of this kind.
    /// </summary>
    public static readonly KindName Name = KindName.Get("Vision.BuiltInCamera", VisionSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
}
}
