/*
 * Defines a second PCI module that only has digital outputs, as a public catalog item. Its
 * attributes carry the catalog export, a hardware identifier triple, two license identifiers and
 * the discoverable flag. Build obtains the module high-level helper, creates the root process, and
 * then stores the soft front panel, line, port, power-up and discovery settings on that root in
 * sequence. Every SetValue call depends on the root returned by the first call. The class holds no
 * state beyond its static Name.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The hardware identifier differs from the PCI sibling item only in its third number. The
	/// license identifiers are the same pair.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI6513_70C8CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(1, 4243, 28872)]
	[PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[WithHardwareDetectionMetadata( HardwareDetection.Discoverable )]
	public class NIPCI6513_70C8CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
	{
		// The local name repeats the identifier string that Build passes to CreateRoot. Build does
		// not use this field.
		public static readonly XName Name = XName.Get("NIPCI6513_70C8", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		// Has no branches or loops. Every property goes onto the one root created first, so
		// calling Build only involves the given builder.
		public void Build(ICatalogItemBuilder builder)
		{
			// Creates the root process from three inputs: the module kind's name, a localized
			// device label and this item's identifier. All later SetValue calls write to the
			// process it returns.
			IProcess root = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name,LocalizedStrings.DigitalIODevice,"NIPCI6513_70C8");
			// Lists just the digital output panel, in line with the absence of any input lines or
			// ports below.
			builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,new string[]{"NationalInstruments.InstrumentFramework.DigitalOutput"});

			// 64 paths, built from ports 0 to 7 with eight lines (0 to 7) under each.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7","port3/line0","port3/line1","port3/line2","port3/line3","port3/line4","port3/line5","port3/line6","port3/line7","port4/line0","port4/line1","port4/line2","port4/line3","port4/line4","port4/line5","port4/line6","port4/line7","port5/line0","port5/line1","port5/line2","port5/line3","port5/line4","port5/line5","port5/line6","port5/line7","port6/line0","port6/line1","port6/line2","port6/line3","port6/line4","port6/line5","port6/line6","port6/line7","port7/line0","port7/line1","port7/line2","port7/line3","port7/line4","port7/line5","port7/line6","port7/line7"});
			// Contains ten names: ports 0 to 7 plus port0_32 and port4_32. The port list is
			// therefore longer than the set of port prefixes in the line list.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new string[]{"port0","port0_32","port1","port2","port3","port4","port4_32","port5","port6","port7"});
			// Repeats the 64 output line names in the same order, so every output line takes a
			// power-up state.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7","port3/line0","port3/line1","port3/line2","port3/line3","port3/line4","port3/line5","port3/line6","port3/line7","port4/line0","port4/line1","port4/line2","port4/line3","port4/line4","port4/line5","port4/line6","port4/line7","port5/line0","port5/line1","port5/line2","port5/line3","port5/line4","port5/line5","port5/line6","port5/line7","port6/line0","port6/line1","port6/line2","port6/line3","port6/line4","port6/line5","port6/line6","port6/line7","port7/line0","port7/line1","port7/line2","port7/line3","port7/line4","port7/line5","port7/line6","port7/line7"});
			// All entries are Low. Each state is tied to a line only by sharing its index in the
			// list above, since the states hold no names.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low});
			// Set to true alongside the power-up line and state lists above.
			builder.SetValue<bool>(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes are plain integer values, both 1. Self-calibration is then
			// marked as not supported.
			builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}
}
