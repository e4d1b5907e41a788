/*
 * Describes a PXI oscilloscope module to the catalog. Besides the export and hardware-identifier
 * attributes, WithModuleMetadata ties the item to PxiePeripheralConnectorCatalogItem. Build uses
 * the module helper rather than the device helper and creates an OscilloscopePXIModuleKind root
 * with an extra trailing argument of 1. It then sets the same front panel, reset, self-test and
 * self-calibration values as the USB models. Instead of a USB connector it finishes by adding one
 * slot connector.
 */
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.TelveRex.SystemDesigner.SystemModel
{
    [ExportItemToCatalog(typeof (JalmeTec5622CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof (PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 0x738BC4C4)]
    public class JalmeTec5622CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5622", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

        /// <summary>
        /// Builds the specified builder.
        /// </summary>
        /// <param name="builder">ICatalogItemBuilder instance.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var root = highLevelHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "JalmeTec5622", null, 1);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.Scope" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The slot connector is named PXIe, and its kind is an expanded XML name string whose
            // namespace differs from the one used for the USB connector kind.
            highLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
    }
}
