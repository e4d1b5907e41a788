/*
 * Describes one analog output PXI module for the system catalog. Build gets a module helper from
 * the builder and creates the module's root element. It then records on that root the soft front
 * panels, the analog output, counter and digital channel and port names, and the reset, self-test
 * and self-calibration capabilities. Last, it attaches a PXI slot connector and one accessory
 * connector. Each step takes the element that CreateRoot returns, so that call has to come first,
 * while the SetValue calls have no order among themselves in this code.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Source model class for A Series PXI-6733-2420.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NIPXI6733_2420CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
	[WithHardwareIdentifierMetadata(1, 4243, 9248)]
	[WithHardwareDetectionMetadata(HardwareDetection.AutomaticAndManual)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class NIPXI6733_2420CatalogItem : ICatalogItemExport<AOSeriesPXIModuleKind>
	{
		/// <summary>
		/// The Xml name for this source model.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPXI6733_2420", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Build method for NIPXI6733_2420.
		/// </summary>
		/// <param name="builder">ICatalogItemBuilder <see cref="NationalInstruments.SourceModel.ICatalogItemBuilder"/> interface.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The root is filed under the AO Series PXI module kind with a localized analog output
			// description and the model name used in Name. It takes one slot and is given a null
			// identifier.
			var process = moduleHelper.CreateRoot(AOSeriesPXIModuleKind.Name, LocalizedStrings.PXIAnalogOutputModule, "NIPXI6733_2420", identifier: null, numberOfSlotsTaken: 1);

			builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
			{
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				 "NationalInstruments.InstrumentFramework.CounterInput",
				 "NationalInstruments.InstrumentFramework.CounterInput",
				 "NationalInstruments.InstrumentFramework.CounterOutput",
				 "NationalInstruments.InstrumentFramework.DigitalInput",
				 "NationalInstruments.InstrumentFramework.DigitalOutput"
			});
			// Eight analog output channels are listed, ao0 through ao7, the same names as on the
			// PCI analog output module.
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
			// Two counters are listed. ctr0 and ctr1 are repeated in the output list, which also
			// adds freqout as an output-only name.
			builder.SetValue(process, DAQmxSymbols.CIChannels, new[]
			{
				 "ctr0",
				 "ctr1"
			});
			builder.SetValue(process, DAQmxSymbols.COChannels, new[]
			{
				 "ctr0",
				 "ctr1",
				 "freqout"
			});
			// The digital input and output lists name the same eight lines, each in port/line form
			// under port0, the single name in the port lists.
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
			// Self-calibration support is reported, as on the other analog output and
			// multifunction modules.
			builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);

			// The slot connector names the hybrid connector type in expanded {namespace}local
			// form, matching the connector catalog item in the WithModuleMetadata attribute.
			moduleHelper.AddModuleConnector(process, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));

			// Connector0 at index 0 accepts three accessory types. The PCI analog output module
			// accepts two, and this list adds a terminal block that needs a PXI HD68 accessory.
			moduleHelper.AddAccessorySlot(process, "Connector0", 0, new[]
			{
				"68-Pin TB",
				"Base 68-Pin BNC",
				"TB Requires PXI HD68"
			}, LocalizedStrings.Connector0);
		}
	}
}
