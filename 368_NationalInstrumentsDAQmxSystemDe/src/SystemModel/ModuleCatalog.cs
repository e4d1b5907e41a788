/*
 * Describes three data-acquisition modules to the system model catalog by filling in a model root
 * for each with fixed channel, line, port and capability values. Each class is exported by the
 * attributes above it. Its Build method gets an IModuleHighLevelHelper from the builder, creates
 * the module root with it, and then writes literal values onto that root through builder.SetValue
 * and the helper's connector and slot calls. The classes share no state, and every value comes
 * from literals inside Build. CreateRoot must run first, because every later call in Build targets
 * the root it returns. The two PXIe items differ only in names and identifiers; the PCIe item
 * differs in module kind, display label, connector and accessory list.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Discovery;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SystemManagement.Mdns;
using NationalInstruments.SystemModel.Common;
using DAQmxSymbols = NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols;
using DAQmxResources = NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog entry for a PXIe multifunction module. The attributes carry two license identifiers,
    /// a hardware identifier triple, disabled hardware detection, and module metadata that ties the
    /// item to PxiePeripheralConnectorCatalogItem. Export is marked internal to the catalog. The
    /// hex and GUID values are opaque identifiers; changing them alters which entry the catalog and
    /// licensing match, not how Build behaves.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",
                                                "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
    [ExportItemToCatalog(typeof(JalmeTec6386_799EC4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x799EC4C4)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec6386_799EC4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        // Qualified XML name for this item. Its local part is the same text passed as the third
        // argument to CreateRoot in Build, so a rename has to touch both places.
        public static readonly XName Name = XName.Get("JalmeTec6386_799EC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Builds the whole model for this module in one pass. No input is read besides the
        // builder, so every call produces the same root with the same values.
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper provides module-specific operations (root creation, connectors, accessory
            // slots), while builder.SetValue handles plain property assignment on the nodes the
            // helper returns.
            var specializedHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Creates the root under the XSeriesPXIeModuleKind name with a localized display label
            // and module index 1. Every following call uses productRoot, so this line must stay
            // first.
            var productRoot = specializedHelper.CreateRoot(XSeriesPXIeModuleKind.Name, DAQmxResources.PXIMultifunctionIOModule, "JalmeTec6386_799EC4C4", moduleIndex: 1);

            // Lists the soft front panel types this module offers, as fully qualified type-name
            // strings inside a List<string>, not an array.
            builder.SetValue(productRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
             new List<string> { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput",
                                "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput",
                                "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput",
                                "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Channel name lists: 8 analog inputs (ai0 to ai7), 2 analog outputs, and 4 counter
            // inputs. The trailing commas inside the initializers add no extra elements.
            builder.SetValue(productRoot, DAQmxSymbols.AIChannels,
                new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", });
            builder.SetValue(productRoot, DAQmxSymbols.AOChannels,
                new string[] { "ao0", "ao1", });
            builder.SetValue(productRoot, DAQmxSymbols.CIChannels,
                new string[] { "ctr0", "ctr1", "ctr2", "ctr3", });
            // Counter outputs reuse the four counter input names and add freqout, giving 5 entries
            // against 4 for counter input.
            builder.SetValue(productRoot, DAQmxSymbols.COChannels,
                new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });

            // Digital input lines are written as port/line paths: 3 ports with 8 lines each gives
            // 24 entries, ordered port-major (port0/line0 to port0/line7, then port1, then port2).
            builder.SetValue(productRoot, DAQmxSymbols.DILines,
                new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3",
                    "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0",
                    "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5",
                    "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2",
                    "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            // Port names must match the port prefixes used in the line paths above. The three
            // entries correspond to port0, port1 and port2.
            builder.SetValue(productRoot, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });

            builder.SetValue(productRoot, DAQmxSymbols.DOLines,
                new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3",
                    "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0",
                    "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5",
                    "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2",
                    "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            builder.SetValue(productRoot, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });

            // The lines whose power-up state can be set, in the same 24-entry port-major order as
            // the digital input and output line lists.
            builder.SetValue(productRoot, DAQmxSymbols.DigitalPowerUpStateLines,
                new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3",
                    "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0",
                    "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5",
                    "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2",
                    "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            // One Tristate value for each of the 24 lines in DigitalPowerUpStateLines. If a line
            // is added to or removed from that list without changing this array, the two counts no
            // longer match.
            builder.SetValue(productRoot, DAQmxSymbols.DigitalPowerUpStates,
                new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });

            // Enables the power-up state feature whose lines and default states were just written.
            builder.SetValue(productRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are stored as the integer values of their enums rather
            // than as enum-typed values. Self-calibration is stored as a plain boolean.
            builder.SetValue(productRoot, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.Device));
            builder.SetValue(productRoot, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.Basic));
            builder.SetValue(productRoot, DiscoverySymbols.SupportsSelfCalibration, true);
            // Declares the physical slot connector: a "PXIe" connector tied to the
            // PxiePeripheralConnector name. This matches the PxiePeripheralConnectorCatalogItem
            // named in this class's module metadata attribute.
            specializedHelper.AddModuleConnector(productRoot, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));

            // Accessory choices offered for this connector, six entries. The PCIe item below
            // passes a five-entry list without "TB Requires PXI VHDCI".
            var entriesList = new List<string> { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" };
            // Adds a single accessory slot named "Connector0" at index 0, offering the entries
            // above under the localized Connector0 label.
            specializedHelper.AddAccessorySlot(productRoot, "Connector0", 0, entriesList, DAQmxResources.Connector0);
        }
    }

    /// <summary>
    /// Second PXIe catalog entry. Its attributes, module kind and Build steps match
    /// JalmeTec6386_799EC4C4CatalogItem; only the class name, item name and the last hardware
    /// identifier value differ.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",
                                                "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
    [ExportItemToCatalog(typeof(JalmeTec6396_799FC4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x799FC4C4)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec6396_799FC4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        // Local name equals the CreateRoot string in Build below, as in the other classes.
        public static readonly XName Name = XName.Get("JalmeTec6396_799FC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Same sequence as the first class's Build. It uses implicitly typed new[] arrays, which
        // still produce string[] and DigitalPowerUpStatesEnum[] because every element shares one
        // type.
        public void Build(ICatalogItemBuilder builder)
        {
            var specializedHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Same PXIe module kind, display label and module index 1 as the first item. Only the
            // product string differs.
            var productRoot = specializedHelper.CreateRoot(XSeriesPXIeModuleKind.Name, DAQmxResources.PXIMultifunctionIOModule, "JalmeTec6396_799FC4C4", moduleIndex: 1);

            builder.SetValue(productRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
             new List<string> { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput",
                                "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput",
                                "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput",
                                "NationalInstruments.InstrumentFramework.DigitalOutput" });

            builder.SetValue(productRoot, DAQmxSymbols.AIChannels,
                new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", });
            builder.SetValue(productRoot, DAQmxSymbols.AOChannels,
                new[] { "ao0", "ao1", });
            builder.SetValue(productRoot, DAQmxSymbols.CIChannels,
                new[] { "ctr0", "ctr1", "ctr2", "ctr3", });
            builder.SetValue(productRoot, DAQmxSymbols.COChannels,
                new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });

            builder.SetValue(productRoot, DAQmxSymbols.DILines,
                new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3",
                    "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0",
                    "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5",
                    "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2",
                    "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            builder.SetValue(productRoot, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });

            builder.SetValue(productRoot, DAQmxSymbols.DOLines,
                new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3",
                    "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0",
                    "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5",
                    "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2",
                    "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            builder.SetValue(productRoot, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });

            builder.SetValue(productRoot, DAQmxSymbols.DigitalPowerUpStateLines,
                new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3",
                    "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0",
                    "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5",
                    "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2",
                    "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            // 24 Tristate entries, one for each power-up state line above. Keep both counts equal
            // when editing either list.
            builder.SetValue(productRoot, DAQmxSymbols.DigitalPowerUpStates,
                new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });

            builder.SetValue(productRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(productRoot, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.Device));
            builder.SetValue(productRoot, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.Basic));
            builder.SetValue(productRoot, DiscoverySymbols.SupportsSelfCalibration, true);
            // Same PXIe slot connector declaration as the first item, in line with its module
            // metadata attribute.
            specializedHelper.AddModuleConnector(productRoot, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));

            // Same six accessory entries and Connector0 slot at index 0 as the first item.
            var entriesList = new List<string> { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" };
            specializedHelper.AddAccessorySlot(productRoot, "Connector0", 0, entriesList, DAQmxResources.Connector0);
        }
    }

    /// <summary>
    /// PCIe catalog entry. It carries one license identifier and no module metadata attribute, and
    /// it exports under XSeriesPCIeModuleKind instead of the PXIe kind. Hardware detection is
    /// disabled as in the PXIe items.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCIe6346_79A7C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x79A7C4C4)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    public class NIPCIe6346_79A7C4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
    {
        /// <summary>
        /// Local name equals the product string given to CreateRoot below.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6346_79A7C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Follows the same steps as the PXIe Build methods, with the same channel, line, port and
        /// power-up lists. The differences are the root kind and label, no AddModuleConnector call,
        /// and a shorter accessory list.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var specializedHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses XSeriesPCIeModuleKind and the MultifunctionIODevice label rather than
            // the PXI module label, still with module index 1.
            var productRoot = specializedHelper.CreateRoot(XSeriesPCIeModuleKind.Name, DAQmxResources.MultifunctionIODevice, "NIPCIe6346_79A7C4C4", moduleIndex: 1);

            builder.SetValue(productRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
             new List<string> { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput",
                                "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput",
                                "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput",
                                "NationalInstruments.InstrumentFramework.DigitalOutput" });

            builder.SetValue(productRoot, DAQmxSymbols.AIChannels,
                new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", });
            builder.SetValue(productRoot, DAQmxSymbols.AOChannels,
                new[] { "ao0", "ao1", });
            builder.SetValue(productRoot, DAQmxSymbols.CIChannels,
                new[] { "ctr0", "ctr1", "ctr2", "ctr3", });
            builder.SetValue(productRoot, DAQmxSymbols.COChannels,
                new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });

            builder.SetValue(productRoot, DAQmxSymbols.DILines,
                new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3",
                    "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", 
                    "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", 
                    "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", 
                    "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            builder.SetValue(productRoot, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });

            builder.SetValue(productRoot, DAQmxSymbols.DOLines,
                new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3",
                    "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", 
                    "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", 
                    "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", 
                    "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            builder.SetValue(productRoot, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });

            builder.SetValue(productRoot, DAQmxSymbols.DigitalPowerUpStateLines,
                new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3",
                    "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", 
                    "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", 
                    "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", 
                    "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            builder.SetValue(productRoot, DAQmxSymbols.DigitalPowerUpStates,
                new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });

            builder.SetValue(productRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(productRoot, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.Device));
            builder.SetValue(productRoot, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.Basic));
            builder.SetValue(productRoot, DiscoverySymbols.SupportsSelfCalibration, true);
            // This item declares no slot connector before its accessory slot. It passes a
            // five-entry string array instead of a List<string> and omits "TB Requires PXI VHDCI".
            // The trailing comma does not add an element.
            specializedHelper.AddAccessorySlot(productRoot, "Connector0", 0, 
                new[] {"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", }, DAQmxResources.Connector0);
        }
    }
}
