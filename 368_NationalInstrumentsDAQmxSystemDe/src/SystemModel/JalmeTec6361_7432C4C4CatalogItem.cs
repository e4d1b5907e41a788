/*
 * Registers a catalog entry for a PXIe multifunction I/O module and, when the catalog calls Build,
 * describes that module on a single root node. Build asks the builder for the module high-level
 * helper and creates a root of the XSeriesPXIeModuleKind kind. It then writes the capability lists
 * onto that root through builder.SetValue: soft front panels, analog, counter and digital
 * channels, and digital power-up states. Discovery flags follow. It finishes by adding a PXIe slot
 * connector and one accessory slot. Every call after CreateRoot targets the node it returns, and
 * no state is kept between calls apart from the static Name.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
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
    /// These attributes export the type to the catalog and attach metadata that Build never reads.
    /// The metadata covers a module link to the PXIe peripheral connector catalog item and a
    /// three-part hardware identifier whose last part equals the hex suffix in the class name. It
    /// also sets default hardware detection and puts an array of two GUID strings under the
    /// "LicenseIdentifier" key.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec6361_7432C4C4CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(0x1, 0x1093, 0x7432C4C4)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [PartMetadata("LicenseIdentifier", new object[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", 
                                                      "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class JalmeTec6361_7432C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        // The local part of this qualified name equals the identifier string passed to CreateRoot
        // in Build, and its namespace is the plug-in's system-model XML namespace. Build itself
        // does not read the field.
        public static readonly XName Name = XName.Get("JalmeTec6361_7432C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        // All values land on the one root created at the start, so the required order is
        // CreateRoot first, then the SetValue calls, then the connector calls that close the
        // method.
        public void Build(ICatalogItemBuilder builder)
        {
            // This one helper object both creates the root and adds the slot connector, and the
            // last line of the method casts the same object to the accessory-connector helper.
            ModuleHelper moduleHelper = builder.GetHighLevelHelper<ModuleHelper>();
            // Creates the root with the X Series PXIe module kind, the localized display text for
            // a PXI multifunction I/O module and the item's identifier string. The returned node
            // is the target of every call below.
            IProcess type = moduleHelper.CreateRoot(XSeriesPXIeModuleKind.Name, Resources.PXIMultifunctionIOModule, "JalmeTec6361_7432C4C4", null, 1);

            // The explicit type argument stores the soft front panel names as IEnumerable<string>,
            // while the channel lists below are stored as IReadOnlyList<string>. The same string
            // array satisfies both types, so the type argument alone decides how each symbol is
            // typed.
            builder.SetValue<IEnumerable<string>>(type, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // The sixteen analog input channels ai0 to ai15 are listed in string sort order (ai1,
            // ai10 … ai15, ai2 … ai9), not numeric order. Anything that reads this list by
            // position sees ai10 at index 2.
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // The fourteen internal analog input channels all start with an underscore and join
            // two signal names with "_vs_". They are kept in their own symbol, apart from the user
            // channels in AIChannels.
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1" });
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // Counter outputs reuse the four counter names from CIChannels and add "freqout",
            // which gives five output entries against four input entries.
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // Digital input lines spell out three ports of eight lines each as "portN/lineM",
            // which gives 3 × 8 = 24 entries whose port parts are exactly the three names in
            // DIPorts.
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            // The digital output lines repeat the same 24 names in the same order as the input
            // lines, and DOPorts repeats DIPorts. Change the input and output arrays together to
            // keep them matching.
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<IReadOnlyList<string>>(type, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });

            // The lines whose power-up state is configurable are the same 24 port/line names, in
            // the same order as DILines and DOLines.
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
            // Holds one power-up state per entry of DigitalPowerUpStateLines, all 24 Tristate,
            // paired by position: index 0 is "port0/line0" and index 8 is "port1/line0". Adding or
            // removing a line needs a matching state at the same index, or the two lists stop
            // lining up.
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
            // Marks the power-up lists above as supported. With no type argument, SetValue infers
            // bool from the literal.
            builder.SetValue(type, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // The discovery settings for reset, self-test and self-calibration take their types
            // from the literals: int for the two mode values and bool for the calibration flag.
            builder.SetValue(type, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(type, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(type, DiscoverySymbols.SupportsSelfCalibration, true);
            // Adds a "PXIe" slot connector that names the PXIe peripheral connector item in the
            // PXI framework system-model namespace, the same item given in the WithModuleMetadata
            // attribute. The statement after it casts the helper to
            // IAccessoryConnectorHighLevelHelper, which throws InvalidCastException if the helper
            // object lacks that interface. It then adds "Connector0" with the value 0 and six
            // accepted accessory names.
            moduleHelper.AddModuleConnector(type, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            ((IAccessoryConnectorHighLevelHelper)moduleHelper).AddAccessorySlot(type, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, Resources.Connector0);
        }
    }
}
