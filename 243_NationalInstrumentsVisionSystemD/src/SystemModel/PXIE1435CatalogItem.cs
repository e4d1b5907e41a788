/*
 * Describes the NI PXIe-1435 frame grabber as a public catalog item that occupies one PXIe
 * peripheral slot. Build creates the module root and marks it as having no reset, self-test or
 * self-calibration support. It then attaches one downstream CameraLink connector, which ties the
 * module to the connector catalog item and to the port service registered for that connector kind.
 */
using System;
using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(PXIE1435CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-1435", 1, 4243, 30012)]
    [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class PXIE1435CatalogItem : ICatalogItemExport<PXIeFrameGrabberModuleKind>
    {
        /// <summary>
        /// The base name for this frame grabber.
        /// </summary>
        public static readonly XName Name = XName.Get("PXIE1435", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Constructs the contents of this catalog item;
        /// uses the <see cref="ICatalogItemBuilder"/> and its helper interfaces
        /// to construct a process with all of the properties of the target instrument.
        /// </summary>
        /// <param name="builder">Object used to construct catalog items.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var process = moduleHelper.CreateRoot(PXIeFrameGrabberModuleKind.Name, LocalizedStrings.PXIE1435, "PXIE1435", null, 1);

            // The soft front panel list names the camera panel. The reset modes value is the None
            // enum cast to int, matching the self-test value of 0 and the false self-calibration
            // flag.
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Camera" });
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, false);

            // The slot type string uses the {namespace}LocalName form and names the same PXIe
            // peripheral connector that the module metadata on the class refers to.
            moduleHelper.AddModuleConnector(process, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // The type string is CameraLinkConnectorCatalogItem.Name written as
            // {namespace}LocalName, so the instance is of the connector that catalog item exports.
            var roiConnector = connectorHelper.CreateInstance("{http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel}CameraLinkConnector", LocalizedStrings.CameraLinkConnector, "CameraLinkConnector");
            connectorHelper.SetConnectorDirection(roiConnector, ConnectorDirection.Downstream);

            // The cast assumes the module helper also implements IHardwareHighLevelHelper;
            // otherwise it throws InvalidCastException before the connector is attached.
            var hardwareHelper = (IHardwareHighLevelHelper)moduleHelper;
            hardwareHelper.AddConnector(process, roiConnector);
        }
    }
}
