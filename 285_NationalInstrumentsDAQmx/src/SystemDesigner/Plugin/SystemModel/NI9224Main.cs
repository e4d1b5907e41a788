/*
 * Defines two voltage-input module catalog entries, NI9224_780FCatalogItem and
 * NI9228_7810CatalogItem. Their Build bodies are identical except for the identifier string handed
 * to CreateRoot. Each class is exported under a feature toggle and tied to the
 * CompactDAQDefinitionCatalogItem chassis twice: by attribute, and by a slot connector added at
 * the end of Build. Build follows one path: get the module helper, create the root, set every
 * capability value on that root, then attach the connector.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    #region Catalog items for NI 9224 Voltage Input Analog module
    /// <summary>
    /// The first two hardware identifier numbers and the license list match NI9228_7810CatalogItem
    /// below; only the third number differs, 30735 here against 30736 there.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9224_780FCatalogItem), AccessModifier = CatalogAccessModifier.FeatureToggle)]
    [WithHardwareIdentifierMetadata(9, 4243, 30735)]
    [WithHardwareDetectionMetadata(HardwareDetection.Specific)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]

    public class NI9224_780FCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // This field is static, so the catalog can refer to the item by name without an instance.
        // Its local part matches the identifier string given to CreateRoot.
        public static readonly XName Name = XName.Get(@"NI9224_780F", @"http://www.hwvendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        // The values Build writes are plain data on the root. The reset and self-test modes are
        // stored as int casts of their enum members, so anything that reads those symbols gets an
        // int and must cast it back to compare.
        public void Build(ICatalogItemBuilder builder)
        {
            // Kept in a local because the same helper creates the root now and adds the slot
            // connector last.
            var moduleHighHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Both classes in this file pass the same localized voltage-input label, so they show
            // the same text; only the identifier argument tells them apart.
            var accessory = moduleHighHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9224_780F", null, 1);

            // For Analog Input, we only care about instrument services for main device body.
            builder.SetValue<IEnumerable<string>>(accessory, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { @"NationalInstruments.InstrumentFramework.AnalogInput" });

            // Set DAQmx AI channels for the device
            builder.SetValue< IReadOnlyList<string>>(accessory, DAQmxSymbols.AIChannels, new string[] { @"ai0", @"ai1", @"ai2", @"ai3", @"ai4", @"ai5", @"ai6", @"ai7" });

            //DAQmx -- resource reset is supported for chassis attached cDAQ modules
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);

            // DAQmx self-test & self-cal
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            // Self-calibration is written as an explicit false rather than left unset.
            builder.SetValue<bool>(accessory, DiscoverySymbols.SupportsSelfCalibration, false);

            //Specify the connector information for this piece of hardware
            moduleHighHelper.AddModuleConnector(accessory, new SlotConnectorInfo(@"cSeries", CompactDAQDefinitionCatalogItem.Name));
        }
    }
    #endregion

    #region Catalog items for NI 9228 Voltage Input Analog module
    /// <summary>
    /// The license list, detection mode and chassis link are the same as on NI9224_780FCatalogItem.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9228_7810CatalogItem), AccessModifier = CatalogAccessModifier.FeatureToggle)]
    [WithHardwareIdentifierMetadata(9, 4243, 30736)]
    [WithHardwareDetectionMetadata(HardwareDetection.Specific)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]

    public class NI9228_7810CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // This name shares its namespace URI with NI9224_780FCatalogItem.Name, so the local part
        // alone separates the two.
        public static readonly XName Name = XName.Get(@"NI9228_7810", @"http://www.hwvendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The order is the same as in the class above: the helper creates the root first and
            // adds the connector only after all values are set.
            var moduleHighHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier NI9228_7810 is the only argument that differs from the CreateRoot
            // call in NI9224_780FCatalogItem.
            var accessory = moduleHighHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9228_7810", null, 1);

            // For Analog Input, we only care about instrument services for main device body.
            builder.SetValue<IEnumerable<string>>(accessory, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { @"NationalInstruments.InstrumentFramework.AnalogInput" });

            // Set DAQmx AI channels for the device
            builder.SetValue< IReadOnlyList<string>>(accessory, DAQmxSymbols.AIChannels, new string[] { @"ai0", @"ai1", @"ai2", @"ai3", @"ai4", @"ai5", @"ai6", @"ai7" });

            //DAQmx -- resource reset is supported for chassis attached cDAQ modules
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);

            // DAQmx self-test & self-cal
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            // After this line only the slot connector remains. It names
            // CompactDAQDefinitionCatalogItem.Name, the same chassis item that WithModuleMetadata
            // names on this class.
            builder.SetValue<bool>(accessory, DiscoverySymbols.SupportsSelfCalibration, false);

            //Specify the connector information for this piece of hardware
            moduleHighHelper.AddModuleConnector(accessory, new SlotConnectorInfo(@"cSeries", CompactDAQDefinitionCatalogItem.Name));
        }
    }
    #endregion
}
