/*
 * Describes one PXI multifunction I/O module model to the system catalog, following the same
 * pattern as the PCI board entry: export attributes make the class discoverable, and Build fills a
 * builder. Build gets a module helper, creates a root node of the M Series PXI module kind, and
 * sets analog input, analog output, counter and digital properties on it. It then adds a PXI
 * module connector and an accessory slot. Every SetValue and helper call needs the root from
 * CreateRoot, so that call comes first.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.PlatformFramework;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Besides the export, identifier and detection metadata, the module attribute refers to the
    /// PXI hybrid connector catalog item type with the numbers 1 and 0. The license metadata
    /// carries a single identifier string.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6221_70B5CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x70B5)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIPXI6221_70B5CatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        // Qualified item name. Its local part matches the model string passed to CreateRoot, and
        // it uses the same namespace as the PCI entry.
        public static readonly XName Name = XName.Get("NIPXI6221_70B5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Writes the whole description into the builder in one pass. Nothing is returned, and no
        // state is kept on the instance.
        public void Build(ICatalogItemBuilder builder)
        {
            var high = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Root node for the M Series PXI module kind, labeled with the localized PXI
            // multifunction I/O text.
            var root = high.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6221_70B5");
            // Soft front panel type names. Unlike the PCI entry, this list includes the analog
            // output panel, which matches the AO channels set below.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { 
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // Sixteen analog input channels, ai0 to ai15, in string sort order, so "ai10" comes
            // right after "ai1".
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { 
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
                "ai9"
            });
            // Sixteen internal channels, each naming a source and a reference joined by "_vs_".
            // Compared with the PCI set, it adds a backplane entry and an _ao0 and an _ao1 entry,
            // each against aognd.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[] { 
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
                "_calref_vs_calSrcHi"
            });
            // Two analog output channels; their names match the _ao0 and _ao1 internal channels
            // above.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] { 
                "ao0",
                "ao1"
            });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { 
                "ctr0",
                "ctr1"
            });
            // Counter outputs repeat the two counter input names and add freqout.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { 
                "ctr0",
                "ctr1",
                "freqout"
            });
            // 24 digital input lines, eight per port for port0 to port2, in "portN/lineM" form.
            // The port list that follows names exactly those three ports.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { 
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
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { 
                "port0",
                "port1",
                "port2"
            });
            // Output lines use the same 24 names as the input lines, and DOPorts repeats the same
            // three ports.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { 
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
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { 
                "port0",
                "port1",
                "port2"
            });
            // Lines whose power-up state is set, written in the same order as the state array
            // below. Both lists have 24 entries, so adding or removing a line means editing both.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { 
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
            // All 24 power-up states are tristate; each entry sits at the same position as its
            // line name above.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {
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
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are both given the integer 1, and self-calibration is
            // marked as supported.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Declares a module connector named "PXI" whose type is the PxiHybridConnector name in
            // the PXI extensions namespace. This pairs with the module attribute on the class,
            // which refers to the hybrid connector catalog item.
            high.AddModuleConnector(root, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // Connector0 accessory slot with index argument 0 and six accessory names: the five
            // from the PCI entry plus "TB Requires PXI VHDCI". Like the other helper call, it
            // targets the root created above.
            high.AddAccessorySlot(root, "Connector0", 0, new string[] { 
                "68-Pin TB", 
                "68-Pin SC", 
                "Base 68-Pin BNC", 
                "Extended 68-Pin BNC", 
                "68-Pin MIO16", 
                "TB Requires PXI VHDCI"
            }, LocalizedStrings.Connector0);
        }
    }
}
