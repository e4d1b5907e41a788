/*
 * Registers one temperature-input module as a catalog entry that plugs into the
 * CompactDAQDefinitionCatalogItem chassis. The class attributes carry static metadata that the
 * catalog can read without running Build. Build fills in the item's values in a fixed order: it
 * creates the root element through the module helper, then writes soft front panel, channel,
 * reset, self-test and calibration values onto that root, and finally declares the slot connector
 * that ties the item to the chassis.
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
    #region Catalog items for Temperature Input Module
    /// <summary>
    /// Three license identifiers are listed under one key. The chassis link is declared twice, once
    /// here through WithModuleMetadata and again in Build through SlotConnectorInfo, and both point
    /// at CompactDAQDefinitionCatalogItem.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9216DSUB_77F9CatalogItem), AccessModifier = CatalogAccessModifier.FeatureToggle)]
    [WithHardwareIdentifierMetadata(9, 4243, 30713)]
    [WithHardwareDetectionMetadata(HardwareDetection.Specific)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]

    public class NI9216DSUB_77F9CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // The local part of this name is the same string passed as the identifier to CreateRoot in
        // Build.
        public static readonly XName Name = XName.Get(@"NI9216DSUB_77F9", @"http://www.hwvendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept in a local because Build uses it twice: first to create the root,
            // then at the end to add the connector.
            var moduleHighHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later SetValue call writes to this returned root, so it has to exist before
            // any of them.
            var accessory = moduleHighHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesTemperatureInputModule, "NI9216DSUB_77F9", null, 1);

            // For Analog Input, we only care about instrument services for main device body.
            builder.SetValue<IEnumerable<string>>(accessory, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { @"NationalInstruments.InstrumentFramework.AnalogInput" });

            // Set DAQmx AI channels for the device
            builder.SetValue< IReadOnlyList<string>>(accessory, DAQmxSymbols.AIChannels, new string[] { @"ai0", @"ai1", @"ai2", @"ai3", @"ai4", @"ai5", @"ai6", @"ai7" });

            //DAQmx -- resource reset is supported for chassis attached cDAQ modules
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);

            // DAQmx self-test & self-cal
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            // The self-test mode set just above is Basic, but self-calibration is stored
            // separately as an explicit false.
            builder.SetValue<bool>(accessory, DiscoverySymbols.SupportsSelfCalibration, false);

            //Specify the connector information for this piece of hardware
            moduleHighHelper.AddModuleConnector(accessory, new SlotConnectorInfo(@"cSeries", CompactDAQDefinitionCatalogItem.Name));
        }
    }
    #endregion
}
