/*
 * Exports the catalog entry for another PXIe source measure unit whose Build is identical to the
 * 4135 item's, so only the attributes and local name set it apart. The builder first creates the
 * DAQmx-kind module node, and the capability values are then attached to that node.
 */
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel;
using NationalInstruments.SourceModel;
using NationalInstruments.DCPower.SystemDesign.Resources;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;

namespace NationalInstruments.DCPower.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(JalmeTec4136CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4136", 1, 4243, 2008728772, new int[] { 30650 })]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4136CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            IProcess node = builder.BuildPxieModule(
                DCPowerPxiModuleDAQmxKind.Name,
                LocalizedStrings.PXI_Source_Measure_Unit,
                LocalName);

            // Each capability is written as a symbol and value pair on the node, with enum values
            // cast to int first.
            builder.SetValue(
                node,
                DiscoverySymbols.SupportedResetModes,
                (int)(SupportedDeviceResetModes.ReinitializeHardware));

            builder.SetValue(
                node,
                DiscoverySymbols.SupportedSelfTestModes,
                (int)NationalInstruments.SystemApi.SelfTestModes.Basic);

            builder.SetValue(
                node,
                DiscoverySymbols.SupportsSelfCalibration,
                true);

            builder.SetValue(
                node,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                CatalogItemConstants.SupportedSoftFrontPanels);
        }

        // LocalName is a compile-time const, so its value is in place when this static field is
        // initialized.
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

        private const string LocalName = "JalmeTec4136";
    }
}
