/*
 * Describes one PXI counter/timer module. Build creates the root process of the TIO-series PXI
 * module kind through the module helper. It records the soft front panel kinds, eight counter
 * input and output channels and the discovery capabilities on that root. It then adds a PXI module
 * connector and one accessory slot, and all of these depend on the root created first.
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
    /// Module catalog item for the NI-PXI 6624 1E40.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6624_1E40CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 7744)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6624_1E40CatalogItem : ICatalogItemExport<TIOSeriesPXIModuleKind>
    {
        /// <summary>
        /// The fully-qualified name of the <see cref="NIPXI6624_1E40CatalogItem"/> element.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6624_1E40", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Performs the model building for this catalog item.
        /// </summary>
        /// <param name="builder">The catalog item builder helper.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // This helper also adds the module connector and is cast to the accessory interface
            // later, and that cast throws InvalidCastException if the helper lacks the interface.
            IModuleHighLevelHelper moduleHighHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The third argument repeats the local name of Name.
            IProcess root = moduleHighHelper.CreateRoot(TIOSeriesPXIModuleKind.Name, LocalizedStrings.PXICounterTimerModule, "NIPXI6624_1E40", null, 1);

            // Inform SoftFrontPanel model of supported modes.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput" });

            // Initialize DAQmx model.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7" });
            // The ctr0 to ctr7 output names match the input list one for one.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7" });

            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // This counter module reports that self-calibration is not supported.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // Add module connectors
            moduleHighHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));

            // Add accessory connectors
            IAccessoryConnectorHighLevelHelper accessoryHelper = (IAccessoryConnectorHighLevelHelper)moduleHighHelper;
            // Slot index 0 lists 100-Pin TIO as its single accessory connector type, the same type
            // as the PCI counter module.
            accessoryHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "100-Pin TIO" }, LocalizedStrings.Connector0);
        }
    }
}
