/*
 * Registers a catalog entry for a CompactDAQ C Series digital module and describes it when Build
 * is called. Build gets a module helper and creates the root module element. It then sets counter
 * input channels, digital input lines, ports and discovery flags on that element. Finally it gives
 * the module a slot connector that links it to the CompactDAQ definition.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The WithModuleMetadata attribute names CompactDAQDefinitionCatalogItem, the same definition
    /// that the slot connector in Build refers to by its expanded name.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9411_72B9CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(9, 4243, 29369)]
    [WithHardwareDetectionMetadata(HardwareDetection.NISpecificDetection)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9411_72B9CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// The XName of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9411_72B9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the catalog item describing the NI 9411 digital module.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var modules = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            var module = modules.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9411_72B9");

            // Only input panels are listed, because the module sets counter inputs and digital
            // input lines but no output channels.
            builder.SetValue<IEnumerable<string>>(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
              "NationalInstruments.InstrumentFramework.CounterInput",
              "NationalInstruments.InstrumentFramework.CounterInput",
              "NationalInstruments.InstrumentFramework.DigitalInput",
            });

            // There are four counter input channels, and unlike the multifunction device, no
            // counter output list is set.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.CIChannels, new string[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3"
            });

            // There are six input lines, all on port0, which is the only port in DIPorts.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DILines, new string[]
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5"
            });

            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DIPorts, new string[]
            {
                "port0"
            });

            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is off for this module, while the USB multifunction device turns it
            // on.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

            // The slot is named cSeries, and its type string is the expanded name of the
            // CompactDAQ definition, the same one given in the class's module metadata.
            modules.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }
    }
}
