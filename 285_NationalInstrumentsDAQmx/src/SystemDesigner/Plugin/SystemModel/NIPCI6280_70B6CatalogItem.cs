/*
 * Describes one multifunction I/O PCI board model to the system catalog: which analog, counter and
 * digital resources it exposes, what power-up state its digital lines start in, and which
 * accessories its connector takes. The catalog finds the class through its export attributes and
 * then calls Build with a builder. Build first asks the builder for a module helper and creates a
 * root node. It then attaches each property to that root with SetValue and finishes by adding the
 * connector slot. Every step after CreateRoot needs the root that call returns, so the root must
 * exist before any value is set.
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
    /// The export attribute places this type in the catalog. The identifier and detection
    /// attributes attach three hardware numbers and automatic detection to it. The part metadata
    /// stores two identifier strings under the key "LicenseIdentifier".
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6280_70B6CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x70B6)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIPCI6280_70B6CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        // Qualified name for this item, built from the same local name that Build passes to
        // CreateRoot. It is static readonly, so every caller shares one instance.
        public static readonly XName Name = XName.Get("NIPCI6280_70B6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // The catalog calls this with a builder. It writes the item's description into that
        // builder and returns nothing, so the whole result lives in the builder's state.
        public void Build(ICatalogItemBuilder builder)
        {
            // This helper supplies both CreateRoot and AddAccessorySlot below. It is held in a
            // local so that both calls go to the same helper.
            var high = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Root node of the M Series PCI module kind, shown with the localized multifunction
            // I/O label and keyed by the model string. Every SetValue and helper call below
            // targets this node.
            var root = high.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6280_70B6");
            // Soft front panels offered for this item, given as full type names.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { 
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // Sixteen analog input channels, ai0 through ai15, listed in string order rather than
            // numeric order. That is why ai10 to ai15 sit between ai1 and ai2.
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
            // Internal analog input channels. Each name starts with an underscore and joins a
            // source and a reference with "_vs_".
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[] { 
                "_ai0_vs_calSrcHi",
                "_ai8_vs_calSrcHi",
                "_aignd_vs_aignd",
                "_aignd_vs_aisense",
                "_aignd_vs_aisense2",
                "_aignd_vs_calSrcHi",
                "_boardTempSensor_vs_aignd",
                "_calSrcHi_vs_aignd",
                "_calSrcHi_vs_calSrcHi",
                "_calSrcLo_vs_aignd",
                "_calSrcMid_vs_aignd",
                "_calref_vs_aignd",
                "_calref_vs_calSrcHi"
            });
            // Two counter input channels. The counter output list below reuses ctr0 and ctr1 and
            // adds freqout.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { 
                "ctr0",
                "ctr1"
            });
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { 
                "ctr0",
                "ctr1",
                "freqout"
            });
            // Digital input lines in "portN/lineM" form: three ports with eight lines each gives 3
            // × 8 = 24 entries. The DIPorts list that follows names the same three ports.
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
            // Digital output lines use the same 24 names as the input lines, and DOPorts again
            // lists port0 to port2.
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
            // Lines whose power-up state is described. The state array below is written in the
            // same order and holds the same 24 entries, so adding or removing a line means editing
            // both lists.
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
            // All 24 entries are tristate. To change one line's state, edit the entry at the same
            // position as that line's name above.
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
            // Marks power-up state as supported, matching the two arrays just set.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are each set to the integer 1, and self-calibration is
            // marked as supported.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Adds one accessory slot named "Connector0" with index argument 0, five accessory
            // names and a localized label. It uses the same helper and root as CreateRoot.
            high.AddAccessorySlot(root, "Connector0", 0, new string[] { 
                "68-Pin TB", 
                "68-Pin SC", 
                "Base 68-Pin BNC", 
                "Extended 68-Pin BNC", 
                "68-Pin MIO16"
            }, LocalizedStrings.Connector0);
        }
    }
}
