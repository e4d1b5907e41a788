/*
 * Describes a PXI sound and vibration module with eight analog input channels for the catalog.
 * Build creates the root through the module helper, then sets one soft front panel, the channel
 * list and the discovery options. Finally it adds a slot connector named PXI that targets the PXI
 * hybrid connector. The catalog export is marked Internal, unlike the Public USB items, and
 * WithModuleMetadata names the same hybrid connector type that the slot targets.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// As in the C Series module, both license identifiers are given as an array.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    // Device Catalog
    [ExportItemToCatalog(typeof(NICSC3059_743CCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x743C)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NICSC3059_743CCatalogItem : ICatalogItemExport<DSAPXIModuleKind>
    {
        /// <summary>
        /// Tool template name.
        /// </summary>
        public static readonly XName Name = XName.Get("NICSC3059_743C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// The Build method is called by the SourceModel framework to populate device model
        /// </summary>
        /// <param name="builder">The catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var module = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The root uses the DSA PXI module kind and the PXI sound and vibration display
            // string, and its third argument repeats the local name in Name.
            var root = module.CreateRoot(DSAPXIModuleKind.Name,
                Resources.LocalizedStrings.PXISoundAndVibrationModule,
                "NICSC3059_743C");

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string>()
            {
                "NationalInstruments.InstrumentFramework.AnalogInput"
            });

            // Eight channel names, ai0 to ai7, are listed in order.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new List<string>()
            {
                "ai0",
                "ai1",
                "ai2",
                "ai3",
                "ai4",
                "ai5",
                "ai6",
                "ai7"
            });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);

            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);

            // Self-calibration is reported true for this module.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // Only one connector is added, and unlike the C Series item no FPGA helper runs after
            // it, so Build ends once the PXI slot is attached.
            module.AddModuleConnector(root,
                new SlotConnectorInfo("PXI",
                        (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")
                    );
        }
    }
}
