/*
 * Registers a multifunction I/O device in the catalog. Build creates a root element of the
 * SSeriesPCIModuleKind kind through the module helper and then attaches channel names, soft front
 * panel names, discovery settings and an accessory slot to it. All later calls depend on the
 * element returned by CreateRoot, so that call comes first.
 */
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[ExportItemToCatalog(typeof(NIPCI6111_14F0CatalogItem))]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x14f0)]
	[WithHardwareDetectionMetadata]
	public class NIPCI6111_14F0CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
	{
		public static readonly XName Name = XName.Get("NIPCI6111_14F0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The label shown to users is localized, while the identifier passed as the third
			// argument stays a fixed literal.
			var multifunctionIODevice = moduleHelper.CreateRoot(SSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6111_14F0");

			var supportedSoftFrontPanels = new[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"
			};
			builder.SetValue(multifunctionIODevice, SoftFrontPanelSymbols.SupportedSoftFrontPanels, supportedSoftFrontPanels);

			// Only two analog input channels, ai0 and ai1, are listed for this device.
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1" });
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
			// The counter output list adds freqout to ctr0 and ctr1.
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
			// Input and output each get the eight lines of port0, and port0 is the only port
			// listed in either direction.
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.DIPorts, new[] { "port0" });
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.DOPorts, new[] { "port0" });
			builder.SetValue(multifunctionIODevice, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(multifunctionIODevice, DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration is declared supported, and reset and self-test modes are both set
			// to 1.
			builder.SetValue(multifunctionIODevice, DiscoverySymbols.SupportsSelfCalibration, true);
			// One accessory slot, Connector0 at index 0, offers five accessory names and takes its
			// display label from localized resources.
			moduleHelper.AddAccessorySlot(multifunctionIODevice, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
		}
	}
}
