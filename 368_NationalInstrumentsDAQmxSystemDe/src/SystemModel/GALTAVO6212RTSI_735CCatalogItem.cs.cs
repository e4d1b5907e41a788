/*
 * Describes one USB multifunction I/O device to the catalog. The attributes let the catalog export
 * the class and match it to detected hardware, and Build fills in the device's model through the
 * builder it is given. Build first asks the builder for a device helper and creates the root node,
 * then sets every property on that root with builder.SetValue, so the root must exist before any
 * value is set. The properties cover the soft front panels offered, the analog, counter and
 * digital channel names, digital power-up state support and discovery options. A USB connector is
 * created last, marked as the upstream end and attached to the root.
 */
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents a USB-6212 device in the catalog.
	/// </summary>
	[ExportItemToCatalog(typeof(GALTAVO6212RTSI_735CCatalogItem), AccessModifier=CatalogAccessModifier.Internal)]
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[WithHardwareIdentifierMetadata(2, 14627, 29532)]
	[WithHardwareDetectionMetadata(HardwareDetection.Field)]
	public class GALTAVO6212RTSI_735CCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
	{
		/// <summary>
		/// The unique name for this catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO6212RTSI_735C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		/// <summary>
		/// Initializes a new instance of the GALTAVO6212RTSI_735CCatalogItem class.
		/// </summary>
		public GALTAVO6212RTSI_735CCatalogItem()
		{
		}
		
		/// <summary>
		/// Builds the item representing USB-6212.
		/// </summary>
		/// <param name="builder">The item builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The device helper supplies both CreateRoot here and AddConnector at the end of
			// Build, so the same instance is kept for the whole method.
			var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// The root is created with the USB device kind name, a localized display label and a
			// name string equal to the local part of Name; the returned node is the target of
			// every SetValue below.
			var system = deviceHelper.CreateRoot(
				MSeriesUSBDeviceKind.Name,
				Resources.LocalizedStrings.MultifunctionIODevice,
				"GALTAVO6212RTSI_735C");
			// Lists the soft front panel types offered for this device, covering analog input and
			// output, counter input and output, and digital input and output.
			builder.SetValue(
				system, 
				NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, 
				new string[] { 
					"NationalInstruments.InstrumentFramework.AnalogInput",
					"NationalInstruments.InstrumentFramework.AnalogOutput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterOutput",
					"NationalInstruments.InstrumentFramework.DigitalInput",
					"NationalInstruments.InstrumentFramework.DigitalOutput",
				});
			// Sixteen analog input channels, ai0 through ai15, given in string sort order, so ai10
			// to ai15 come right after ai1 rather than after ai9.
			builder.SetValue(system, DAQmxSymbols.AIChannels, new string[] { "ai0" ,
				"ai1" ,
				"ai10" ,
				"ai11" ,
				"ai12" ,
				"ai13" ,
				"ai14" ,
				"ai15" ,
				"ai2" ,
				"ai3" ,
				"ai4" ,
				"ai5" ,
				"ai6" ,
				"ai7" ,
				"ai8" ,
				"ai9" });
			// Fourteen internal analog input channel names, each with a leading underscore and of
			// the form first_vs_second, kept apart from the user channels in AIChannels.
			builder.SetValue(system, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi" ,
				"_ai8_vs_calSrcHi" ,
				"_aignd_vs_aignd" ,
				"_aignd_vs_aisense" ,
				"_aignd_vs_calSrcHi" ,
				"_ao0_vs_aognd" ,
				"_ao1_vs_aognd" ,
				"_boardTempSensor_vs_aignd" ,
				"_calSrcHi_vs_aignd" ,
				"_calSrcHi_vs_calSrcHi" ,
				"_calSrcLo_vs_aignd" ,
				"_calSrcMid_vs_aignd" ,
				"_calref_vs_aignd" ,
				"_calref_vs_calSrcHi" });
			builder.SetValue(system, DAQmxSymbols.AOChannels, new string[] { "ao0" ,
				"ao1" });
			builder.SetValue(system, DAQmxSymbols.CIChannels, new string[] { "ctr0" ,
				"ctr1" });
			// Counter outputs list freqout besides the two counters that also appear as counter
			// inputs, so this list has three names and CIChannels has two.
			builder.SetValue(system, DAQmxSymbols.COChannels, new string[] { "ctr0" ,
				"ctr1" ,
				"freqout" });
			// Thirty-two digital input lines: port0 holds sixteen lines and port1 and port2 eight
			// each, and the port0 names are in string sort order, so line10 to line15 follow
			// line1.
			builder.SetValue(system, DAQmxSymbols.DILines, new string[] { "port0/line0" ,
				"port0/line1" ,
				"port0/line10" ,
				"port0/line11" ,
				"port0/line12" ,
				"port0/line13" ,
				"port0/line14" ,
				"port0/line15" ,
				"port0/line2" ,
				"port0/line3" ,
				"port0/line4" ,
				"port0/line5" ,
				"port0/line6" ,
				"port0/line7" ,
				"port0/line8" ,
				"port0/line9" ,
				"port1/line0" ,
				"port1/line1" ,
				"port1/line2" ,
				"port1/line3" ,
				"port1/line4" ,
				"port1/line5" ,
				"port1/line6" ,
				"port1/line7" ,
				"port2/line0" ,
				"port2/line1" ,
				"port2/line2" ,
				"port2/line3" ,
				"port2/line4" ,
				"port2/line5" ,
				"port2/line6" ,
				"port2/line7" });
			// Names the three ports that prefix the line names above.
			builder.SetValue(system, DAQmxSymbols.DIPorts, new string[] { "port0" ,
				"port1" ,
				"port2" });
			// Repeats the same 32 names in the same order as DILines, so each listed line appears
			// as both an input and an output.
			builder.SetValue(system, DAQmxSymbols.DOLines, new string[] { "port0/line0" ,
				"port0/line1" ,
				"port0/line10" ,
				"port0/line11" ,
				"port0/line12" ,
				"port0/line13" ,
				"port0/line14" ,
				"port0/line15" ,
				"port0/line2" ,
				"port0/line3" ,
				"port0/line4" ,
				"port0/line5" ,
				"port0/line6" ,
				"port0/line7" ,
				"port0/line8" ,
				"port0/line9" ,
				"port1/line0" ,
				"port1/line1" ,
				"port1/line2" ,
				"port1/line3" ,
				"port1/line4" ,
				"port1/line5" ,
				"port1/line6" ,
				"port1/line7" ,
				"port2/line0" ,
				"port2/line1" ,
				"port2/line2" ,
				"port2/line3" ,
				"port2/line4" ,
				"port2/line5" ,
				"port2/line6" ,
				"port2/line7" });
			builder.SetValue(system, DAQmxSymbols.DOPorts, new string[] { "port0" ,
				"port1" ,
				"port2" });
			// Unlike DILines and DOLines, this list puts the port0 lines in numeric order, line0
			// to line15, so from index 2 onward within port0 a position here holds a different
			// line than the same position in DILines; for example, index 2 is port0/line2 here but
			// port0/line10 there.
			builder.SetValue(system, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0" ,
				"port0/line1" ,
				"port0/line2" ,
				"port0/line3" ,
				"port0/line4" ,
				"port0/line5" ,
				"port0/line6" ,
				"port0/line7" ,
				"port0/line8" ,
				"port0/line9" ,
				"port0/line10" ,
				"port0/line11" ,
				"port0/line12" ,
				"port0/line13" ,
				"port0/line14" ,
				"port0/line15" ,
				"port1/line0" ,
				"port1/line1" ,
				"port1/line2" ,
				"port1/line3" ,
				"port1/line4" ,
				"port1/line5" ,
				"port1/line6" ,
				"port1/line7" ,
				"port2/line0" ,
				"port2/line1" ,
				"port2/line2" ,
				"port2/line3" ,
				"port2/line4" ,
				"port2/line5" ,
				"port2/line6" ,
				"port2/line7" });
			// Thirty-two entries, all Tristate, equal in count to DigitalPowerUpStateLines above.
			builder.SetValue(system, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate,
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
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate });
			// Turns power-up state support on, alongside the line and state lists set just above.
			builder.SetValue(system, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes are each set to the integer 1, and self-calibration is
			// flagged as supported on the lines that follow.
			builder.SetValue(system, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(system, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(system, DiscoverySymbols.SupportsSelfCalibration, true);
			// A separate connector helper builds the connector and sets its direction; the device
			// helper then attaches it to the root.
			var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector type is given as a full XML name in {namespace}local form, its display
			// text comes from UsbConnectorCatalogItem and its name is "USB".
			var connector = connectorHelper.CreateInstance(
				"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
				UsbConnectorCatalogItem.DisplayName,
				"USB");
			// Upstream direction marks the device side of the USB link, which plugs into a host-side
			// connector.
			connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
			// Attaching happens after the direction is set, so the root receives a connector that
			// is already configured.
			deviceHelper.AddConnector(system, connector);
		}
	}
}
