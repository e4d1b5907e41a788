/*
 * Builds the catalog entry for a 16-channel analog-output module. The class attributes export it
 * to the catalog and attach hardware identifier, detection and module metadata. Build creates the
 * module root through the module helper and then sets, on that root, soft-front-panel support, the
 * channel list and the discovery capabilities. It finishes by attaching a slot connector. The
 * channels ao0 to ao15 are listed in string-sorted order (ao0, ao1, ao10 … ao15, ao2 … ao9), not
 * numeric order. Every later call targets the element returned by CreateRoot, so the root must be
 * created first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// PartMetadata attaches this list of three license identifiers to the exported MEF part as a
    /// string array.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [ExportItemToCatalog(typeof(NI9264DSUB_7494CatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 29844)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9264DSUB_7494CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // Qualified XML name of this catalog item; its local part is the same string passed to
        // CreateRoot in Build.
        public static readonly XName Name = XName.Get("NI9264DSUB_7494",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        //Catalog item build method

        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper both creates the root here and attaches the slot connector at the
            // end, so the same helper instance is used throughout.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // CreateRoot returns the model element that all the SetValue calls and
            // AddModuleConnector below act on.
            var module = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageOutputModule,
                "NI9264DSUB_7494", null, 1);

            //SoftFrontPanel
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[]
                {
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                });

            //analog channels
            builder.SetValue(module, DAQmxSymbols.AOChannels,
                new[]
                {
                    "ao0", "ao1", "ao10", "ao11",
                    "ao12", "ao13", "ao14", "ao15",
                    "ao2", "ao3", "ao4", "ao5",
                    "ao6", "ao7", "ao8", "ao9"
                });

            //device capabilities
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            // Reset and self-test modes are both 1 here, as on the chassis items, while the
            // accessory item sets 0 for each.
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector's type string names CompactDAQDefinition in the plugin's namespace,
            // the same type the chassis items in this document give every slot connector.
            var connector =
                new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"
                );
            // Attaching the connector relies on the module element already existing, so this call
            // has to follow CreateRoot.
            moduleHelper.AddModuleConnector(module, connector);
        }
    }
}
