/*
 * Registers a CompactDAQModuleKind voltage-output item and builds it. Build creates the root
 * through the module helper and attaches an analog-output soft front panel, sixteen analog output
 * channels and the reset, self-test and self-calibration values. It then adds the slot connector.
 * Every SetValue call and the connector need the root returned by CreateRoot, so that call stays
 * first.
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
    [ExportItemToCatalog(typeof(NI9264_72C3CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata((ushort)9, (ushort)4243, (ushort)29379)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotPresent)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9264_72C3CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NI9264_72C3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper mwHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var builtProduct = mwHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageOutputModule, "NI9264_72C3", null);

			builder.SetValue(builtProduct, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {
				"NationalInstruments.InstrumentFramework.AnalogOutput",
			});

            // The sixteen names ao0 to ao15 are listed in ordinal string order, so ao10 through
            // ao15 follow ao1 and come before ao2. A numeric loop over 0 to 15 would produce a
            // different order.
            builder.SetValue(builtProduct, DAQmxSymbols.AOChannels, new[] {
                "ao0",
                "ao1",
                "ao10",
                "ao11",
                "ao12",
                "ao13",
                "ao14",
                "ao15",
                "ao2",
                "ao3",
                "ao4",
                "ao5",
                "ao6",
                "ao7",
                "ao8",
                "ao9",
            });

			builder.SetValue(builtProduct, DiscoverySymbols.SupportedResetModes, 1);

			builder.SetValue(builtProduct, DiscoverySymbols.SupportedSelfTestModes, 1);

			// Self-calibration is marked unsupported with false, while the reset and self-test
			// modes are each given the integer 1.
			builder.SetValue(builtProduct, DiscoverySymbols.SupportsSelfCalibration, false);
			
			// The connector's target text uses the same namespace as Name, in expanded
			// {namespace}local form.
			mwHelper.AddModuleConnector(builtProduct, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));  
		}
    }
}
