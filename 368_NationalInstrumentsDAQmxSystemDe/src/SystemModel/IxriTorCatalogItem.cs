/*
 * Registers a catalog item for an eight-counter PXIe counter/timer module. Its Build body and
 * attributes match the IxnoDor item except for the names and the hardware identifier. Build
 * creates the root through the module helper, then stores front panel names, counter channels,
 * digital lines and ports, and discovery capabilities. It then adds the PXIe slot connector.
 * Finally, it casts the helper to the accessory connector interface and adds a single slot for a
 * 68-pin TIO accessory.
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
	/// Describes the PXIe-6612 product.
	/// </summary>
	[PartMetadata("LicenseIdentifier",
		new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(IxriTorCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(
		HardwareIdentifier.PciPxiBusType, 0x1093, 0x76C9C4C4)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
	public class IxriTorCatalogItem : ICatalogItemExport<TIOSeriesPXIeModuleKind>
	{
		/// <summary>
		/// Qualified XName for this catalog item.
		/// </summary>
		public static readonly XName Name =
			XName.Get("IxriTor", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <inheritdoc/>
		public void Build(ICatalogItemBuilder builder)
		{
			// One helper object does both jobs: it creates the root and connector here, and it is
			// cast later for the accessory slot.
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The root comes first because every value below is set on it. The literal last
			// argument is kept equal to the local name of Name by hand.
			var root = helper.CreateRoot(TIOSeriesPXIeModuleKind.Name, LocalizedStrings.PXICounterTimerModule, "IxriTor");
			// The front panel names are fully qualified strings for counter and digital input and
			// output.
			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

			// Eight counter input channels, ctr0 to ctr7.
			builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7" });
			// Nine output entries: the same eight counters plus freqout, so the output list is one
			// entry longer than the input list.
			builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7", "freqout" });
			// Forty lines in total: 32 on port0 and 8 on port1. They are sorted as strings, so
			// port0/line10 to line19 come before port0/line2, which is at index 12, and an index
			// does not equal a line number.
			builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7" });
			// Two ports, matching the prefixes used by the line strings.
			builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1" });
			// An identical copy of the input line list, in the same string order.
			builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7" });
			builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1" });

			// The enum members are cast, so the symbols hold int values.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Full);
			// Self-calibration is declared unsupported, while the full self-test mode is declared.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

			// The slot connector is attached after all root values and before the accessory slot.
			helper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));

			// A direct cast: it throws InvalidCastException if the helper does not implement the
			// accessory connector interface.
			var accessorySlots = (IAccessoryConnectorHighLevelHelper)helper;
			// Adds one slot, Connector0, whose only accepted accessory string is 68-Pin TIO, shown
			// with a localized label.
			accessorySlots.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TIO" }, LocalizedStrings.Connector0);
		}
	}
}
