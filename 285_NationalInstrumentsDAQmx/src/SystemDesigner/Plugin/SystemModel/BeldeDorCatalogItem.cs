/*
 * Builds the catalog entry for a PCIe multifunction I/O module of XSeriesPCIeModuleKind. Build
 * gets the module helper from the builder, creates the module's root process, then stores on that
 * root the soft front panels it supports, its analog, counter and digital channel names, its
 * digital power-up defaults and its discovery capabilities, and ends by adding one accessory slot.
 * The class attributes carry the hardware identifier, two license identifiers and the
 * hidden-device detection mode that the catalog reads with the export. The local part of Name is
 * the identifier passed to CreateRoot.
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
    /// Represents the BeldeDor item that appears in the System Designer's catalog.
    /// </summary>
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x742BC4C4)]
    [PartMetadata("LicenseIdentifier", 
         new[]
         {
             "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
             "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
         })]
    [ExportItemToCatalog(typeof(BeldeDorCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareDetectionMetadata(HardwareDetection.HiddenDevice)]
    public class BeldeDorCatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
    {
        /// <summary>
        /// Gets the identifier of this item.
        /// </summary>
        public static readonly XName Name = XName.Get("BeldeDor", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {

            // The same helper object is used twice: here as the module helper, and at the end,
            // cast to the accessory connector helper.
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later SetValue and AddAccessorySlot call targets this root, so it has to be
            // created before any of them run.
            IProcess root = helper.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, Name.LocalName, null, 1);

            // Each string names a soft front panel type, and the array holds seven entries.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput",
                                                                                                       "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput",
                                                                                                       "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput",
                                                                                                       "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Use the accessory connector helper to add an accessory connectors slot to the module.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new List<string> { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // These internal channels pair two signals in a "_source_vs_reference" form and are
            // kept in their own list, apart from the 16 user channels set just above. Those 16 are
            // sorted as strings, so ai10 to ai15 come before ai2.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new List<string> { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new List<string> { "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new List<string> { "ctr0", "ctr1", "ctr2", "ctr3" });
            // The counter output list has one more entry than the input list: freqout is listed
            // only here, next to ctr0 to ctr3.
            builder.SetValue(root, DAQmxSymbols.COChannels, new List<string> { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // Three ports of eight lines each give 24 line names; the DO list and the power-up
            // list below repeat the same 24 names in the same order.
            builder.SetValue(root, DAQmxSymbols.DILines, new List<string> { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new List<string> { "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new List<string> { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new List<string> { "port0", "port1", "port2" });            
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new List<string> { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // One Tristate entry is given for each of the 24 lines in the list above, so a line
            // added to or removed from that list needs the same change here.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new List<DigitalPowerUpStatesEnum> { DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported,true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The explicit cast throws InvalidCastException if the helper object does not also
            // implement the accessory connector interface.
            var connector0 = (IAccessoryConnectorHighLevelHelper)helper;
            // Adds a single accessory slot at index 0 and lists the five accessory names it can
            // hold, with a localized display label.
            connector0.AddAccessorySlot(root, "Connector0", 0, new List <string>{"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"}, LocalizedStrings.Connector0);
        }
    }
}
