/*
 * Describes a USB multifunction device model to the system-model catalog through the same export
 * attributes and Build flow as the mass-termination item above. Build creates a root process of
 * the M Series USB device kind, sets soft front panels, analog, counter and digital channel names,
 * digital power-up defaults and discovery options on it, then creates a USB provider connector and
 * attaches it to that root. It ends there and adds no accessory slots. Every value depends on the
 * process from CreateRoot, so that call comes first.
 */
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

/// <summary>
/// An export of a catalog item to catalog with generated settings.
///
/// This catalog item represents a USB M Series device.
/// </summary>
[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
[ExportItemToCatalog(typeof(GALTAVO6225_732FCatalogItem))]
[WithHardwareIdentifierMetadata(2, 0x3923, 0x732F)][WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
public class GALTAVO6225_732FCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>, ICatalogItemExport
{
	/// <summary>
	/// Qualified XML name of this item. Its local part matches the identifier string passed to
	/// CreateRoot in Build, and both should change together.
	/// </summary>
	public static readonly XName Name = XName.Get("GALTAVO6225_732F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

	/// <summary>
	/// Builds the catalog item contribution.
	/// </summary>
	/// <param name="builder">
	/// The builder.
	/// </param>
	public void Build(ICatalogItemBuilder builder)
    {
		// One device helper serves both root creation and the later connector attachment.
		IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
        // The root kind matches the generic argument of ICatalogItemExport, and its label comes
        // from localized resources. All later values are stored against this process.
        IProcess process = deviceHelper.CreateRoot(MSeriesUSBDeviceKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.MultifunctionIODevice, "GALTAVO6225_732F");
		// Panel identifiers are plain strings that the compiler does not check.
		builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput"
			});
		// Eighty names, ai0 through ai79, in string order, so ai10 through ai19 sit between ai1
		// and ai2. Additions follow that ordering.
		builder.SetValue(process, DAQmxSymbols.AIChannels, new[] { "ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai16","ai17","ai18","ai19","ai2","ai20","ai21","ai22","ai23","ai24","ai25","ai26","ai27","ai28","ai29","ai3","ai30","ai31","ai32","ai33","ai34","ai35","ai36","ai37","ai38","ai39","ai4","ai40","ai41","ai42","ai43","ai44","ai45","ai46","ai47","ai48","ai49","ai5","ai50","ai51","ai52","ai53","ai54","ai55","ai56","ai57","ai58","ai59","ai6","ai60","ai61","ai62","ai63","ai64","ai65","ai66","ai67","ai68","ai69","ai7","ai70","ai71","ai72","ai73","ai74","ai75","ai76","ai77","ai78","ai79","ai8","ai9" });
		// Fifteen internal analog channel names, each underscore-prefixed and formed as two
		// terminals joined by _vs_. They are kept separate from the visible AI list.
		builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi" , "_ai8_vs_calSrcHi" , "_aignd_vs_aignd" , "_aignd_vs_aisense" , "_aignd_vs_aisense2" , "_aignd_vs_calSrcHi" , "_ao0_vs_aognd" , "_ao1_vs_aognd" , "_boardTempSensor_vs_aignd" , "_calSrcHi_vs_aignd" , "_calSrcHi_vs_calSrcHi" , "_calSrcLo_vs_aignd" , "_calSrcMid_vs_aignd" , "_calref_vs_aignd" , "_calref_vs_calSrcHi" });
		builder.SetValue(process, DAQmxSymbols.AOChannels, new[] { "ao0","ao1" });
		builder.SetValue(process, DAQmxSymbols.CIChannels, new[] { "ctr0","ctr1" });
		// The same counters as the input list plus freqout, so there are three output entries
		// against two input entries.
		builder.SetValue(process, DAQmxSymbols.COChannels, new[] { "ctr0","ctr1","freqout" });
		// Three ports of eight lines give 24 names, ordered port0/line0 to port2/line7. The
		// prefixes must agree with the DIPorts entries.
		builder.SetValue(process, DAQmxSymbols.DILines, new[] { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
		builder.SetValue(process, DAQmxSymbols.DIPorts, new[] { "port0","port1","port2" });
		// The output line list is identical to the input list, so each line is offered in both
		// directions.
		builder.SetValue(process, DAQmxSymbols.DOLines, new[] { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
		builder.SetValue(process, DAQmxSymbols.DOPorts, new[] { "port0","port1","port2" });
		// The lines that receive a default power-up state, in the same order as the output lines.
		builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
		// Every one of the 24 entries is Tristate, written as three rows of eight that line up
		// with port0, port1 and port2 in the line list above.
		builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new[] {
			DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,
			DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,
			DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate });
		// Turns on the power-up state support described by the two arrays above.
		builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
		builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
		builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
		// Self-calibration is reported as supported for this device.
		builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
		var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
		// The USB connector is built from the system model's USB connector item name and display
		// name and labelled USB.
		IProcess usbProcess = connectorHelper.CreateInstance(UsbConnectorCatalogItem.Name, NationalInstruments.SystemModel.UsbConnectorCatalogItem.DisplayName, "USB");
		// The direction is marked as provider before the attach on the next line. Build finishes
		// after that attach.
		connectorHelper.SetConnectorDirection(usbProcess, ConnectorDirection.Provider);
		deviceHelper.AddConnector(process, usbProcess);
    }
}
