/*
 * Describes a digital-only PXI module for the catalog. Build creates a root element of the
 * DigitalIOPXIModuleKind kind, restricts the soft front panels to digital input and output, and
 * stores line and port names for both directions. It then sets the discovery flags and gives the
 * module a PXI connector rather than an accessory slot. Each SetValue call writes to the element
 * returned by CreateRoot, so the root must be created before any of them. The input and output
 * lists here hold the same entries, so a change to one list usually has a counterpart in the
 * other.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The license metadata holds two identifiers here, where the multifunction PCI items hold one.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NIPXI6508_13C0CatalogItem))]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x13C0)]
	[WithHardwareDetectionMetadata]
	[WithModuleMetadata(typeof (PxiHybridConnectorCatalogItem))]
	public class NIPXI6508_13C0CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
	{
		public static readonly XName Name = XName.Get("NIPXI6508_13C0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The root uses the PXI digital I/O label from localized resources, and the third
			// argument is the fixed identifier literal.
			var pxiDigitalIOModule = moduleHelper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "NIPXI6508_13C0");

			var supportedSoftFrontPanels = new[]
			{
				"NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"
			};
			builder.SetValue(pxiDigitalIOModule,SoftFrontPanelSymbols.SupportedSoftFrontPanels, supportedSoftFrontPanels);

			// Ninety-six lines, eight for each of port0 through port11, in string order, so port10
			// and port11 follow port1 and come before port2.
			builder.SetValue(pxiDigitalIOModule, DAQmxSymbols.DILines,
				new[]
				{
					"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6",
					"port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5",
					"port1/line6", "port1/line7", "port10/line0", "port10/line1", "port10/line2", "port10/line3", "port10/line4",
					"port10/line5", "port10/line6", "port10/line7", "port11/line0", "port11/line1", "port11/line2", "port11/line3",
					"port11/line4", "port11/line5", "port11/line6", "port11/line7", "port2/line0", "port2/line1", "port2/line2",
					"port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1",
					"port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0",
					"port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7",
					"port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6",
					"port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5",
					"port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4",
					"port7/line5", "port7/line6", "port7/line7", "port8/line0", "port8/line1", "port8/line2", "port8/line3",
					"port8/line4", "port8/line5", "port8/line6", "port8/line7", "port9/line0", "port9/line1", "port9/line2",
					"port9/line3", "port9/line4", "port9/line5", "port9/line6", "port9/line7"
				});
			// Nineteen port names: the twelve single ports plus seven names ending in _16 or _32,
			// again sorted as strings.
			builder.SetValue(pxiDigitalIOModule, DAQmxSymbols.DIPorts,
				new[]
				{ "port0", "port0_16", "port0_32", "port1", "port10", "port11", "port2", "port3", "port3_16", "port4", "port4_32", "port5", "port6", "port6_16", "port7", "port8", "port8_32", "port9", "port9_16" });
			// The output line list repeats the 96 input lines in the same order, and the output
			// port list below repeats the nineteen input ports.
			builder.SetValue(pxiDigitalIOModule, DAQmxSymbols.DOLines,
				new[]
				{
					"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6",
					"port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5",
					"port1/line6", "port1/line7", "port10/line0", "port10/line1", "port10/line2", "port10/line3", "port10/line4",
					"port10/line5", "port10/line6", "port10/line7", "port11/line0", "port11/line1", "port11/line2", "port11/line3",
					"port11/line4", "port11/line5", "port11/line6", "port11/line7", "port2/line0", "port2/line1", "port2/line2",
					"port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1",
					"port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0",
					"port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7",
					"port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6",
					"port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5",
					"port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4",
					"port7/line5", "port7/line6", "port7/line7", "port8/line0", "port8/line1", "port8/line2", "port8/line3",
					"port8/line4", "port8/line5", "port8/line6", "port8/line7", "port9/line0", "port9/line1", "port9/line2",
					"port9/line3", "port9/line4", "port9/line5", "port9/line6", "port9/line7"
				});
			builder.SetValue(pxiDigitalIOModule, DAQmxSymbols.DOPorts,
				new[] { "port0", "port0_16", "port0_32", "port1", "port10", "port11", "port2", "port3", "port3_16", "port4", "port4_32", "port5", "port6", "port6_16", "port7", "port8", "port8_32", "port9", "port9_16" });
			builder.SetValue(pxiDigitalIOModule, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(pxiDigitalIOModule, DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration is declared unsupported, while reset and self-test modes are both
			// set to 1.
			builder.SetValue(pxiDigitalIOModule, DiscoverySymbols.SupportsSelfCalibration, false);
			// The connector is of type PXI, and its second argument names the hybrid connector in
			// the {namespace}localname form that XName accepts.
			moduleHelper.AddModuleConnector(pxiDigitalIOModule, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}
}
