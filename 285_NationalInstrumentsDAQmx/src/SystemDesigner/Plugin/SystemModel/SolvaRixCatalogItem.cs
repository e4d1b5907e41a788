/*
 * Builds the catalog entry for a PXIe multifunction I/O module of XSeriesPXIeModuleKind. Its
 * channel, soft front panel, power-up and discovery values match the PCIe item above, but it has
 * its own hardware identifier and a single license identifier. WithModuleMetadata ties it to the
 * PXIe peripheral connector catalog item. Build creates the root through the module helper and
 * sets the values on it. It then adds a PXIe module connector before the accessory slot, and the
 * slot accepts one more accessory name.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents the SolvaRix item that appears in the System Designer's catalog.
    /// </summary>
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x742AC4C4)]
    [PartMetadata("LicenseIdentifier", 
         new[]
         {
             "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
         })]
    [ExportItemToCatalog(typeof(SolvaRixCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareDetectionMetadata(HardwareDetection.HiddenDevice)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class SolvaRixCatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        /// <summary>
        /// Gets the identifier of this item.
        /// </summary>
        public static readonly XName Name = XName.Get("SolvaRix", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {

            // The helper is used as the module helper for the root and for the PXIe connector, and
            // then cast for the accessory slot.
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // All later calls in Build target this root, so it has to be created first.
            IProcess root = helper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, Name.LocalName, null, 1);

            // Lists seven soft front panel type names that the module supports.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput",
                                                                                                       "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput",
                                                                                                       "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput",
                                                                                                       "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Use the accessory connector helper to add an accessory connectors slot to the module.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new List<string> { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // These internal channels pair two signals in a "_source_vs_reference" form and are
            // kept in their own list, apart from the 16 user channels set just above. Those 16 are
            // in string order, so ai10 to ai15 come before ai2.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new List<string> { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new List<string> { "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new List<string> { "ctr0", "ctr1", "ctr2", "ctr3" });
            // Besides ctr0 to ctr3, counter output also lists freqout, which the input list does
            // not.
            builder.SetValue(root, DAQmxSymbols.COChannels, new List<string> { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // Three ports of eight lines each give 24 names, and the DO list and the power-up list
            // repeat them in the same order.
            builder.SetValue(root, DAQmxSymbols.DILines, new List<string> { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new List<string> { "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new List<string> { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new List<string> { "port0", "port1", "port2" });            
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new List<string> { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Holds one Tristate default for each of the 24 lines in the list above, so the two
            // lists have to change together.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new List<DigitalPowerUpStatesEnum> { DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported,true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // This PXIe connector is identified by a fully qualified XName in the Pxi framework
            // namespace, and the PCIe item adds no such connector.
            helper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", XName.Get("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector")));
            // The explicit cast throws InvalidCastException if the helper object does not
            // implement the accessory connector interface.
            var connector0 = (IAccessoryConnectorHighLevelHelper)helper;
            // Adds one accessory slot at index 0. Its list has six accessory names, the five
            // accepted by the PCIe item plus one that names a PXI VHDCI requirement.
            connector0.AddAccessorySlot(root, "Connector0", 0, new List <string>{"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI"}, LocalizedStrings.Connector0);
        }
    }
}
