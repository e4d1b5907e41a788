/*
 * Exports one PCI oscilloscope module to the catalog, tagged with hardware identifier and module
 * metadata that tie it to PCIDefinitionCatalogItem. Build creates the module's root and then sets
 * properties and a slot connector on it.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.TelveRex.SystemDesigner.SystemModel
{
    /// <summary>
    /// Registers a catalog item.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI5105CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 4243, 29355)]
    [WithModuleMetadata(typeof(PCIDefinitionCatalogItem), 1, 0)]
    public class NIPCI5105CatalogItem : ICatalogItemExport<OscilloscopePCIModuleKind>
    {
        /// <summary>
        /// The catalog item ID.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI5105", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The third argument matches the local part of Name.
            var process = moduleHighLevelHelper.CreateRoot(OscilloscopePCIModuleKind.Name, LocalizedStrings.Oscilloscope, "NIPCI5105");

            // Only one soft front panel is listed for this module.
            builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Scope" });
            // These settings and the next two all go on the root created above.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector names PCIDefinition in the same namespace as Name, which pairs with
            // the PCIDefinitionCatalogItem module metadata on the class.
            moduleHighLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("PCI", XName.Get("PCIDefinition", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel")));
        }
    }
}
