/*
 * Defines a simulatable C Series voltage input module for the system-model catalog. The class
 * attributes publish the item and link it to CompactDAQDefinitionCatalogItem as its host. Build
 * gets a module helper, creates the root process, attaches property values to that root through
 * the builder, and adds the slot connector last. Each SetValue call and the connector call need
 * the root returned by CreateRoot, so root creation must stay ahead of them.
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
    [ExportItemToCatalog(typeof (NI9202DSUB_788BCatalogItem), AccessModifier = CatalogAccessModifier.Catalog)]
    [WithModuleMetadata(typeof (CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 4243, 30859)]
    [WithHardwareDetectionMetadata(HardwareDetection.Simulatable)]
    public class NI9202DSUB_788BCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // Qualified XML name of this item. Its local part matches the string passed to CreateRoot
        // in Build.
        public static readonly XName Name = XName.Get("NI9202DSUB_788B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The root's kind is CompactDAQModuleKind, the same kind given as the type argument of
            // ICatalogItemExport, and the localized string is the module's display label.
            IProcess root = moduleHighLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9202DSUB_788B");

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

            // There are sixteen names, ai0 to ai15, listed in ordinal string order, so ai10 to
            // ai15 sort ahead of ai2.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});

            // The reset and self-test modes are stored as int casts of their enum values, not as
            // the enums themselves.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);

            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.DisableAndRestoreSensors);

            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // The cSeries connector names CompactDAQDefinition in the same XML namespace as Name,
            // which matches the host type given in the module metadata attribute.
            moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }
    }
}
