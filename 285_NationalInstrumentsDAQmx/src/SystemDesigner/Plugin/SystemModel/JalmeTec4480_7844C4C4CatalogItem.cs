/*
 * Defines the catalog entry for the PXIe-4480 sound and vibration module. The class attributes
 * export it to the catalog, tie it to the PXIe peripheral connector item, attach a hardware
 * identifier and mark it for automatic detection. Build fills in the model in a fixed order: it
 * gets the module helper, creates the root module node, sets properties on that node, then adds
 * the PXIe connector and one accessory slot.
 */
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog entry for the PXIe-4480 device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [ExportItemToCatalog(typeof(JalmeTec4480_7844C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 0x7844C4C4)]
    [WithHardwareDetectionMetadata(HardwareDetection.AutoDetection)]
    public class JalmeTec4480_7844C4C4CatalogItem : ICatalogItemExport<DSAPXIeModuleKind>
    {
        /// <summary>
        /// The XName to identify nodes that represent the PXIe-4480
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec4480_7844C4C4", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// The build routine for the PXIe-4480 catalog item.
        /// </summary>
        /// <param name="builder">The catalog builder to use.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper is fetched first because creating the root node, adding the
            // connector and adding the accessory slot below all go through it.
            var moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Passing Name.LocalName keeps the created node's name in step with the static Name
            // field, so editing the name string there also changes it here.
            var module = moduleBuilder.CreateRoot(DSAPXIeModuleKind.Name, LocalizedStrings.PXISoundAndVibrationModule, Name.LocalName);

            builder.SetValue(module, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // Lists six analog input channel names, ai0 to ai5; Build sets no other channel kinds
            // for this module.
            builder.SetValue(module, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5" });
            // The reset and self-test modes are stored as the int value of each enum member, not
            // as the enum itself.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware); 
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
            // The connector pairs the PXIe label with the PxiePeripheralConnector XName, which
            // matches the PxiePeripheralConnectorCatalogItem named in the WithModuleMetadata
            // attribute.
            moduleBuilder.AddModuleConnector(module, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));

            // Add Accessory
            moduleBuilder.AddAccessorySlot(
                module,
                "Connector0",
                0,
                new[]
                {
                    "DSA 6-chan High BW AI",
                    "Unknown SC Express",
                    "Unsupported SC Express",
                },
                LocalizedStrings.Connector0);
        }
    }
}
