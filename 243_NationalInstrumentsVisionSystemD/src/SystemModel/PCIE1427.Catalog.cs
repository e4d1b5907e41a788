/*
 * Describes the PCIe-1427 frame grabber as a catalog item. Build creates a PCIe frame grabber
 * module root, records its soft front panel and discovery capabilities on it, and attaches one
 * Camera Link connector to it. All state lives in the builder and the helpers it returns, and the
 * class keeps nothing between calls.
 */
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
/// Represents the PCIe-1427 to be exported to the system description.
/// </summary>
[ExportItemToCatalog(typeof(PCIE1427CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
[WithHardwareDetectionMetadata(HardwareDetection.System)]
[WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-1427", 1, 0x1093, 0x71BF)]
public class PCIE1427CatalogItem : ICatalogItemExport<PCIeFrameGrabberModuleKind>
{
    /// <inheritdoc />
    public void Build(ICatalogItemBuilder builder)
    {
        // The module helper creates the root here and also attaches the connector at the end,
        // whereas the Ethernet and USB camera items create their roots through the device helper.
        var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
        // The root is typed by PCIeFrameGrabberModuleKind and named by this item's local name,
        // PCIE1427.
        var root = moduleHelper.CreateRoot(PCIeFrameGrabberModuleKind.Name, LocalizedStrings.PCIE1427, Name.LocalName, null, 1);
        builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Camera" });
        // These are the same capability values that CameraItem.BuildCamera sets: zero reset modes,
        // zero self-test modes and no self-calibration.
        builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 0);
        builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 0);
        builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
        // The connector's kind name is built inline in the plugin namespace instead of coming from
        // a catalog item's Name field.
        var connector = connectorHelper.CreateInstance(XName.Get("CameraLinkConnector", VisionSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName), LocalizedStrings.CameraLinkConnector, "CameraLinkConnector");
        // The direction is None, whereas camera connectors are Upstream and marked required; this
        // connector is never marked required.
        connectorHelper.SetConnectorDirection(connector, ConnectorDirection.None);
        moduleHelper.AddConnector(root, connector);
    }

    /// <summary>
    /// The qualified name of this catalog item.
    /// </summary>
    public static readonly XName Name = XName.Get("PCIE1427", VisionSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
}
}
