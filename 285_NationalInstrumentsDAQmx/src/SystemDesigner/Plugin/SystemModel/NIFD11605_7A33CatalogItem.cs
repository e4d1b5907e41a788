using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents the catalog item which models the FieldDAQ voltage input bank.
	/// </summary>
	[ExportItemToCatalog(typeof(NIFD11605_7A33CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(9, 4243, 31283)]
	[WithHardwareDetectionMetadata(HardwareDetection.MonitorConnections)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NIFD11605_7A33CatalogItem : ICatalogItemExport<FieldDAQBankKind>
	{
		/// <summary>
		/// Defines the public qualified name for this item.
		/// </summary>
		public static readonly XName Name = XName.Get("NIFD11605_7A33", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

		/// <summary>
		/// Implements the CatalogItem.Build method to model this item.
		/// </summary>
		/// <param name="builder">The builder to use when adding subprocesses.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The module helper provides CreateRoot with a slot width and AddModuleConnector,
			// which this bank needs to sit in a device slot.
			var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			//Create a parent Process.
			var bankProcess = highLevelHelper.CreateRoot(FieldDAQBankKind.Name, LocalizedStrings.FieldDAQVoltageInputBank, Name.LocalName, null, 1);

			//Configure SFP
			builder.SetValue(bankProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			// These are the four channels of one bank. A device with two banks exposes this list
			// once per bank.
			builder.SetValue(bankProcess, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });

			//Configure supported device configuration and self test.
			builder.SetValue(bankProcess, DiscoverySymbols.IsHardwareAliasReadOnly, true);
			// One value serves both reset and self-test modes, matching the device that holds this
			// bank.
			var supportedDeviceServices = 1;
			builder.SetValue(bankProcess, DiscoverySymbols.SupportedResetModes, supportedDeviceServices);
			builder.SetValue(bankProcess, DiscoverySymbols.SupportedSelfTestModes, supportedDeviceServices);
			// The connector added next must use the same CompactDAQDefinition type as the device's
			// slots, or this bank cannot be placed.
			builder.SetValue(bankProcess, DiscoverySymbols.SupportsSelfCalibration, false);

            //Add the module connector
			highLevelHelper.AddModuleConnector(bankProcess, new SlotConnectorInfo("cSeries", "{" + DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName + "}CompactDAQDefinition"));
		}
	}
}
