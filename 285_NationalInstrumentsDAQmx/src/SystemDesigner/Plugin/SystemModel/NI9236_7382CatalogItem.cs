/*
 * Builds the catalog entry for a CompactDAQModuleKind module, linked through module metadata to
 * CompactDAQDefinitionCatalogItem. Build creates the root with the module helper and sets on it
 * the analog input soft front panel, eight analog input channels and the discovery values. It then
 * adds a cSeries slot connector.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NI9236_7382CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Off)]
    [WithHardwareIdentifierMetadata(9, 0x1093, 0x7382)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9236_7382CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess module = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesStrainBridgeInputModule, "NI9236_7382");

            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            
            // Eight channels, ai0 to ai7, in numeric order.
            builder.SetValue(module, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });

            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);

            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);

            // Self-calibration is false, as in the other module entry.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
            
            // The connector's type string uses expanded XName form and names CompactDAQDefinition,
            // the same local name as the type in WithModuleMetadata.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }
        
        // Its local name matches the label passed to CreateRoot.
        public static readonly XName Name = XName.Get("NI9236_7382", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
