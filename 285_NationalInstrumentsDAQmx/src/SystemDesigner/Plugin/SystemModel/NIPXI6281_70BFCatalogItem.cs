/*
 * Builds the catalog entry for a PXI multifunction module of the MSeriesPXIModuleKind kind. Build
 * creates the module root through the high-level module helper, then attaches fixed lists with
 * builder.SetValue. These cover analog input (including internal channels), analog output,
 * counters, and 24 digital lines on three ports for both input and output. Per-line power-up
 * states come with their own flag. Build ends by adding a PXI module connector and an accessory
 * slot through the same helper. The WithModuleMetadata attribute and the connector name in Build
 * both refer to PxiHybridConnector.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Only one license identifier is attached here, where the two PCI entries each carry two.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]
    {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [ExportItemToCatalog(typeof(NIPXI6281_70BFCatalogItem))]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x70BF)]
    [WithHardwareDetectionMetadata(HardwareDetection.Planned)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6281_70BFCatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        // The local part of this name is the same text passed as the third CreateRoot argument in
        // Build.
        public static readonly XName Name = XName.Get("NIPXI6281_70BF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept in a local because Build uses it three times: for CreateRoot,
            // AddModuleConnector and AddAccessorySlot.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // All later SetValue calls and both helper calls target this root, so it must be
            // created before them.
            var moduleProcess = helper.CreateRoot(
                                                 MSeriesPXIModuleKind.Name,
                                                 LocalizedStrings.PXIMultifunctionIOModule,
                                                 "NIPXI6281_70BF");

            // AnalogOutput appears in this list because this module also sets AOChannels.
            builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // The 16 channels ai0 through ai15 are in string sort order, not numeric order: ai1 is
            // followed by ai10 through ai15, and only then by ai2. Keeping that ordering when
            // adding names keeps the list consistent.
            builder.SetValue(moduleProcess, DAQmxSymbols.AIChannels, new string[]
            {
                "ai0",
                "ai1",
                "ai10",
                "ai11",
                "ai12",
                "ai13",
                "ai14",
                "ai15",
                "ai2",
                "ai3",
                "ai4",
                "ai5",
                "ai6",
                "ai7",
                "ai8",
                "ai9",
            });
            // Internal analog input channels are stored as a separate list from AIChannels. Each
            // name begins with an underscore and joins two terminals with _vs_, and the entries
            // are sorted as strings.
            builder.SetValue(moduleProcess, DAQmxSymbols.AIInternalChannels, new string[]
                            {
"_PXI_SCXIbackplane_vs_aignd",
"_ai0_vs_calSrcHi",
"_ai8_vs_calSrcHi",
"_aignd_vs_aignd",
"_aignd_vs_aisense",
"_aignd_vs_aisense2",
"_aignd_vs_calSrcHi",
"_ao0_vs_aognd",
"_ao1_vs_aognd",
"_boardTempSensor_vs_aignd",
"_calSrcHi_vs_aignd",
"_calSrcHi_vs_calSrcHi",
"_calSrcLo_vs_aignd",
"_calSrcMid_vs_aignd",
"_calref_vs_aignd",
"_calref_vs_calSrcHi",
                             });
            // The module has two analog output channels.
            builder.SetValue(moduleProcess, DAQmxSymbols.AOChannels, new string[]
            {
                "ao0",
                "ao1"
            });

            builder.SetValue(moduleProcess, DAQmxSymbols.CIChannels, new string[]
            {
                "ctr0",
                "ctr1",
            });

            // Counter output offers both counters used for counter input, plus freqout.
            builder.SetValue(moduleProcess, DAQmxSymbols.COChannels, new string[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            });
            // The input list has eight lines on each of port0, port1 and port2, 24 in all; the
            // port names match the three entries in DIPorts.
            builder.SetValue(moduleProcess, DAQmxSymbols.DILines, new string[]
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3",
                "port1/line4",
                "port1/line5",
                "port1/line6",
                "port1/line7",
                "port2/line0",
                "port2/line1",
                "port2/line2",
                "port2/line3",
                "port2/line4",
                "port2/line5",
                "port2/line6",
                "port2/line7"
            });
            builder.SetValue(moduleProcess, DAQmxSymbols.DIPorts, new string[]
            {
                "port0",
                "port1",
                "port2",
            });
            // Digital output uses exactly the same 24 line names as digital input.
            builder.SetValue(moduleProcess, DAQmxSymbols.DOLines, new string[]
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3",
                "port1/line4",
                "port1/line5",
                "port1/line6",
                "port1/line7",
                "port2/line0",
                "port2/line1",
                "port2/line2",
                "port2/line3",
                "port2/line4",
                "port2/line5",
                "port2/line6",
                "port2/line7"
            });
            builder.SetValue(moduleProcess, DAQmxSymbols.DOPorts, new string[]
            {
                "port0",
                "port1",
                "port2",
            });
            // The power-up state lines repeat the same 24 names a third time, so all three line
            // lists have to be changed together if a line is added or removed.
            builder.SetValue(moduleProcess, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3",
                "port1/line4",
                "port1/line5",
                "port1/line6",
                "port1/line7",
                "port2/line0",
                "port2/line1",
                "port2/line2",
                "port2/line3",
                "port2/line4",
                "port2/line5",
                "port2/line6",
                "port2/line7"
            });
            // This holds 24 Tristate values, the same count as the power-up line list set just
            // before it. Changing the length of one list without the other would leave them
            // unequal.
            builder.SetValue(moduleProcess, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
            {
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate
            });
            // This flag turns on power-up state support and is set alongside the two power-up
            // lists above.
            builder.SetValue(moduleProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(moduleProcess, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ClearSoftwareSettings);
            builder.SetValue(moduleProcess, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(moduleProcess, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector name is cast from a string in the {namespace}localname form, which
            // XName parses into a namespace and a local name. That makes the braces part of the
            // required syntax.
            helper.AddModuleConnector(moduleProcess, new SlotConnectorInfo("PXI", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));

            // The accessory slot accepts the same five accessory names as the PCI multifunction
            // entry, plus a sixth for the PXI VHDCI terminal block.
            helper.AddAccessorySlot(moduleProcess, "Connector0", 0, new[]
            {
                "68-Pin TB",
                "68-Pin SC",
                "Base 68-Pin BNC",
                "Extended 68-Pin BNC",
                "68-Pin MIO16",
                "TB Requires PXI VHDCI",
            }, LocalizedStrings.Connector0);
        }
    }
}
