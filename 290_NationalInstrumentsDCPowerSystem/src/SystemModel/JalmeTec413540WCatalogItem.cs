/*
 * Registers the catalog entry for the 40 W variant of a PXIe source measure unit. It gets its own
 * export type, identifier values and local name, but the same node configuration as the 4135 item.
 * Build creates the DAQmx-kind module node and then records reset, self-test, self-calibration and
 * soft front panel capabilities, in that order, on the returned node.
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
    /// <summary>
    /// Both the product name and the numeric identifiers differ from those of the 4135 entry.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec413540WCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4135 (40W)", 1, 4243, 2057618628, new int[] { 31396 })]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec413540WCatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            IProcess node = builder.BuildPxieModule(
                DCPowerPxiModuleDAQmxKind.Name,
                LocalizedStrings.PXI_Source_Measure_Unit,
                LocalName);

            builder.SetValue(
                node,
                DiscoverySymbols.SupportedResetModes,
                (int)(SupportedDeviceResetModes.ReinitializeHardware));

            builder.SetValue(
                node,
                DiscoverySymbols.SupportedSelfTestModes,
                (int)NationalInstruments.SystemApi.SelfTestModes.Basic);

            // Self-calibration is flagged true, matching the other source measure unit items.
            builder.SetValue(
                node,
                DiscoverySymbols.SupportsSelfCalibration,
                true);

            builder.SetValue(
                node,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                CatalogItemConstants.SupportedSoftFrontPanels);
        }

        // Local name must stay unique against "JalmeTec4135".
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

        // The digits and the trailing W are legal in an XML local name because it begins with a
        // letter.
        private const string LocalName = "JalmeTec413540W";
    }
}
