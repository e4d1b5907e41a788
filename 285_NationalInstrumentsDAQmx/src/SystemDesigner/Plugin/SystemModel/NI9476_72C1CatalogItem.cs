/*
 * Adds a CompactDAQModuleKind digital-output item to the catalog. Build creates the root through
 * the module helper with the digital-module label. It then sets a digital-output soft front panel,
 * thirty-two output lines, their one port and the discovery values, and ends by adding the slot
 * connector. It differs from the digital-input item by using the DigitalOutput panel and the
 * DOLines and DOPorts symbols in place of the input ones.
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
    [ExportItemToCatalog(typeof(NI9476_72C1CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata((ushort)9, (ushort)4243, (ushort)29377)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotPresent)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9476_72C1CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // Expanding this XName gives {namespace}NI9476_72C1, in the same namespace as the
        // connector's target.
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NI9476_72C1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper mwHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var builtProduct = mwHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9476_72C1", null);

			builder.SetValue(builtProduct, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {
				"NationalInstruments.InstrumentFramework.DigitalOutput",
			});

            // The thirty-two names, port0/line0 to port0/line31, are sorted as strings. So the
            // element at index 2 is port0/line10, and port0/line2 sits at index 12.
            builder.SetValue(builtProduct, DAQmxSymbols.DOLines, new[] {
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
            
            // The lone output port, port0, matches the prefix of every line name above.
            builder.SetValue(builtProduct, DAQmxSymbols.DOPorts, new[] {
                "port0",
            });

			builder.SetValue(builtProduct, DiscoverySymbols.SupportedResetModes, 1);

			builder.SetValue(builtProduct, DiscoverySymbols.SupportedSelfTestModes, 1);

			// Self-calibration is set to false here, while the reset and self-test modes are each
			// given the value 1.
			builder.SetValue(builtProduct, DiscoverySymbols.SupportsSelfCalibration, false);
			
			mwHelper.AddModuleConnector(builtProduct, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));  
		}
    }
}
