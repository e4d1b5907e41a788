/*
 * Registers a catalog entry for a PCIe multifunction I/O device and, when the catalog calls Build,
 * fills in its definition on one root node. Build gets the module high-level helper, creates a
 * root of the XSeriesPCIeModuleKind kind, and stores the device's capabilities on that root
 * through builder.SetValue. These cover front panel names, channel and digital line lists, 24
 * paired power-up states and the discovery settings. The last step casts the helper to add one
 * accessory slot. Unlike a PXIe module, this device gets no module slot connector and carries no
 * module metadata attribute.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.SystemTraits;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using ModuleHelper = NationalInstruments.SystemModel.IModuleHighLevelHelper;
using Resources = NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// These attributes export the type to the catalog with default hardware detection and a
    /// three-part hardware identifier whose last part equals the hex suffix of the class name. Here
    /// "LicenseIdentifier" holds a single GUID string rather than an array.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe6361_7433C4C4CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(0x01, 0x1093, 0x7433C4C4)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class NIPCIe6361_7433C4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
    {
        /// <summary>
        /// The local part of the qualified name equals the identifier passed to CreateRoot below,
        /// inside the plug-in's system-model XML namespace. Build does not read the field.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6361_7433C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        /// <summary>
        /// Every value is written to the root made by the first helper call, so CreateRoot must
        /// come before the SetValue calls and the accessory slot call that end the method.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper instance creates the root here and is cast to the
            // accessory-connector helper at the end of the method.
            ModuleHelper moduleHelper = builder.GetHighLevelHelper<ModuleHelper>();
            // The root uses the X Series PCIe module kind and the localized text for a
            // multifunction I/O device. This display string differs from the PXI module's.
            IProcess type = moduleHelper.CreateRoot(XSeriesPCIeModuleKind.Name, Resources.MultifunctionIODevice, "NIPCIe6361_7433C4C4", null, 1);

            // Passing IEnumerable<string> as the type argument fixes how this symbol's value is
            // typed. The channel symbols below use IReadOnlyList<string> for arrays of the same
            // shape.
            builder.SetValue<IEnumerable<string>>(type, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // The sixteen analog inputs appear in string sort order, so index 2 holds "ai10" and
            // "ai9" comes last.
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Fourteen internal analog input channels, each an underscore-prefixed pair of signal
            // names joined by "_vs_", are stored apart from the user-facing list.
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1" });
            // The four counters ctr0 to ctr3 serve as inputs. The output list on the next line
            // adds "freqout" for five entries.
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            // The output line and port lists copy the input ones name for name and in the same
            // order, so the two pairs should be edited together.
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });

            // These are the 24 lines that accept a power-up state, in the same order as the
            // digital line lists above.
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", 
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
                                                                                  "port2/line7" });
            // States pair with DigitalPowerUpStateLines by index: there are 24 entries, all
            // Tristate, so entry 16 is the state of "port2/line0". Keep both arrays the same
            // length when lines change.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(type, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, 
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
                                                                              DigitalPowerUpStatesEnum.Tristate });
            // The type of this flag, which enables the power-up lists above, is inferred as bool
            // from the literal.
            builder.SetValue(type, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            builder.SetValue(type, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(type, DiscoverySymbols.SupportedSelfTestModes, 1);
            // The statement after this one casts the helper to IAccessoryConnectorHighLevelHelper,
            // which throws InvalidCastException if that interface is absent. It adds "Connector0"
            // with the value 0 and five accessory names, which is the PXIe module's list minus its
            // PXI-specific terminal block entry.
            builder.SetValue(type, DiscoverySymbols.SupportsSelfCalibration, true);
            ((IAccessoryConnectorHighLevelHelper)moduleHelper).AddAccessorySlot(type, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, Resources.Connector0);
        }
    }
}
