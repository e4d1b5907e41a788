/*
 * Describes one PCI counter/timer module to the system model. Build gets the module helper from
 * the builder and creates the root process of the TIO-series PCI module kind. It then stores the
 * soft front panel kinds, the counter channel names, the discovery capabilities and one accessory
 * slot on that root. Every value is keyed by a symbol on the same root, so the root must be
 * created first.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Module catalog item for the NI-PCI 6624 1E30.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI6624_1E30CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 7728)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class NIPCI6624_1E30CatalogItem : ICatalogItemExport<TIOSeriesPCIModuleKind>
    {
        /// <summary>
        /// The fully-qualified name of the <see cref="NIPCI6624_1E30CatalogItem"/> element.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6624_1E30", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Performs the model building for this catalog item.
        /// </summary>
        /// <param name="builder">The catalog item builder helper.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper object is cast to the accessory connector interface below, and an
            // explicit cast throws InvalidCastException if the object does not implement it.
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The third argument repeats the local name used in Name.
            IProcess root = moduleHighLevelHelper.CreateRoot(TIOSeriesPCIModuleKind.Name, LocalizedStrings.CounterTimerDevice, "NIPCI6624_1E30", null, 1);

            // Inform SoftFrontPanel model of supported modes.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput" });

            // Initialize DAQmx model.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7" });
            // Output channels reuse the ctr0 to ctr7 names of the input list, so each of the eight
            // counters is listed in both.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7" });

            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Unlike the analog output modules, this counter module reports that self-calibration
            // is not supported.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // Add accessory connectors
            IAccessoryConnectorHighLevelHelper accessoryHelper = (IAccessoryConnectorHighLevelHelper)moduleHighLevelHelper;
            // Slot index 0 lists 100-Pin TIO as its only accessory connector type, and its display
            // name comes from the localized strings.
            accessoryHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "100-Pin TIO" }, LocalizedStrings.Connector0);
        }
    }
}
