/*
 * Registers the catalog entry for a PXI programmable power supply that, unlike the PXIe items, is
 * built with BuildPxi1Module and attached to the PXI hybrid connector type. Build creates the
 * DAQmx-kind node first and then writes reset mode, self-test mode and soft front panel
 * capabilities to it, without a self-calibration flag.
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
    [ExportItemToCatalog(typeof(NIPXI4110CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-4110", 1, 4243, 6816)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)] 
    public class NIPXI4110CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // BuildPxi1Module takes the place of BuildPxieModule with the same three arguments:
            // kind name, display string and local name.
            IProcess node = builder.BuildPxi1Module(
                DCPowerPxiModuleDAQmxKind.Name,
                LocalizedStrings.PXI_Programmable_Power_Supply, 
                LocalName);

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
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                CatalogItemConstants.SupportedSoftFrontPanels);
        }

        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Forms the XName together with the shared plugin namespace.
        /// </summary>
        private const string LocalName = "NIPXI4110";
    }
}
