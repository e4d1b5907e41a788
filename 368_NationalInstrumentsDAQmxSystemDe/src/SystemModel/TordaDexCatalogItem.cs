/*
 * Registers a catalog item for an eight-channel PXIe analog output module of the SC Express module
 * kind. Build creates the root and stores the analog output front panel and channels ao0 to ao7.
 * Next come the static power-up settings: a support flag, current and voltage limits, and per-line
 * lines, state types, values and supported type codes, each eight entries long and aligned by
 * index with the channel list. It then records discovery capabilities, adds the PXIe slot
 * connector, and casts the helper to add one accessory slot that accepts three SC Express
 * accessory strings.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Describes the PXIe-4322 product.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[]
	{
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[ExportItemToCatalog(typeof(TordaDexCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(
		HardwareIdentifier.PciPxiBusType, 0x1093, 0x76ABC4C4)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
	public class TordaDexCatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
	{
		/// <summary>
		/// Qualified XName for this catalog item.
		/// </summary>
		public static readonly XName Name =
			XName.Get("TordaDex", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <inheritdoc/>
		public void Build(ICatalogItemBuilder builder)
		{
			// This helper creates the root, adds the connector, and is later cast to the accessory
			// connector interface.
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// The root must exist before the values below are set on it. The literal name repeats
			// the local name of Name rather than reading it.
			var root = helper.CreateRoot(SCExpressPXIeModuleKind.Name, LocalizedStrings.PXIAnalogOutputModule, "TordaDex");
			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogOutput" });
			// Eight channels; each power-up array below has one entry per channel, in this same
			// order.
			builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1", "ao2", "ao3", "ao4", "ao5", "ao6", "ao7" });

			// Marks static power-up states as supported; the limits and per-line arrays that
			// follow describe them.
			builder.SetValue(root, DAQmxSymbols.IsStaticAOPowerUpStateSupported, true);
			// The current limits are symmetric, 0.02 and -0.02, and are stored as doubles.
			builder.SetValue(root, DAQmxSymbols.StaticAOPowerUpStateCurrentMaxValue, 0.02);
			builder.SetValue(root, DAQmxSymbols.StaticAOPowerUpStateCurrentMinValue, -0.02);
			// The same eight names as the channel list, so entry i of each power-up array below
			// applies to channel aoi.
			builder.SetValue(root, DAQmxSymbols.StaticAOPowerUpStateLines, new[] { "ao0", "ao1", "ao2", "ao3", "ao4", "ao5", "ao6", "ao7" });
			// Every line starts in the high-impedance state, with eight entries, one per line.
			builder.SetValue(root, DAQmxSymbols.StaticAOPowerUpStateTypes, new[] { StaticAoPowerUpStatesEnum.HighImpedance, StaticAoPowerUpStatesEnum.HighImpedance, StaticAoPowerUpStatesEnum.HighImpedance, StaticAoPowerUpStatesEnum.HighImpedance, StaticAoPowerUpStatesEnum.HighImpedance,
					StaticAoPowerUpStatesEnum.HighImpedance, StaticAoPowerUpStatesEnum.HighImpedance, StaticAoPowerUpStatesEnum.HighImpedance });
			// The voltage limits are symmetric at 16.0 and -16.0; the default power-up value of 0
			// lies inside both this range and the current range.
			builder.SetValue(root, DAQmxSymbols.StaticAOPowerUpStateVoltageMaxValue, 16.0);
			builder.SetValue(root, DAQmxSymbols.StaticAOPowerUpStateVoltageMinValue, -16.0);

			// One initial value per line, all 0; the count must stay at eight to line up with the
			// line names.
			builder.SetValue(root, DAQmxSymbols.StaticAOPowerUpStates, new double[] { 0, 0, 0, 0, 0, 0, 0, 0 });
			// Each line carries the same supported-type code, 7, stored as a plain int.
			builder.SetValue(root, DAQmxSymbols.StaticAOPowerUpSupportedTypes, new[] { 7, 7, 7, 7, 7, 7, 7, 7 });
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Full);
			// Self-calibration is declared unsupported, while the full self-test mode is declared.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

			helper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));

			// A direct cast: if the helper does not implement the accessory interface, this throws
			// InvalidCastException.
			var accessorySlots = (IAccessoryConnectorHighLevelHelper)helper;
			// The single slot, Connector0, lists three accepted accessory strings, including
			// entries for unknown and unsupported SC Express accessories.
			accessorySlots.AddAccessorySlot(root, "Connector0", 0, new[] { "PXIe SC 8-chan analog output", "Unknown SC Express", "Unsupported SC Express" }, LocalizedStrings.Connector0);
		}
	}
}
