/*
 * Describes one PXI Express multifunction I/O module to the system-model catalog. The class
 * attributes export it as a public catalog item and attach a hardware identifier, automatic
 * detection and a PXIe peripheral connector as module metadata. When the catalog calls Build, the
 * method creates the module's root element. It then writes onto that root, in order, the channel
 * names, the digital lines and ports, the power-up states, the reset, self-test and calibration
 * capabilities, the chassis connector and one accessory slot.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	using System.ComponentModel.Composition;
	using System.Xml.Linq;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using NationalInstruments.SoftFrontPanel.SystemModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.SystemModel;
	using NationalInstruments.SystemManagement;
	using NationalInstruments.Pxi.SystemModel;

	/// <summary>
	/// Among the attributes, the hardware identifier differs from the sibling 6358 item only in its
	/// third value. The connector type in the module metadata is the same one that
	/// AddModuleConnector links at the end of Build.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[ExportItemToCatalog(typeof(JalmeTec6356_7436C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata((ushort)1, (ushort)4243, 1949746372)]
	[WithHardwareDetectionMetadata(HardwareDetection.Auto)]
	[WithModuleMetadata(typeof (PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec6356_7436C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
	{
		/// <summary>
		/// The name of this item
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec6356_7436C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Implements ICatalogItem.Build()
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// The root has to be created before any SetValue call, because every later step writes
			// onto it. Its last argument repeats the local part of Name, so the two strings must
			// change together.
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var root = moduleHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6356_7436C4C4");
			// The soft front panels cover the analog input and output, counter input and output,
			// and digital input and output families that the channel lists below expose.
			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// There are eight analog inputs and two analog outputs, each named by a zero-based
			// index.
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
			builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
			builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });
			// The output counters include freqout as well as the four counters shared with the
			// inputs, so the CI and CO lists are not interchangeable.
			builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
			// Three ports of eight lines give 24 line names. The DI, DO and power-up line lists
			// use the same names in the same order.
			builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
			builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			// All 24 entries are Tristate, one for each entry of DigitalPowerUpStateLines, so a
			// line added there also needs a state here.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
			builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes are stored as ints cast from their enums, not as enum
			// values.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
			// Links the module to the PXIe peripheral connector by its namespace-qualified XName,
			// the same connector type that is named in the class's module metadata.
			moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
			// The only accessory slot, index 0, accepts six accessory kinds. The last of them, the
			// VHDCI terminal block, is absent from the sibling item's slots.
			moduleHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16",
				"TB Requires PXI VHDCI"
			}, LocalizedStrings.Connector0);
		}
	}
}
