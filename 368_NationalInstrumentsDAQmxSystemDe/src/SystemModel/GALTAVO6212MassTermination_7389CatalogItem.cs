/*
 * Describes a USB multifunction I/O device for the system model catalog. The class is exported
 * with a hardware identifier and no hardware detection, and Build fills a single root node. Build
 * first creates that root through the device helper, then sets on it the channel, port and line
 * lists for analog, counter and digital I/O, the digital power-up defaults and the discovery
 * capabilities. It ends by creating a USB connector, configuring it as an output and attaching it,
 * and by adding one accessory slot.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents the default model content for NI USB6212 Mass Termination.
	/// </summary>
	[ExportItemToCatalog(typeof(GALTAVO6212MassTermination_7389CatalogItem))]
	[WithHardwareIdentifier(2, 0x3923, 0x7389)]
	[WithHardwareDetection(HardwareDetection.None)]
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	public class GALTAVO6212MassTermination_7389CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
	{
		///<summary>Returns the identifier for the NI USB6212 Mass Termination catalog item.</summary>
		public static readonly XName Name = XName.Get("GALTAVO6212MassTermination_7389", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		/// <summary>
		/// Populates the model content item that appears in the catalog.
		/// </summary>
		/// <param name="builder">
		/// An <see cref="ICatalogItemBuilder"/> that contains helper methods to
		/// create model content.
		/// </param>
		public void Build(ICatalogItemBuilder builder)
		{
			var highLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// CreateRoot makes the node that every later SetValue and Add call targets, so it has
			// to run first; its last argument is the same text as the local part of Name.
			var node=highLevelHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6212MassTermination_7389");
			// Offers soft front panels for analog input and output, counter input and output, and
			// digital input and output.
			builder.SetValue(node, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {InstrumentFramework.InstrumentFrameworkTypeNames.AnalogInput, InstrumentFramework.InstrumentFrameworkTypeNames.AnalogOutput, InstrumentFramework.InstrumentFrameworkTypeNames.CounterInput, InstrumentFramework.InstrumentFrameworkTypeNames.CounterInput, InstrumentFramework.InstrumentFrameworkTypeNames.CounterOutput, InstrumentFramework.InstrumentFrameworkTypeNames.DigitalInput, InstrumentFramework.InstrumentFrameworkTypeNames.DigitalOutput});
			// Sixteen analog inputs, ai0 to ai15, kept in ordinal string order, so ai10 to ai15
			// sit between ai1 and ai2 rather than after ai9.
			builder.SetValue(node, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
			// Fourteen internal analog input names, each starting with an underscore and naming
			// one terminal against another with _vs_.
			builder.SetValue(node, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
			builder.SetValue(node, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1" });
			builder.SetValue(node, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
			// Counter output reuses ctr0 and ctr1 from the input list and adds freqout, so there
			// are three output channels against two inputs.
			builder.SetValue(node, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
			// Twenty-four lines, eight per port in portN/lineM form; the last, port2/line7, is the
			// eighth line of the third port.
			builder.SetValue(node, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			// These three names are exactly the port prefixes used in the line lists.
			builder.SetValue(node, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
			builder.SetValue(node, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue(node, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
			// The same 24 lines, in the same order as the input and output lists, name the lines
			// whose power-up state is set.
			builder.SetValue(node, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			// One entry for each of the 24 lines listed above, in the same order, and every entry
			// is Tristate.
			builder.SetValue(node, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
			builder.SetValue(node, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test capabilities are given as the integer 1, while self-calibration
			// is a boolean, set to true here.
			builder.SetValue(node, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(node, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(node, DiscoverySymbols.SupportsSelfCalibration, true);
			var deviceConnectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector kind is named by a string in {namespace}LocalName form; its display
			// name comes from UsbConnectorCatalogItem and its instance name is USB.
			var usbConnector = deviceConnectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
			// The direction is set while the connector is not yet attached to the node.
			deviceConnectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.ConnectorOutput);
			highLevelHelper.AddConnector(node, usbConnector);
			// Adds one slot, Connector0 at index 0, that accepts the five listed 68-pin accessory
			// names and is shown with the localized Connector0 label.
			highLevelHelper.AddAccessorySlot(node, "Connector0", 0, new string[] {"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"}, LocalizedStrings.Connector0);
		}
	}
}
