/*
 * Describes one multifunction I/O device for the catalog. Build gets a module helper from the
 * builder and creates the root element with the SSeriesPCIModuleKind kind. It then stores channel
 * lists, soft front panel names and discovery flags on that root and adds one accessory slot.
 * Every SetValue call targets the element that CreateRoot returns, so the root has to exist first.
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
	[ExportItemToCatalog(typeof(NIPCI6110_14E0CatalogItem))]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x14e0)]
	[WithHardwareDetectionMetadata]
	public class NIPCI6110_14E0CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
	{
		public static readonly XName Name = XName.Get("NIPCI6110_14E0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The display name comes from localized resources, while the third argument is a fixed
			// identifier literal.
			var multifunctionIODevice = moduleHelper.CreateRoot(SSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6110_14E0");

			var supportedSoftFrontPanels = new[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"
			};
			builder.SetValue(multifunctionIODevice, SoftFrontPanelSymbols.SupportedSoftFrontPanels, supportedSoftFrontPanels);

			// Four analog input channels, ai0 to ai3, but only two analog outputs.
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3" });
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
			// Counter output lists freqout besides the two counters, so it has one entry more than
			// counter input.
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.DIPorts, new[] { "port0" });
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
			builder.SetValue(multifunctionIODevice, DAQmxSymbols.DOPorts, new[] { "port0" });
			// Reset and self-test modes are stored as the integer 1, and self-calibration is
			// declared supported.
			builder.SetValue(multifunctionIODevice, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(multifunctionIODevice, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(multifunctionIODevice, DiscoverySymbols.SupportsSelfCalibration, true);
			// Adds one accessory slot named Connector0 at index 0 that lists five accessory names,
			// with a localized label as the last argument.
			moduleHelper.AddAccessorySlot(multifunctionIODevice, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
		}
	}
}
