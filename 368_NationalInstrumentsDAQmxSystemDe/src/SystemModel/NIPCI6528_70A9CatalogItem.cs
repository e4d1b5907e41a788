/*
 * Describes one catalog entry for a 24-line-per-direction digital PCI module, exported with
 * hardware identifier and detection metadata. Build creates the root node under
 * DigitalIOPCIModuleKind and then sets that node's soft front panels, lines, ports, power-up
 * states and discovery values. Input uses ports 0 to 2 and output uses ports 3 to 5, with power-up
 * states only on the outputs. No accessory slots are added, and self calibration is reported as
 * unsupported.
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
	/// This class represents the node that composes all of the parts that are added to the NIPCI6528_70A9 node.
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[ExportItemToCatalog(typeof(NIPCI6528_70A9CatalogItem), AccessModifier = default(AccessModifier))]
	[WithHardwareIdentifierMetadata(1, 4243, 28841)]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	public class NIPCI6528_70A9CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
	{
		/// <summary>
		/// Build the items and assign default values.
		/// </summary>
		/// <param name="builder">The builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper is used once, chained, to create the root with the local name
			// "NIPCI6528_70A9". Every value below is set on the node it returns.
			var nIPCI6528_70A9 = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, NIPCI6528_70A9CatalogItem.Name.LocalName, null, 1);
			// Lists only the digital input and digital output soft front panels, matching the
			// digital-only channel set below.
			builder.SetValue(nIPCI6528_70A9, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// Input lines are eight per port on port0 to port2, 24 in all, in numeric order.
			builder.SetValue(nIPCI6528_70A9, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			// Alongside the three single ports, this list holds the extra name "port0_24", which
			// has no lines of its own in DILines.
			builder.SetValue(nIPCI6528_70A9, DAQmxSymbols.DIPorts, new[] { "port0", "port0_24", "port1", "port2" });
			// Output lines use port3 to port5, separate from the input ports, so the two line
			// lists share no entries.
			builder.SetValue(nIPCI6528_70A9, DAQmxSymbols.DOLines, new[] { "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7" });
			// Mirrors the input port list: three single ports plus the extra name "port3_24".
			builder.SetValue(nIPCI6528_70A9, DAQmxSymbols.DOPorts, new[] { "port3", "port3_24", "port4", "port5" });
			// This list is identical to DOLines, so input ports 0 to 2 get no power-up state.
			builder.SetValue(nIPCI6528_70A9, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7" });
			// Every entry is Low. The trailing comma before the closing brace adds no element.
			builder.SetValue(nIPCI6528_70A9, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, });
			// Power-up state is flagged as supported for the output lines listed above.
			builder.SetValue(nIPCI6528_70A9, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue(nIPCI6528_70A9, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(nIPCI6528_70A9, DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self calibration is set to false, as in the other digital I/O catalog item.
			builder.SetValue(nIPCI6528_70A9, DiscoverySymbols.SupportsSelfCalibration, false);
		}

		/// <summary>
		/// Exported name of the catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCI6528_70A9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
