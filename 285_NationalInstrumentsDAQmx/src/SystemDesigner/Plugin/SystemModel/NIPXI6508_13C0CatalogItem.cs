/*
 * Describes a PXI digital I/O module as a catalog entry. Build creates a DigitalIOPXIModuleKind
 * root node, then stores the supported soft front panels, the digital line and port names for
 * input and output, and the discovery capabilities. Last, it attaches a PXI slot connector to the
 * node. Each SetValue call and the connector call depend on the module node that CreateRoot
 * returns, so CreateRoot must stay first.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using LS=NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Besides the export, license, detection and hardware-identifier attributes,
	/// WithModuleMetadata references PxiHybridConnectorCatalogItem. That matches the
	/// PxiHybridConnector name that Build gives the module connector.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPXI6508_13C0CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	[PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[WithHardwareDetectionMetadata(HardwareDetection.DiscoveryAndDetection)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x13C0)]
	public class NIPXI6508_13C0CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
	{
		// The local part of this name equals the string passed to CreateRoot below, so changing
		// one without the other makes the two names differ.
		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPXI6508_13C0","http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		public void Build(ICatalogItemBuilder builder)
		{
			// The high-level helper is taken from the builder, and the module node it returns is
			// what every later call in Build targets.
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var module = helper.CreateRoot(DigitalIOPXIModuleKind.Name, LS.PXIDigitalIOModule, "NIPXI6508_13C0", identifier: null, 1);
			// Only digital input and digital output panels are listed, matching the absence of
			// analog and counter channel symbols on this module.
			builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] {"NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
			// Holds 96 entries, line0 to line7 for each of port0 to port11. The entries are in
			// string sort order, so port10 and port11 come right after port1 and before port2.
			// Code that reads the list by position cannot assume numeric port order.
			builder.SetValue(module, DAQmxSymbols.DILines, new [] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port10/line0", "port10/line1", "port10/line2", "port10/line3", "port10/line4", "port10/line5", "port10/line6", "port10/line7", "port11/line0", "port11/line1", "port11/line2", "port11/line3", "port11/line4", "port11/line5", "port11/line6", "port11/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7", "port8/line0", "port8/line1", "port8/line2", "port8/line3", "port8/line4", "port8/line5", "port8/line6", "port8/line7", "port9/line0", "port9/line1", "port9/line2", "port9/line3", "port9/line4", "port9/line5", "port9/line6", "port9/line7"});
			// Holds 19 names in the same string order: the twelve ports port0 to port11 plus seven
			// suffixed names (port0_16, port0_32, port3_16, port4_32, port6_16, port8_32,
			// port9_16).
			builder.SetValue(module, DAQmxSymbols.DIPorts, new [] {"port0", "port0_16", "port0_32", "port1", "port10", "port11", "port2", "port3", "port3_16", "port4", "port4_32", "port5", "port6", "port6_16", "port7", "port8", "port8_32", "port9", "port9_16"});
			// The DO line and port arrays repeat the DI arrays entry for entry. Editing one of
			// them without the other makes the input and output lists disagree.
			builder.SetValue(module, DAQmxSymbols.DOLines, new [] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port10/line0", "port10/line1", "port10/line2", "port10/line3", "port10/line4", "port10/line5", "port10/line6", "port10/line7", "port11/line0", "port11/line1", "port11/line2", "port11/line3", "port11/line4", "port11/line5", "port11/line6", "port11/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7", "port8/line0", "port8/line1", "port8/line2", "port8/line3", "port8/line4", "port8/line5", "port8/line6", "port8/line7", "port9/line0", "port9/line1", "port9/line2", "port9/line3", "port9/line4", "port9/line5", "port9/line6", "port9/line7"});
			builder.SetValue(module, DAQmxSymbols.DOPorts, new [] {"port0", "port0_16", "port0_32", "port1", "port10", "port11", "port2", "port3", "port3_16", "port4", "port4_32", "port5", "port6", "port6_16", "port7", "port8", "port8_32", "port9", "port9_16"});
			// Reset and self-test modes are stored as the integer 1, as in the PCI and counter
			// items, while self-calibration is set to false.
			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
			// SlotConnectorInfo takes the "PXI" label and the connector's qualified name in
			// {namespace}local form, which is the string form of an XName.
			helper.AddModuleConnector(module, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}
}
