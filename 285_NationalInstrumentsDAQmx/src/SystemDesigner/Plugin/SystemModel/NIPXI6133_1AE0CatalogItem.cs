/*
 * Describes one multifunction PXI module for the system catalog. Build gets a module helper from
 * the builder and creates the module's root element. It then records on that root the soft front
 * panels, the analog input, counter and digital channel and port names, and the reset, self-test
 * and self-calibration capabilities. Last, it attaches a PXI slot connector and one accessory
 * connector. Every step uses the element that CreateRoot returns, so that call must come first.
 */
using System.Collections.Generic;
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
	/// Source model class for S Series PXI-6133-1AE0
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NIPXI6133_1AE0CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
	[WithHardwareIdentifierMetadata(1, 4243, 6880)]
	[WithHardwareDetectionMetadata(HardwareDetection.AutomaticAndManual)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class NIPXI6133_1AE0CatalogItem : ICatalogItemExport<SSeriesPXIModuleKind>
	{
		/// <summary>
		/// The Xml name for this source model.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPXI6133_1AE0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Build method for NIPXI6133_1AE0
		/// </summary>
		/// <param name="builder">ICatalogItemBuilder <see cref="NationalInstruments.SourceModel.ICatalogItemBuilder"/> interface</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper and the builder act on the same catalog item, so the root created here is
			// the one that the later SetValue and connector calls extend.
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The root is filed under the S Series PXI module kind with a localized multifunction
			// description and the model name used in Name. It takes one slot and is given a null
			// identifier.
			var process = moduleHelper.CreateRoot(SSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6133_1AE0", identifier: null, numberOfSlotsTaken: 1);

			builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
			{
				 "NationalInstruments.InstrumentFramework.AnalogInput",
				 "NationalInstruments.InstrumentFramework.CounterInput",
				 "NationalInstruments.InstrumentFramework.CounterInput",
				 "NationalInstruments.InstrumentFramework.CounterOutput",
				 "NationalInstruments.InstrumentFramework.DigitalInput",
				 "NationalInstruments.InstrumentFramework.DigitalOutput"
			});
			// Eight analog input channels are listed, ai0 through ai7. This module lists no analog
			// output channels.
			builder.SetValue(process, DAQmxSymbols.AIChannels, new[]
			{
				 "ai0",
				 "ai1",
				 "ai2",
				 "ai3",
				 "ai4",
				 "ai5",
				 "ai6",
				 "ai7"
			});
			// There are two counters. ctr0 and ctr1 also appear in the output list, where freqout
			// is added as an output-only name.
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
			// Self-calibration support is reported here, as on the analog output modules.
			builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);

			// Unlike the PCI modules, the PXI module gets a slot connector. The second argument
			// names the hybrid connector type in XName's expanded {namespace}local form, and it
			// matches the connector catalog item given in the WithModuleMetadata attribute.
			moduleHelper.AddModuleConnector(process, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));

			// This accessory list is built as a List<string>, which is why the file imports
			// System.Collections.Generic. Connector0 at index 0 accepts seven accessory types,
			// including two terminal blocks that need an HD68 accessory.
			moduleHelper.AddAccessorySlot(process, "Connector0", 0, new List<string>() {"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI HD68", "TB Requires SSeries PXI HD68 8AI" }, LocalizedStrings.Connector0);
		}
	}
}
