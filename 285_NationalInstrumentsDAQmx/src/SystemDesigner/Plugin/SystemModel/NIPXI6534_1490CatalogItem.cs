/*
 * Describes a second PXI digital I/O module as a catalog entry with the same kind, label and
 * structure as the 6508 item. Build creates the root module node, writes the digital soft front
 * panels, the line and port lists and the discovery capabilities, and finally adds the PXI slot
 * connector. Only the hardware identifier, the name string and the contents of the line and port
 * arrays set it apart.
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
	/// Carries the same license identifiers and PxiHybridConnectorCatalogItem module metadata as
	/// the 6508 item, and a different hardware identifier.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPXI6534_1490CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	[PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[WithHardwareDetectionMetadata(HardwareDetection.DiscoveryAndDetection)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x1490)]
	public class NIPXI6534_1490CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
	{
		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPXI6534_1490","http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Shares DigitalIOPXIModuleKind and LS.PXIDigitalIOModule with the 6508 item. The node
			// is told apart by the "NIPXI6534_1490" string, which equals the local part of Name.
			var module = helper.CreateRoot(DigitalIOPXIModuleKind.Name, LS.PXIDigitalIOModule, "NIPXI6534_1490", identifier: null, 1);
			builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] {"NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
			// Holds 36 entries: eight lines each for port0 to port3, then line0 to line3 of port4.
			builder.SetValue(module, DAQmxSymbols.DILines, new [] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3"});
			// Holds nine port names, port0 to port5 plus port0_16, port0_32 and port2_16. DOPorts
			// below repeats this array exactly.
			builder.SetValue(module, DAQmxSymbols.DIPorts, new [] {"port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4", "port5"});
			// Also holds 36 entries, with the same 32 lines of port0 to port3, but its last four
			// entries are line0 to line3 of port5 rather than port4.
			builder.SetValue(module, DAQmxSymbols.DOLines, new [] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3"});
			builder.SetValue(module, DAQmxSymbols.DOPorts, new [] {"port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4", "port5"});
			// The discovery values match the 6508 item: reset and self-test modes are 1 and
			// self-calibration is false.
			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
			// Attaches the same PXI hybrid connector as the other PXI items, using the qualified
			// name in {namespace}local form.
			helper.AddModuleConnector(module, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}
}
