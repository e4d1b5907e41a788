/*
 * Builds the catalog entry for a CompactDAQModuleKind module. Module metadata ties the entry to
 * CompactDAQDefinitionCatalogItem. Build creates the root through the module helper and sets one
 * soft front panel, three analog input channels and the discovery values on it. It then adds a
 * cSeries slot connector.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;

using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NI9225_7388CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Off)]
    [WithHardwareIdentifierMetadata(9, 0x1093, 0x7388)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9225_7388CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess module = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9225_7388");

            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            
            // Three channels, ai0 to ai2.
            builder.SetValue(module, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai2" });

            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);

            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);

            // Self-calibration is false here, unlike the USB device entries.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
            
            // The second argument names CompactDAQDefinition in expanded XName form, the same
            // local name as the type given to WithModuleMetadata.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }
        
        // Its local name equals the third CreateRoot argument.
        public static readonly XName Name = XName.Get("NI9225_7388", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
