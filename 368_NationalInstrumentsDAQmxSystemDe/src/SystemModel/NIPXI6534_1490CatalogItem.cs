/*
 * Registers a PXI digital I/O module in the catalog. Build creates a DigitalIOPXIModuleKind root
 * through the module helper, allows only the digital input and output soft front panels, and
 * records line and port names for each direction. It then sets the discovery flags and adds a PXI
 * connector. The root must be created before the SetValue calls, because each of them writes to
 * it.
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
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NIPXI6534_1490CatalogItem))]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x1490)]
	[WithHardwareDetectionMetadata]
	[WithModuleMetadata(typeof (PxiHybridConnectorCatalogItem))]
	public class NIPXI6534_1490CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
	{
		public static readonly XName Name = XName.Get("NIPXI6534_1490", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The label is localized, while the identifier argument stays a fixed literal.
			var pxiDigitalIOModule = moduleHelper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "NIPXI6534_1490");

			var supportedSoftFrontPanels = new[]
			{
				"NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"
			};
			builder.SetValue(pxiDigitalIOModule,SoftFrontPanelSymbols.SupportedSoftFrontPanels, supportedSoftFrontPanels);

			// Thirty-six input lines: all eight lines of port0 through port3, then line0 to line3
			// of port4.
			builder.SetValue(pxiDigitalIOModule, DAQmxSymbols.DILines,
				new[]
				{
					"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6",
					"port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5",
					"port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4",
					"port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3",
					"port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2",
					"port4/line3"
				});
			// Nine port names, port0 through port5 plus port0_16, port0_32 and port2_16, and the
			// output port list below is identical.
			builder.SetValue(pxiDigitalIOModule, DAQmxSymbols.DIPorts,
				new[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4", "port5" });
			// Also thirty-six output lines, but here the four lines after port3 belong to port5,
			// while in the input list they belong to port4.
			builder.SetValue(pxiDigitalIOModule, DAQmxSymbols.DOLines,
				new[]
				{
					"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6",
					"port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5",
					"port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4",
					"port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3",
					"port3/line4", "port3/line5", "port3/line6", "port3/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3"
				});
			builder.SetValue(pxiDigitalIOModule, DAQmxSymbols.DOPorts,
				new[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4", "port5" });
			builder.SetValue(pxiDigitalIOModule, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(pxiDigitalIOModule, DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration is declared unsupported, and reset and self-test modes are set to
			// 1.
			builder.SetValue(pxiDigitalIOModule, DiscoverySymbols.SupportsSelfCalibration, false);
			// This adds a PXI connector whose type string names the hybrid connector, matching the
			// connector item that the WithModuleMetadata attribute refers to.
			moduleHelper.AddModuleConnector(pxiDigitalIOModule, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}
}
