/*
 * Describes a six-channel analog input module as a catalog item, built step for step like the 4480
 * item and differing only in the localized display name, the identifier string and the hardware
 * identifier. Attributes export the class, tie it to the PXIe peripheral connector item and enable
 * hardware detection. Build gets the module helper from the builder and creates the root process.
 * It then writes values, a PXIe connector and an accessory slot onto that root. The static Name
 * matches the identifier string given to CreateRoot.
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
    /// Catalog item for PXIe-4481.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4481_7845C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 2017838276)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class JalmeTec4481_7845C4C4CatalogItem : ICatalogItemExport<DSAPXIeModuleKind>
    {
        /// <summary>
        /// Builds the catalog item for PXIe-4481.
        /// </summary>
        /// <param name="builder">Catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            //get helper
            var moduleHelper = ((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();

            //create root
            IProcess moduleRoot = moduleHelper.CreateRoot(DSAPXIeModuleKind.Name, LocalizedStrings.PXIAnalogInputModule, "JalmeTec4481_7845C4C4", //NON-NLS
                null, 1);
            // Only the analog input soft front panel is offered, matching the single kind of
            // channel list set below; the root must already exist because every call targets it.
            builder.SetValue(moduleRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new string[] { SoftFrontPanelValues.AnalogInput });
            // Channel names ai0 through ai5, six in all, the same list as the 4480 item.
            builder.SetValue(moduleRoot, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5" }); //NON-NLS
            // Reset and self-test support both take the integer 1, as in the 4480 and 6376 items.
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is reported as unsupported here, as for the 4480 item.
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportsSelfCalibration, false);

            //PXIe peripheral connector
            moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector")); //NON-NLS

            //accessories
            moduleHelper.AddAccessorySlot(moduleRoot, "Connector0", 0, new[] { "DSA 6-chan High BW AI", "Unknown SC Express", "Unsupported SC Express" },
                LocalizedStrings.Connector0);
        }
        /// <summary>
        /// XmlName for PXIe-4481 catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec4481_7845C4C4", DAQmxCatalogNamespaces.DAQmx); //NON-NLS
    }
}
