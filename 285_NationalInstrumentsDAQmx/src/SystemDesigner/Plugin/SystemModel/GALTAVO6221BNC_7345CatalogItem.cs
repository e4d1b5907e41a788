/*
 * Describes one multifunction USB DAQ device to the System Designer catalog. When the catalog
 * calls Build, it creates a root device process of MSeriesUSBDeviceKind and stores the device's
 * capabilities on it as symbol values through the builder. Those values are fixed string and enum
 * arrays naming soft front panels, analog and counter channels, digital lines and ports, and
 * per-line power-up states, followed by discovery settings. Build finishes by creating an upstream
 * USB connector and adding it to the root. The static Name is the qualified XML name whose local
 * part matches the identifier Build passes to CreateRoot.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents the catalog item for an NI USB-6221 (BNC) DAQ Device.
	/// </summary>
	[ExportItemToCatalog(typeof(GALTAVO6221BNC_7345CatalogItem), AccessModifier = CatalogAccessModifier.Package)]
	[PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[WithHardwareIdentifierMetadata(2, 14627, 29509)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	public class GALTAVO6221BNC_7345CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
	{
		// Works entirely through the builder: it gets the device and connector helpers from it and
		// sets every value on the one root it creates, keeping no state in fields.
		public void Build(ICatalogItemBuilder builder)
		{
			IDeviceHighLevelHelper deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// The third argument is the same text as the local part of Name at the bottom of the
			// class, so keep the two identical when renaming; the last argument is passed as null.
			IProcess rootDevice = deviceHighLevelHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6221BNC_7345", null);
			builder.SetValue(rootDevice, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput",
			});
			// The sixteen names ai0 to ai15 are in ordinal string order, not numeric order, so
			// ai10 through ai15 sit between ai1 and ai2.
			builder.SetValue(rootDevice, DAQmxSymbols.AIChannels, new string[]
			{
				"ai0",
				"ai1",
				"ai10",
				"ai11",
				"ai12",
				"ai13",
				"ai14",
				"ai15",
				"ai2",
				"ai3",
				"ai4",
				"ai5",
				"ai6",
				"ai7",
				"ai8",
				"ai9",
			});
			// Fifteen internal paths, each starting with an underscore and joining two terminal
			// names with _vs_, kept apart from the user-facing AIChannels list.
			builder.SetValue(rootDevice, DAQmxSymbols.AIInternalChannels, new string[]
			{
				"_ai0_vs_calSrcHi",
				"_ai8_vs_calSrcHi",
				"_aignd_vs_aignd",
				"_aignd_vs_aisense",
				"_aignd_vs_aisense2",
				"_aignd_vs_calSrcHi",
				"_ao0_vs_aognd",
				"_ao1_vs_aognd",
				"_boardTempSensor_vs_aignd",
				"_calSrcHi_vs_aignd",
				"_calSrcHi_vs_calSrcHi",
				"_calSrcLo_vs_aignd",
				"_calSrcMid_vs_aignd",
				"_calref_vs_aignd",
				"_calref_vs_calSrcHi",
			});
			builder.SetValue(rootDevice, DAQmxSymbols.AOChannels, new string[]
			{
				"ao0",
				"ao1",
			});
			builder.SetValue(rootDevice, DAQmxSymbols.CIChannels, new string[]
			{
				"ctr0",
				"ctr1",
			});
			// Counter output lists the same two counters as counter input plus freqout, giving
			// three entries against two.
			builder.SetValue(rootDevice, DAQmxSymbols.COChannels, new string[]
			{
				"ctr0",
				"ctr1",
				"freqout",
			});
			// Three ports of eight lines each, 24 names in port/line form; DOLines below repeats
			// the same 24 names in the same order.
			builder.SetValue(rootDevice, DAQmxSymbols.DILines, new string[]
			{
				"port0/line0",
				"port0/line1",
				"port0/line2",
				"port0/line3",
				"port0/line4",
				"port0/line5",
				"port0/line6",
				"port0/line7",
				"port1/line0",
				"port1/line1",
				"port1/line2",
				"port1/line3",
				"port1/line4",
				"port1/line5",
				"port1/line6",
				"port1/line7",
				"port2/line0",
				"port2/line1",
				"port2/line2",
				"port2/line3",
				"port2/line4",
				"port2/line5",
				"port2/line6",
				"port2/line7",
			});
			builder.SetValue(rootDevice, DAQmxSymbols.DIPorts, new string[]
			{
				"port0",
				"port1",
				"port2",
			});
			builder.SetValue(rootDevice, DAQmxSymbols.DOLines, new string[]
			{
				"port0/line0",
				"port0/line1",
				"port0/line2",
				"port0/line3",
				"port0/line4",
				"port0/line5",
				"port0/line6",
				"port0/line7",
				"port1/line0",
				"port1/line1",
				"port1/line2",
				"port1/line3",
				"port1/line4",
				"port1/line5",
				"port1/line6",
				"port1/line7",
				"port2/line0",
				"port2/line1",
				"port2/line2",
				"port2/line3",
				"port2/line4",
				"port2/line5",
				"port2/line6",
				"port2/line7",
			});
			builder.SetValue(rootDevice, DAQmxSymbols.DOPorts, new string[]
			{
				"port0",
				"port1",
				"port2",
			});
			builder.SetValue(rootDevice, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
			{
				"port0/line0",
				"port0/line1",
				"port0/line2",
				"port0/line3",
				"port0/line4",
				"port0/line5",
				"port0/line6",
				"port0/line7",
				"port1/line0",
				"port1/line1",
				"port1/line2",
				"port1/line3",
				"port1/line4",
				"port1/line5",
				"port1/line6",
				"port1/line7",
				"port2/line0",
				"port2/line1",
				"port2/line2",
				"port2/line3",
				"port2/line4",
				"port2/line5",
				"port2/line6",
				"port2/line7",
			});
			// Holds one Tristate entry for each of the 24 names in DigitalPowerUpStateLines, so
			// adding or removing a line in one list without the other leaves the counts unequal.
			builder.SetValue(rootDevice, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
			{
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
			});
			// Marks power-up states as supported on the same root that received the two power-up
			// arrays above.
			builder.SetValue(rootDevice, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue(rootDevice, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(rootDevice, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(rootDevice, DiscoverySymbols.SupportsSelfCalibration, true);
			IConnectorHighLevelHelper connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector type is given in expanded XName form, {namespace}local, and the
			// instance is named USB, with its display name taken from UsbConnectorCatalogItem.
			IProcess connector5 = connectorHighLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
			// The direction is set before AddConnector attaches the connector to the root device,
			// so the connector is fully configured when it joins the device.
			connectorHighLevelHelper.SetConnectorDirection(connector5, ConnectorDirection.Upstream);
			deviceHighLevelHelper.AddConnector(rootDevice, connector5);
		}
		
		/// <summary>
		/// Xml name for the hardware model kind for an NI USB-6221 (BNC) DAQ Device.
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO6221BNC_7345", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
