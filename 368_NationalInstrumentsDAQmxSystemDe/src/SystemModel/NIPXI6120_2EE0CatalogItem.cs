/*
 * Describes a PXI multifunction module for the system catalog. Build follows the same steps as the
 * PCI multifunction item: it gets the module helper, creates the root under the PXI module kind
 * and stores the same channel, line, port, panel and discovery values on it. Two things differ.
 * The root also receives a module connector named PXI of the hybrid connector type, which agrees
 * with the class's module metadata attribute. Its single accessory slot also accepts seven entries
 * instead of five.
 */
using System;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>Represents the NIPXI6120_2EE0 module catalog item which is used to initialize the NIPXI6120_2EE0 module in system.</summary>
    [PartMetadata("LicenseIdentifier", new[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [ExportItemToCatalog(typeof(NIPXI6120_2EE0CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, (UInt16)12000)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithModuleMetadata(typeof(global::NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6120_2EE0CatalogItem : ICatalogItemExport<SSeriesPXIModuleKind>
    {
        /// <summary>Gets the name of the catalog item.</summary>
        public static readonly XName Name = XName.Get("NIPXI6120_2EE0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>Builds the catalog item.</summary>
        /// <param name="builder">An instance of <see cref="ICatalogItemBuilder"/>.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is created under SSeriesPXIModuleKind with the PXI module description, and
            // the third argument repeats the local part of Name.
            IProcess root = highLevelHelper.CreateRoot(SSeriesPXIModuleKind.Name, Resources.LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6120_2EE0", null, 1);
            // These are the same seven panel entries as in the PCI multifunction item.
            builder.SetValue<IEnumerable<string>>(root, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // From here down to the discovery settings, the channel, line and port lists match the
            // PCI multifunction item value for value.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, new[] {"ai0", "ai1", "ai2", "ai3"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, new[] {"ao0", "ao1"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new[] {"ctr0", "ctr1"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new[] {"ctr0", "ctr1", "freqout"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new[] {"port0"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new[] {"port0"});
            // Reset and self-test modes are stored as the integer 1, and self calibration as true.
            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector type is identified by the local name PxiHybridConnector in a namespace
            // separate from this plugin's. The class's module metadata attribute names
            // PxiHybridConnectorCatalogItem, so a change to one should be matched in the other.
            highLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // The accessory list extends the PCI version's five entries with two that name PXI
            // HD68 requirements, and the slot stays at index 0 as Connector0.
            highLevelHelper.AddAccessorySlot(root, "Connector0", 0, new[] {"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI HD68", "TB Requires SSeries PXI HD68 4AI/2AO"}, Resources.LocalizedStrings.Connector0);
        }
    }
}
