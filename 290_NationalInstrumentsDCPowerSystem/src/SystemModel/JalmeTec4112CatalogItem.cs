/*
 * Registers a catalog entry for a PXIe programmable power supply built on the DAQmx module kind.
 * The attributes export the item, give its hardware identity including an extra integer array, and
 * place it on the PXIe peripheral connector. Build then creates the node and records its reset,
 * self-test and soft front panel capabilities.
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
    [ExportItemToCatalog(typeof(JalmeTec4112CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata(
        "National Instruments", 
        "NI PXIe-4112", 
        1, 
        4243, 
        1991099588,
        new int[] { 30381 })]            
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]     
    public class JalmeTec4112CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            IProcess node = builder.BuildPxieModule(
                DCPowerPxiModuleDAQmxKind.Name,
                LocalizedStrings.PXI_Programmable_Power_Supply, 
                LocalName);

            // Reset is limited to reinitializing hardware, stored as the enum's integer value.
            builder.SetValue(
                node,
                DiscoverySymbols.SupportedResetModes,
                (int)(SupportedDeviceResetModes.ReinitializeHardware));

            builder.SetValue(
                node,
                DiscoverySymbols.SupportedSelfTestModes,
                (int)NationalInstruments.SystemApi.SelfTestModes.Basic);

            // No self-calibration flag is written before this, unlike on the source measure unit
            // items.
            builder.SetValue(
                node,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                CatalogItemConstants.SupportedSoftFrontPanels);
        }

        // XName.Get pairs LocalName with the plugin namespace. Since LocalName is a const,
        // declaring it below Name does not leave Name with a null local name.
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

        private const string LocalName = "JalmeTec4112";
    }
}
