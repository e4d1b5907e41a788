/*
 * Sets up a catalog item for an SC Express PXIe module. Class attributes supply catalog export, a
 * hardware identifier, PXIe peripheral module metadata, no hardware detection and two license
 * identifiers. Build fetches a module helper, uses it to create the root device node, and writes
 * the analog input channel list and the discovery values onto that node through the builder. It
 * then adds a PXIe module connector and a single accessory slot.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	using System.Xml.Linq;
	using System.ComponentModel.Composition;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SystemModel;
	using NationalInstruments.SystemManagement;
	using NationalInstruments.Pxi.SystemModel;
	using NationalInstruments.SoftFrontPanel.SystemModel;

	/// <summary>
	/// This class is a catalog item for the SC Express device JalmeTec4357_75CFC4C4.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec4357_75CFC4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x75CFC4C4)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[PartMetadata("LicenseIdentifier", new[]
	{
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	public class JalmeTec4357_75CFC4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
	{
		/// <summary>
		/// Defines a type for this catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec4357_75CFC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Builds a new SystemModel tree with the catalog item.
		/// </summary>
		/// <param name="builder">The builder used to build the catalog item.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper from this call both creates the root and later adds the connector and
			// slot, so it must exist before those steps.
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The node is named with Name.LocalName, so it carries the same local name as the
			// class's static Name field.
			var device = helper.CreateRoot(SCExpressPXIeModuleKind.Name, LocalizedStrings.PXITemperatureInputModule, Name.LocalName, null, 1);
			builder.SetValue(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			// Twenty names, ai0 to ai19, in string order: ai0, ai1, then ai10 to ai19, then ai2 to
			// ai9. That is why ai2 appears after ai19.
			builder.SetValue(device, DAQmxSymbols.AIChannels, new [] {
				"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"
			});
			builder.SetValue(device, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, false);
			helper.AddModuleConnector(device, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
			// Adds only one slot, Connector0 at index 0, and it accepts three accessory names.
			helper.AddAccessorySlot(device, "Connector0", 0, new [] { "PXIe SC 20-chan RTD", "Unknown SC Express", "Unsupported SC Express" }, LocalizedStrings.Connector0);
		}
	}
}
