/*
 * Registers the NI9232BNC_7868 C Series module in the catalog, with attributes giving its hardware
 * identifier, Modular detection and a module link to CompactDAQDefinitionCatalogItem. Build
 * creates the module root, sets its soft front panel, three analog input channel names and the
 * discovery properties, and then adds a cSeries slot connector that refers to the
 * CompactDAQDefinition name.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for the NI9232BNC_7868 module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9232BNC_7868CatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 30824)]
    [WithHardwareDetectionMetadata(HardwareDetection.Modular)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9232BNC_7868CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// The name.
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName("NI9232BNC_7868");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept in a local because it is used twice, for CreateRoot and for
            // AddModuleConnector at the end.
            var specificModel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Unlike the accessory CreateRoot calls, this one passes two more arguments, null and
            // 1.
            var module = specificModel.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesSoundAndVibrationInputModule, "NI9232BNC_7868", null, 1);

            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // Three channel names, ai0 through ai2, listed in order.
            builder.SetValue(module, DAQmxSymbols.AIChannels, new string[] {"ai0",
"ai1",
"ai2"});
            // Reset and self-test modes are 1 here, while each accessory in AccessoryCatalogItems
            // sets 0.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector's XName is built from the same namespace string as Name, with the
            // local name CompactDAQDefinition; XName equality compares both the namespace and the
            // local name, so a typo in either part gives a different name.
            specificModel.AddModuleConnector(module, new SlotConnectorInfo("cSeries", XNamespace.Get("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName("CompactDAQDefinition")));

        }
    }

}
