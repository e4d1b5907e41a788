/*
 * Describes a simulatable C Series sound and vibration input module for the system-model catalog.
 * Its attributes export the item and name CompactDAQDefinitionCatalogItem as its host. Build
 * creates the module root through the module helper, records the supported front panel, three
 * analog input channels and the discovery capabilities on that root, then adds the cSeries slot
 * connector. Root creation has to happen before the other calls because each one targets the
 * returned root.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.DataManagement;

using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof (NI9230BNC_7869CatalogItem), AccessModifier = CatalogAccessModifier.Catalog)]
    [WithModuleMetadata(typeof (CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 4243, 30825)]
    [WithHardwareDetectionMetadata(HardwareDetection.Simulatable)]
    public class NI9230BNC_7869CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // XML name of the catalog item, with the same local part as the name string passed to
        // CreateRoot.
        public static readonly XName Name = XName.Get("NI9230BNC_7869", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The root uses the sound and vibration label but is still the CompactDAQModuleKind
            // that this class exports.
            IProcess root = moduleHighLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesSoundAndVibrationInputModule, "NI9230BNC_7869");

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

            // Only three analog input channels, ai0 to ai2, are listed, and no other channel types
            // are set.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2"});

            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);

            // Both the reset mode and the self-test mode are stored as int values cast from their
            // enums.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.DisableAndRestoreSensors);

            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // The slot connector links the module to the CompactDAQDefinition host named in the
            // module metadata attribute.
            moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }
    }
}
