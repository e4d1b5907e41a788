/*
 * Describes one sound and vibration module as a catalog item. The class attributes export it to
 * the catalog, tie it to the PXIe peripheral connector catalog item and a hardware identifier, and
 * mark hardware detection as supported. Build casts the builder to ICatalogBuilderHelper to get
 * the module helper and creates the module's root process. It then writes property values, one
 * PXIe connector and one accessory slot onto that root. The static Name repeats the identifier
 * string passed to CreateRoot, in the DAQmx catalog namespace.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SoftFrontPanelValues = NationalInstruments.SoftFrontPanel.SystemModel.Values;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for PXIe-4480.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4480_7844C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 2017772740)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class JalmeTec4480_7844C4C4CatalogItem : ICatalogItemExport<DSAPXIeModuleKind>
    {
        /// <summary>
        /// Builds the catalog item for PXIe-4480.
        /// </summary>
        /// <param name="builder">Catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            //get helper
            var moduleHelper = ((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();

            //create root
            IProcess moduleRoot = moduleHelper.CreateRoot(DSAPXIeModuleKind.Name, LocalizedStrings.PXISoundAndVibrationModule, "JalmeTec4480_7844C4C4", //NON-NLS
                null, 1);
            // Every value below is written onto the root returned by CreateRoot, so the root must
            // be created first; only the analog input soft front panel is offered.
            builder.SetValue(moduleRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new string[] { SoftFrontPanelValues.AnalogInput });
            // Six analog input channel names, ai0 through ai5; no output, counter or digital lists
            // are set for this module.
            builder.SetValue(moduleRoot, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5" }); //NON-NLS
            // Reset and self-test mode support are each set to the integer 1, the same value the
            // 4481 and 6376 items use.
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is reported as unsupported here, while the 6376 item sets it to
            // true.
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportsSelfCalibration, false);

            //PXIe peripheral connector
            moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector")); //NON-NLS

            //accessories
            moduleHelper.AddAccessorySlot(moduleRoot, "Connector0", 0, new[] { "DSA 6-chan High BW AI", "Unknown SC Express", "Unsupported SC Express" },
                LocalizedStrings.Connector0);
        }
        /// <summary>
        /// XmlName for PXIe-4480 catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec4480_7844C4C4", DAQmxCatalogNamespaces.DAQmx); //NON-NLS
    }
}
