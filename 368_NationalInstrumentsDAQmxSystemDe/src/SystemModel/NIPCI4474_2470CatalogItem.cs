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
    /// Module catalog item for the NI-PCI 4474 2470.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI4474_2470CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 4243, 9328)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class NIPCI4474_2470CatalogItem : ICatalogItemExport<DSAPCIModuleKind>
    {
        /// <summary>
        /// The fully-qualified name of the <see cref="NIPCI4474_2470CatalogItem"/> element.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI4474_2470", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Performs the model building for this catalog item.
        /// </summary>
        /// <param name="builder">The catalog item builder helper.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // This card is exported with internal catalog access, unlike the public counter and
            // analog-output items.
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The sound-and-vibration kind must match the class's generic argument.
            IProcess root = moduleHighLevelHelper.CreateRoot(DSAPCIModuleKind.Name, LocalizedStrings.SoundAndVibrationDevice, "NIPCI4474_2470", null, 1);

            // Inform SoftFrontPanel model of supported modes.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

            // Initialize DAQmx model.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3" });

            // No counter, digital or output lists are set; only four analog inputs ai0 to ai3 are
            // modeled.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // No accessory or module connector is added for this card, so nothing can be attached
            // to it in the model.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
        }
    }
}
