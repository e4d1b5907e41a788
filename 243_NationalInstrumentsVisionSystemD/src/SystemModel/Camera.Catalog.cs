using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;

// 
// NOTE: The following attribute needs to be applied to all components in the catalog:
//
//      [WithHardwareDetectionMetadata(HardwareDetection.System)]      
//

namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel
{
/// <summary>
/// Base class for Camera element.
/// </summary>
public abstract class CameraItem<T> : ICatalogItemExport<T>
    where T : HardwareKind
{
    /// <inheritdoc />
    public abstract void Build(ICatalogItemBuilder builder);

    /// <summary>
    /// Called to build a camera.
    /// </summary>
    protected void BuildCamera(ICatalogItemBuilder builder, IProcess camera)
    {
        // Initialize knowledge of reset support.
        builder.SetValue(camera, DiscoverySymbols.SupportedResetModes, 0);
        // Zero modes and no self-calibration mark these capabilities as unsupported for every
        // camera built here.
        builder.SetValue(camera, DiscoverySymbols.SupportedSelfTestModes, 0);
        builder.SetValue(camera, DiscoverySymbols.SupportsSelfCalibration, false);

        // Links the camera to the camera soft front panel by its identifier string; that string
        // must match the panel's registered name.
        builder.SetValue(camera, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string> { "NationalInstruments.InstrumentFramework.Camera" });
    }

    /// <summary>
    /// Called to build an external camera.
    /// </summary>
    protected void BuildCamera(ICatalogItemBuilder builder, IHardwareHighLevelHelper highLevelHelper, IConnectorHighLevelHelper connectorHelper, IProcess camera, IProcess connector)
    {
        // The connector is marked required and a source, so the camera is expected to be wired to
        // something that accepts it.
        connectorHelper.SetRequired(connector, true);
        connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
        // The connector is attached before the shared settings are applied; the overload below
        // sets only values on the root, so the order of these two steps is not significant.
        highLevelHelper.AddConnector(camera, connector);
        // Reuses the connector-free overload so external and built-in cameras get identical
        // capability values.
        BuildCamera(builder, camera);
    }
}

/// <summary>
/// Represents the IMAQdx Ethernet camera to be exported to the system description.
/// </summary>
[ExportItemToCatalog(typeof(EthernetCameraCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
[WithHardwareDetectionMetadata(HardwareDetection.System)]
public class EthernetCameraCatalogItem : CameraItem<EthernetCameraKind>
{
    /// <inheritdoc />
    public override void Build(ICatalogItemBuilder builder)
    {
        var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
        // The catalog name's local part doubles as the item identifier, so renaming Name changes
        // what saved systems refer to.
        var root = deviceHelper.CreateRoot(EthernetCameraKind.Name, LocalizedStrings.EthernetCameraDisplayName, Name.LocalName);
        var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
        // The last argument is the connector instance name on this camera.
        var connector = connectorHelper.CreateInstance(EthernetConnectorCatalogItem.Name, EthernetConnectorCatalogItem.DisplayName, "Ethernet");
        // deviceHelper is passed as the high-level helper, which is how the connector is attached
        // to a device root.
        BuildCamera(builder, deviceHelper, connectorHelper, root, connector);
    }

    /// <summary>
    /// The qualified name of this catalog item.
    /// </summary>
    public static readonly XName Name = XName.Get("EthernetCamera", VisionSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
}

/// <summary>
/// Represents the IMAQdx USB camera to be exported to the system description.
/// </summary>
[ExportItemToCatalog(typeof(UsbCameraCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
[WithHardwareDetectionMetadata(HardwareDetection.System)]
public class UsbCameraCatalogItem : CameraItem<UsbCameraKind>
{
    /// <inheritdoc />
    public override void Build(ICatalogItemBuilder builder)
    {
        var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
        var root = deviceHelper.CreateRoot(UsbCameraKind.Name, LocalizedStrings.UsbCameraDisplayName, Name.LocalName);
        var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
        // Same build as the Ethernet camera, differing only in kind, display name and connector
        // catalog item.
        var connector = connectorHelper.CreateInstance(UsbConnectorCatalogItem.Name, UsbConnectorCatalogItem.DisplayName, "USB");
        BuildCamera(builder, deviceHelper, connectorHelper, root, connector);
    }

    /// <summary>
    /// The qualified name of this catalog item.
    /// </summary>
    public static readonly XName Name = XName.Get("UsbCamera", VisionSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
}

/// <summary>
/// Represent the built-in PC camera to be exported to the system description.
/// </summary>
[ExportItemToCatalog(typeof(BuiltInCameraCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
[WithHardwareDetectionMetadata(HardwareDetection.System)]
public class BuiltInCameraCatalogItem : CameraItem<BuiltInCameraKind>
{
    /// <inheritdoc />
    public override void Build(ICatalogItemBuilder builder)
    {
        var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
        // Built as a module rather than a device, matching BuiltInCameraKind deriving from
        // DesktopModuleKind.
        var root = moduleHelper.CreateRoot(BuiltInCameraKind.Name, LocalizedStrings.BuiltInCameraDisplayName, Name.LocalName);
        // Uses the overload without a connector, so a built-in camera has no connector to wire.
        BuildCamera(builder, root);
    }

    /// <summary>
    /// The qualified name of this catalog item.
    /// </summary>
    public static readonly XName Name = XName.Get("BuiltIn", VisionSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
}
}
