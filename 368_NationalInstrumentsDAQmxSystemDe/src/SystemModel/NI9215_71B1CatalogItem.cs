using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Providers;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Provides the catalog item for an NI 9215.
	/// </summary>
	[ExportItemToCatalog(typeof(NI9215_71B1CatalogItem), AccessModifier = CatalogAccessModifier.NIFriend)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(9, 4243, 0x71B1)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9215_71B1CatalogItem :
		ICatalogItemExport<CompactDAQModuleKind>
	{
		/// <summary>
		/// Build function required by the ICatalogItem interface.
		/// This is where everything is initialized (properties, relationships, etc). that gives us the catalog item.
		/// </summary>
		/// <param name="builder">Model source value object that allows us to set all the properties.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper is kept in a local because it is needed again after the root is created,
			// to add the slot connector.
			IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // This builds a root child process of model kind CompactDAQModuleKind with the name NI9215_71B1.
            IProcess root = helper.CreateRoot(CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesVoltageInputModule,
                "NI9215_71B1",
                null,
                1);

            // Specify which soft front panels can talk to this module.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

			// Set analog input channels
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3" });

			// Soft reset is hard coded to true for DAQmx devices.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ModuleResetModes.Reset);
			// Self-test is offered as a single mode, stored as an int just like the reset mode
			// above.
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)ModuleSelfTestModes.SelfTest);
			// Self-calibration is reported as unsupported for this module.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // Connect to a slot 
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));

            // Conditionally add the module's FPGA content.
            CSeriesFpgaSdHelper fpgaHelper = new CSeriesFpgaSdHelper(builder);
			// The FPGA content uses the "NI_9215" identifier with an underscore, which differs
			// from the "NI9215_71B1" root name; it reuses the same localized module description as
			// the root.
			fpgaHelper.ConditionalAddFpgaContent(root, "NI_9215", LocalizedStrings.CSeriesVoltageInputModule);
		}

		/// <summary>
		/// Defines an XName that may be used to refer to this element from XML.
		/// </summary>
		public static readonly XName Name = XName.Get("NI9215_71B1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
