/*
 * Describes a CompactDAQModuleKind digital-input item to the catalog. Build gets the module helper
 * and creates the root with a digital-module label. It then sets a digital-input soft front panel,
 * the thirty-two line names, the single port they belong to, and the reset, self-test and
 * self-calibration values, and finally adds a slot connector. Each setting is tied to the root
 * returned by CreateRoot, so that call must precede them.
 */
using NationalInstruments.DAQmx.SystemDesigner.Controls;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Windows;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NI9425_72C0CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata((ushort)9, (ushort)4243, (ushort)29376)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotPresent)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9425_72C0CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NI9425_72C0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper mwHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var builtProduct = mwHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9425_72C0", null);

			builder.SetValue(builtProduct, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {
				"NationalInstruments.InstrumentFramework.DigitalInput",
			});

            // There are thirty-two line names of the form port0/lineN, with N from 0 to 31, listed
            // in string order. line1 is followed by line10 to line19, and line2 by line20 to
            // line29, so a name's position in the array is not its line number.
            builder.SetValue(builtProduct, DAQmxSymbols.DILines, new[] {
                "port0/line0",
                "port0/line1",
                "port0/line10",
                "port0/line11",
                "port0/line12",
                "port0/line13",
                "port0/line14",
                "port0/line15",
                "port0/line16",
                "port0/line17",
                "port0/line18",
                "port0/line19",
                "port0/line2",
                "port0/line20",
                "port0/line21",
                "port0/line22",
                "port0/line23",
                "port0/line24",
                "port0/line25",
                "port0/line26",
                "port0/line27",
                "port0/line28",
                "port0/line29",
                "port0/line3",
                "port0/line30",
                "port0/line31",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                "port0/line8",
                "port0/line9",
            });
            
            // There is one port, port0, which is the prefix of every line name above.
            builder.SetValue(builtProduct, DAQmxSymbols.DIPorts, new[] {
                "port0",
            });

			builder.SetValue(builtProduct, DiscoverySymbols.SupportedResetModes, 1);

			builder.SetValue(builtProduct, DiscoverySymbols.SupportedSelfTestModes, 1);

			builder.SetValue(builtProduct, DiscoverySymbols.SupportsSelfCalibration, false);
			
			// As in the module's Name, the connector target uses the expanded {namespace}local
			// form of an XName.
			mwHelper.AddModuleConnector(builtProduct, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));  
		}
    }
}
