/*
 * Describes one catalog entry for a digital-only PCI module, exported with hardware identifier and
 * detection metadata. Build creates the root node under DigitalIOPCIModuleKind and then sets that
 * node's soft front panels, digital lines and ports, power-up states and discovery values. Input
 * uses ports 0 to 3 and output uses ports 4 to 7, with power-up states given only for the output
 * lines. Unlike the multifunction item, it adds no accessory slots and reports no self
 * calibration.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.Net.Discovery;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Sockets;
using NationalInstruments.SourceModel.Validation;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier;
using NationalInstruments.ComponentModel;
using NationalInstruments.SourceModel.Sockets.Reflection;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Dependencies;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Symbols;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemDesign;
using NationalInstruments.SystemManagement.Implementation;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.HighLevelHelpers;
using NationalInstruments.Pxi.Design.Plugin;
using NationalInstruments.Pxi.Design.Plugin.Dependencies;
using NationalInstruments.SourceModel.Symbols;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// This class represents the node that composes all of the parts that are added to the NIPCI6514_7088 node.
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[ExportItemToCatalog(typeof(NIPCI6514_7088CatalogItem), AccessModifier = default(AccessModifier))]
	[WithHardwareIdentifierMetadata(1, 4243, 28808)]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	public class NIPCI6514_7088CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
	{
		/// <summary>
		/// Build the items and assign default values.
		/// </summary>
		/// <param name="builder">The builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper call is chained rather than stored because it is used only once, to
			// create the root. The root takes the local name "NIPCI6514_7088" and receives every
			// value set below.
			var nIPCI6514_7088 = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, NIPCI6514_7088CatalogItem.Name.LocalName, null, 1);
			// Only the digital input and digital output soft front panels are listed; this device
			// defines no analog or counter channels.
			builder.SetValue(nIPCI6514_7088, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// Input lines cover port0 through port3 with eight lines each, 32 in all, in numeric
			// order.
			builder.SetValue(nIPCI6514_7088, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7" });
			// Besides the four single input ports, this list holds the extra name "port0_32",
			// which has no lines of its own in DILines.
			builder.SetValue(nIPCI6514_7088, DAQmxSymbols.DIPorts, new[] { "port0", "port0_32", "port1", "port2", "port3" });
			// Output lines sit on port4 through port7, which are separate from the input ports, so
			// no line appears in both DILines and DOLines.
			builder.SetValue(nIPCI6514_7088, DAQmxSymbols.DOLines, new[] { "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7" });
			// Follows the same pattern as the input ports: four single ports plus the extra name
			// "port4_32".
			builder.SetValue(nIPCI6514_7088, DAQmxSymbols.DOPorts, new[] { "port4", "port4_32", "port5", "port6", "port7" });
			// This list matches DOLines, so only output lines get power-up states; input ports 0
			// to 3 have none.
			builder.SetValue(nIPCI6514_7088, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7" });
			// Every entry is Low, whereas the multifunction item uses Tristate.
			builder.SetValue(nIPCI6514_7088, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });
			// Power-up state is flagged as supported, so the output line list and states above
			// apply.
			builder.SetValue(nIPCI6514_7088, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes use the same integer value, 1, as the other catalog items.
			builder.SetValue(nIPCI6514_7088, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(nIPCI6514_7088, DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self calibration is set to false for this digital I/O device.
			builder.SetValue(nIPCI6514_7088, DiscoverySymbols.SupportsSelfCalibration, false);
		}

		/// <summary>
		/// Exported name of the catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCI6514_7088", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
