/*
 * Describes one CompactDAQModuleKind item to the catalog through its attributes and Build. Build
 * gets a module helper and creates the root with a voltage-input label. It then sets one soft
 * front panel, eight analog input channels and the reset, self-test and self-calibration values on
 * that root, and adds a slot connector last. Each later call takes the root that CreateRoot
 * returns, so that call has to come first.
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
    [ExportItemToCatalog(typeof(NI9201DSUB_72C6CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata((ushort)9, (ushort)4243, (ushort)29382)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotPresent)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9201DSUB_72C6CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NI9201DSUB_72C6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper mwHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var builtProduct = mwHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9201DSUB_72C6", null);

			builder.SetValue(builtProduct, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {
				"NationalInstruments.InstrumentFramework.AnalogInput",
			});

            builder.SetValue(builtProduct, DAQmxSymbols.AIChannels, new[] {
                "ai0",
                "ai1",
                "ai2",
                "ai3",
                "ai4",
                "ai5",
                "ai6",
                "ai7",
            });

			builder.SetValue(builtProduct, DiscoverySymbols.SupportedResetModes, 1);

			builder.SetValue(builtProduct, DiscoverySymbols.SupportedSelfTestModes, 1);

			builder.SetValue(builtProduct, DiscoverySymbols.SupportsSelfCalibration, false);
			
			// The target string is the expanded XName form, {namespace}CompactDAQDefinition, in
			// the same namespace that Name uses.
			mwHelper.AddModuleConnector(builtProduct, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));  
		}
    }
}
