/*
 * Describes a PXI analog output module that has eight output channels, two counters and one
 * digital port. Build creates the root process of the AO-series PXI module kind through the module
 * helper. It stores on it the soft front panel kinds, the channel and line names and the discovery
 * capabilities. It then adds the PXI module connector and an accessory slot. The class carries two
 * license identifiers, where the PXI counter module carries one. Every call targets the root that
 * CreateRoot returns, so that call must come first.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Module catalog item for the NI-PXI 6733 2420.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6733_2420CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 9248)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6733_2420CatalogItem : ICatalogItemExport<AOSeriesPXIModuleKind>
    {
        /// <summary>
        /// The fully-qualified name of the <see cref="NIPXI6733_2420CatalogItem"/> element.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6733_2420", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Performs the model building for this catalog item.
        /// </summary>
        /// <param name="builder">The catalog item builder helper.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper adds the module connector and is later cast to the accessory
            // interface, and the explicit cast throws InvalidCastException if the helper does not
            // implement it.
            IModuleHighLevelHelper moduleHighHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The third argument is the local name also used by Name, and the display text is the
            // localized PXI analog output module string.
            IProcess root = moduleHighHelper.CreateRoot(AOSeriesPXIModuleKind.Name, LocalizedStrings.PXIAnalogOutputModule, "NIPXI6733_2420", null, 1);

            // Inform SoftFrontPanel model of supported modes.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Initialize DAQmx model.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1", "ao2", "ao3", "ao4", "ao5", "ao6", "ao7" });
            // Only ctr0 and ctr1 are counter inputs. The explicit IReadOnlyList<string> argument
            // keeps the array typed as that interface rather than string[].
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // The output list adds freqout to the two counters, so it holds three names.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // The line names carry a port0 prefix and so refer to the single entry in the DIPorts
            // list.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new[] { "port0" });
            // The output lines repeat the input line names exactly, so each of the eight lines is
            // listed for both directions.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new[] { "port0" });

            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is flagged as supported, as it is for the PCI analog output
            // modules.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // Add module connectors
            moduleHighHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));

            // Add accessory connectors
            IAccessoryConnectorHighLevelHelper accessoryHelper = (IAccessoryConnectorHighLevelHelper)moduleHighHelper;
            // Slot index 0 lists three accessory connector types, one more than the PCI analog
            // output modules list.
            accessoryHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "Base 68-Pin BNC", "TB Requires PXI HD68" }, LocalizedStrings.Connector0);
        }
    }
}
