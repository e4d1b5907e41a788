/*
 * Describes one counter/timer PXI module for the system catalog. Build gets a module helper from
 * the builder and creates the module's root element. It then records on that root the soft front
 * panels, eight counters as both input and output channels, and the reset, self-test and
 * self-calibration capabilities. Last, it attaches a PXI slot connector and one accessory
 * connector. Every later step depends on the element that CreateRoot returns.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Source model class for T Series PXI-6624-1E40.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NIPXI6624_1E40CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
	[WithHardwareIdentifierMetadata(1, 4243, 7744)]
	[WithHardwareDetectionMetadata(HardwareDetection.AutomaticAndManual)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class NIPXI6624_1E40CatalogItem : ICatalogItemExport<TIOSeriesPXIModuleKind>
	{
		/// <summary>
		/// The Xml name for this source model.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPXI6624_1E40", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Build method for NIPXI6624_1E40.
		/// </summary>
		/// <param name="builder">ICatalogItemBuilder <see cref="NationalInstruments.SourceModel.ICatalogItemBuilder"/> interface.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The root is filed under the TIO Series PXI module kind with a localized
			// counter/timer description and the model name used in Name. It takes one slot and is
			// given a null identifier.
			var process = moduleHelper.CreateRoot(TIOSeriesPXIModuleKind.Name, LocalizedStrings.PXICounterTimerModule, "NIPXI6624_1E40", identifier: null, numberOfSlotsTaken: 1);

			builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
			{
				 "NationalInstruments.InstrumentFramework.CounterInput",
"NationalInstruments.InstrumentFramework.CounterInput",
 "NationalInstruments.InstrumentFramework.CounterOutput"
			});
			// ctr0 through ctr7 are listed here and again as output channels, so every counter is
			// both an input and an output channel.
			builder.SetValue(process, DAQmxSymbols.CIChannels, new[]
			{

				 "ctr0",
				 "ctr1",
				 "ctr2",
				 "ctr3",
				 "ctr4",
				 "ctr5",
				 "ctr6",
				 "ctr7"
			});
			builder.SetValue(process, DAQmxSymbols.COChannels, new[]
			{
				 "ctr0",
				 "ctr1",
				 "ctr2",
				 "ctr3",
				 "ctr4",
				 "ctr5",
				 "ctr6",
				 "ctr7"
			});
			builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			// Like the PCI counter module, this one reports no self-calibration support.
			builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, false);
			// The PXI slot connector uses the same expanded hybrid connector name as the type in
			// the WithModuleMetadata attribute. The PCI counter module has no such call.
			moduleHelper.AddModuleConnector(process, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
			// Connector0 at index 0 accepts only the 100-Pin TIO accessory type, the same as the
			// PCI counter module.
			moduleHelper.AddAccessorySlot(process, "Connector0", 0, new[]
			{
				"100-Pin TIO"
			}, LocalizedStrings.Connector0);
		}
	}
}
