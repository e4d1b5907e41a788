/*
 * Adds a PXIe power-supply module to the catalog. The export attribute makes the class
 * discoverable, the hardware-identifier attribute links it to a device ID, and the module
 * attribute links it to the PXIe peripheral connector. When Build runs, it creates a power-supply
 * root element, fills in its soft-front-panel and discovery values, and adds a PXIe slot connector
 * last.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.ZalvaRen.SystemDesigner.SystemModel
{
    /// <summary>Catalog layer for the PXIe-4141-HighSense-Resistance.</summary>
    [ExportItemToCatalog(typeof(JalmeTec4141_HighSenseResistanceCatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 0x1093, 2023408836)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4141_HighSenseResistanceCatalogItem : ICatalogItemExport<PowerSupplyKind>
    {
        /// <summary>PXI module element that represents a PXIe-4141-HighSense-Resistance.</summary>
        public static readonly XName Name = XName.Get("JalmeTec4141_HighSenseResistance", "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // This string matches the local name in Name, underscore included, but it is written
            // out separately, so changing one does not change the other.
            var configName = "JalmeTec4141_HighSenseResistance";
            // The returned element is the target of every following SetValue and
            // AddModuleConnector call, so it has to be created first.
            var process = moduleHelper.CreateRoot(PowerSupplyKind.Name, LocalizedStrings.PXIPowerSupply, configName);
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.Vps" });
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            // With true, discovery reports that this module supports self-calibration.
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector type string uses XName's "{namespace}local" expanded form.
            moduleHelper.AddModuleConnector(process, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
    }
}
