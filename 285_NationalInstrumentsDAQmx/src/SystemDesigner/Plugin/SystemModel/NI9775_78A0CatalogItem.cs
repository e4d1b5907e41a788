/*
 * Defines a simulatable C Series analog input module with four channels for the system-model
 * catalog, hosted by the CompactDAQ definition. Build creates the module root through the module
 * helper. It then records the supported front panel, the channel names and the discovery
 * capabilities on that root, and adds the cSeries slot connector last. Each builder call needs the
 * root from CreateRoot, so that order must be kept.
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
    [ExportItemToCatalog(typeof (NI9775_78A0CatalogItem), AccessModifier = CatalogAccessModifier.Catalog)]
    [WithModuleMetadata(typeof (CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 4243, 30880)]
    [WithHardwareDetectionMetadata(HardwareDetection.Simulatable)]
    public class NI9775_78A0CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // Qualified XML name of the item, whose local part matches the root name set in Build.
        public static readonly XName Name = XName.Get("NI9775_78A0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The root gets the analog input module label and the CompactDAQModuleKind that this
            // class exports.
            IProcess root = moduleHighLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesAnalogInputModule, "NI9775_78A0");

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

            // There are four analog input channels, ai0 to ai3. With no index above 9, string
            // order and numeric order are the same here.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3"});

            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);

            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.DisableAndRestoreSensors);

            // The builder stores the reset and self-test modes as int casts and self-calibration
            // as false.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector joins the module to a cSeries slot on the CompactDAQDefinition host.
            moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }
    }
}
