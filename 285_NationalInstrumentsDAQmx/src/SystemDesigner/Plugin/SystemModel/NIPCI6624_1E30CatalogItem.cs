/*
 * Describes one counter/timer PCI module for the system catalog. Build asks the builder for a
 * module helper, creates the module's root element, and then records on that root its soft front
 * panels, its counter input and output channel names, its reset, self-test and self-calibration
 * capabilities, and one accessory connector. Every later call takes the value that CreateRoot
 * returns, so CreateRoot has to stay first.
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
	/// Source model class for T Series PCI-6624-1E30.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NIPCI6624_1E30CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
	[WithHardwareIdentifierMetadata(1, 4243, 7728)]
	[WithHardwareDetectionMetadata(HardwareDetection.AutomaticAndManual)]
	public class NIPCI6624_1E30CatalogItem : ICatalogItemExport<TIOSeriesPCIModuleKind>
	{
		/// <summary>
		/// The Xml name for this source model.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCI6624_1E30", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Build method for NIPCI6624_1E30.
		/// </summary>
		/// <param name="builder">ICatalogItemBuilder <see cref="NationalInstruments.SourceModel.ICatalogItemBuilder"/> interface.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper comes from the same builder that later stores the values, so the root it
			// creates and the SetValue calls work on the same catalog item.
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The root is filed under the TIO Series PCI module kind with a localized device
			// description and the same model name used in Name. It takes one slot and is given a
			// null identifier.
			var process = moduleHelper.CreateRoot(TIOSeriesPCIModuleKind.Name, LocalizedStrings.CounterTimerDevice, "NIPCI6624_1E30", identifier: null, numberOfSlotsTaken: 1);

			builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
			{
				 "NationalInstruments.InstrumentFramework.CounterInput",
"NationalInstruments.InstrumentFramework.CounterInput",
 "NationalInstruments.InstrumentFramework.CounterOutput"
			});
			// The same eight names, ctr0 through ctr7, go into both the input and the output list,
			// so every counter shows up as both an input and an output channel.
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
			// Unlike the analog output and multifunction modules, this counter module reports no
			// self-calibration support.
			builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, false);
			// The only connector, Connector0 at index 0, accepts just the 100-Pin TIO accessory
			// type and shows a localized label.
			moduleHelper.AddAccessorySlot(process, "Connector0", 0, new[]
			{
				"100-Pin TIO"
			}, LocalizedStrings.Connector0);
		}
	}
}
