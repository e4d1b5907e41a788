/*
 * Describes one analog output PCI module for the system catalog. Build gets a module helper from
 * the builder and creates the module's root element. It then records on that root the soft front
 * panels, the analog output, counter and digital channel and port names, the reset, self-test and
 * self-calibration capabilities, and one accessory connector. All of these values are keyed on the
 * element that CreateRoot returns, so that call must come first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Source model class for A Series PCI-6733-2410.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NIPCI6733_2410CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
	[WithHardwareIdentifierMetadata(1, 4243, 9232)]
	[WithHardwareDetectionMetadata(HardwareDetection.AutomaticAndManual)]
	public class NIPCI6733_2410CatalogItem : ICatalogItemExport<AOSeriesPCIModuleKind>
	{
		/// <summary>
		/// The Xml name for this source model.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCI6733_2410", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Build method for NIPCI6733_2410.
		/// </summary>
		/// <param name="builder">ICatalogItemBuilder <see cref="NationalInstruments.SourceModel.ICatalogItemBuilder"/> interface.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The root is filed under the AO Series PCI module kind with a localized analog output
			// description and the model name used in Name. It takes one slot and is given a null
			// identifier.
			var process = moduleHelper.CreateRoot(AOSeriesPCIModuleKind.Name, LocalizedStrings.AnalogOutputDevice, "NIPCI6733_2410", identifier: null, numberOfSlotsTaken: 1);

			builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
			{
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				 "NationalInstruments.InstrumentFramework.CounterInput",
				 "NationalInstruments.InstrumentFramework.CounterInput",
				 "NationalInstruments.InstrumentFramework.CounterOutput",
				 "NationalInstruments.InstrumentFramework.DigitalInput",
				 "NationalInstruments.InstrumentFramework.DigitalOutput"
			});
			// Eight analog output channels are listed, ao0 through ao7. This module lists no
			// analog input channels.
			builder.SetValue(process, DAQmxSymbols.AOChannels, new[]
			{

				 "ao0",
				 "ao1",
				 "ao2",
				 "ao3",
				 "ao4",
				 "ao5",
				 "ao6",
				 "ao7"
			});
			// Only two counters are listed here, and ctr0 and ctr1 appear again in the output list
			// below.
			builder.SetValue(process, DAQmxSymbols.CIChannels, new[]
			{
				 "ctr0",
				 "ctr1"
			});
			// The extra name freqout appears only among the output channels, so it is not offered
			// as a counter input.
			builder.SetValue(process, DAQmxSymbols.COChannels, new[]
			{
				 "ctr0",
				 "ctr1",
				 "freqout"
			});
			// The digital input and output lists name the same eight lines. Each line is written
			// as port/line under port0, the single name in the port lists.
			builder.SetValue(process, DAQmxSymbols.DILines, new[]
			{
				 "port0/line0",
				 "port0/line1",
				 "port0/line2",
				 "port0/line3",
				 "port0/line4",
				 "port0/line5",
				 "port0/line6",
				 "port0/line7"
			});
			builder.SetValue(process, DAQmxSymbols.DIPorts, new[]
			{
				 "port0"
			});
			builder.SetValue(process, DAQmxSymbols.DOLines, new[]
			{
				 "port0/line0",
				 "port0/line1",
				 "port0/line2",
				 "port0/line3",
				 "port0/line4",
				 "port0/line5",
				 "port0/line6",
				 "port0/line7"
			});
			builder.SetValue(process, DAQmxSymbols.DOPorts, new[]
			{
				 "port0"
			});
			builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			// This module reports self-calibration support, which the counter-only modules do not.
			builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
			// Connector0 at index 0 accepts two accessory types, a terminal block and a base BNC
			// accessory, and shows a localized label.
			moduleHelper.AddAccessorySlot(process, "Connector0", 0, new[]
			{
				"68-Pin TB",
				"Base 68-Pin BNC"
			}, LocalizedStrings.Connector0);
		}
	}
}
