/*
 * Builds the catalog entry for a CompactDAQModuleKind current-output item. After the module helper
 * creates the root with a current-output label, Build sets an analog-output soft front panel, four
 * analog output channels, the reset, self-test and self-calibration values, and a slot connector
 * on it. The root from CreateRoot feeds each later call, so it has to be created before anything
 * is configured on it.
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
    [ExportItemToCatalog(typeof(NI9265_72C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata((ushort)9, (ushort)4243, (ushort)29380)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotPresent)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9265_72C4CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NI9265_72C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper mwHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var builtProduct = mwHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesCurrentOutputModule, "NI9265_72C4", null);

			builder.SetValue(builtProduct, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {
				"NationalInstruments.InstrumentFramework.AnalogOutput",
			});

            // There are only four output channels, ao0 to ao3, against sixteen on the NI9264_72C3
            // item; single digits keep the string order and the numeric order the same.
            builder.SetValue(builtProduct, DAQmxSymbols.AOChannels, new[] {
                "ao0",
                "ao1",
                "ao2",
                "ao3",
            });

			builder.SetValue(builtProduct, DiscoverySymbols.SupportedResetModes, 1);

			builder.SetValue(builtProduct, DiscoverySymbols.SupportedSelfTestModes, 1);

			builder.SetValue(builtProduct, DiscoverySymbols.SupportsSelfCalibration, false);
			
			mwHelper.AddModuleConnector(builtProduct, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));  
		}
    }
}
