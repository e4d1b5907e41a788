/*
 * Describes a PXIe oscilloscope module for the system model catalog: Build creates the device root
 * through the module helper, sets its soft front panel, reset, self-test and self-calibration
 * values on it, then adds one PXIe slot connector.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.TelveRex.SystemDesigner.SystemModel
{
    [ExportItemToCatalog(typeof(JalmeTec5163CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(0x1, 0x00001093, 0x00007881)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec5163CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5163", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The root comes from this helper first, because every later SetValue and connector
            // call targets the returned device.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The "JalmeTec5163" root name matches the palette name in this item's display
            // metadata.
            var device = highLevelHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "JalmeTec5163", null, 1);

            builder.SetValue(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Scope" });
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, true);

            // The cast parses the {namespace}local string into a namespaced XName.
            highLevelHelper.AddModuleConnector(device, new SlotConnectorInfo(@"PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
    }
}
