/*
 * Registers a USB multifunction I/O device with the system-model catalog. The class attributes
 * export it and carry its license, hardware identifier and detection metadata. When the catalog
 * calls Build, it creates the root node through the device helper and then sets every channel,
 * line, port and discovery value on that node. It finishes by attaching an upstream USB connector.
 * This item adds no accessory slot, so its model ends with the connector.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The hardware match for this item is defined by these attributes alone; Build does not refer
	/// to them.
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[ExportItemToCatalog(typeof(GALTAVO6281_733FCatalogItem), AccessModifier = CatalogAccessModifier.Free)]
	[WithHardwareIdentifierMetadata(2, 0x3923, 0x733F)]
	[WithHardwareDetectionMetadata(HardwareDetection.Permanent)]
	public class GALTAVO6281_733FCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
	{
		/// <summary>
		/// Each value is stored against the rootProcess node, so CreateRoot must run before any
		/// SetValue or connector call.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// The "GALTAVO6281_733F" string matches the local part of Name below; keep the two in
			// step when renaming.
			var rootProcess = helper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6281_733F", null);

			builder.SetValue(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// String ordering places ai10 to ai15 after ai1, giving 16 names in total.
			builder.SetValue(rootProcess, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
			// This list holds 15 internal analog input names, separate from the user-visible
			// AIChannels.
			builder.SetValue(rootProcess, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
			builder.SetValue(rootProcess, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
			builder.SetValue(rootProcess, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
			// Counter output offers ctr0 and ctr1, as counter input does, plus freqout.
			builder.SetValue(rootProcess, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
			// There are 24 line names, 8 for each of port0, port1 and port2, and each prefix
			// matches a name in DIPorts.
			builder.SetValue(rootProcess, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue(rootProcess, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
			builder.SetValue(rootProcess, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue(rootProcess, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
			// The line list and the state list below each have 24 entries, one per line, so they
			// must be edited together.
			builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			// Each of the 24 lines powers up Tristate.
			builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
			// This flag goes with the two power-up lists above, marking the device as accepting
			// power-up states.
			builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// The reset and self-test modes are stored as integer casts of their enum values.
			builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware));
			builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic));
			builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);

			var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector type uses the "{namespace}local" name form, with the display name
			// taken from UsbConnectorCatalogItem and the instance name "USB".
			var connectorIntroduction = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
			// Upstream direction marks this device as the side that plugs into a host's USB port.
			connectorHelper.SetConnectorDirection(connectorIntroduction, ConnectorDirection.Upstream);
			// The connector's direction is set before it is attached to the root node.
			helper.AddConnector(rootProcess, connectorIntroduction);
		}

		/// <summary>
		/// The local part here equals the string given to CreateRoot, and the namespace is the
		/// plugin's system-model namespace.
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO6281_733F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
