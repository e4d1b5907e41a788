/*
 * Describes one multifunction PCI device as a catalog entry. The class attributes export it to the
 * catalog, and Build fills an ICatalogItemBuilder with a root module node, the device's channel,
 * line and port names, its discovery capabilities and one accessory slot. Build has to create the
 * root first, because every later call writes to the module node that CreateRoot returns.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using LS=NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The export is internal to the catalog, and the other attributes attach license,
	/// hardware-detection and hardware-identifier metadata to the exported part.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI6110_14E0CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[WithHardwareDetectionMetadata(HardwareDetection.DiscoveryAndDetection)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x14E0)]
	public class NIPCI6110_14E0CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
	{
		// Pairs the local name "NIPCI6110_14E0", the same string Build passes to CreateRoot, with
		// the plugin's system model namespace.
		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCI6110_14E0","http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		// Ends by casting the module helper to IAccessoryConnectorHighLevelHelper to add the
		// accessory slot, so the helper must implement both interfaces or the cast throws
		// InvalidCastException.
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The identifier argument is passed as null, and the localized MultifunctionIODevice
			// string supplies the display label.
			var module = helper.CreateRoot(SSeriesPCIModuleKind.Name, LS.MultifunctionIODevice, "NIPCI6110_14E0", identifier: null, 1);
			builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] {"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
			// Each channel, line or port list is stored as a plain string array under its own
			// DAQmx symbol. DI and DO both hold the same eight lines of port0 and the single
			// port0.
			builder.SetValue(module, DAQmxSymbols.AIChannels, new [] {"ai0", "ai1", "ai2", "ai3"});
			builder.SetValue(module, DAQmxSymbols.AOChannels, new [] {"ao0", "ao1"});
			builder.SetValue(module, DAQmxSymbols.CIChannels, new [] {"ctr0", "ctr1"});
			builder.SetValue(module, DAQmxSymbols.COChannels, new [] {"ctr0", "ctr1", "freqout"});
			builder.SetValue(module, DAQmxSymbols.DILines, new [] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});
			builder.SetValue(module, DAQmxSymbols.DIPorts, new [] {"port0"});
			builder.SetValue(module, DAQmxSymbols.DOLines, new [] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});
			builder.SetValue(module, DAQmxSymbols.DOPorts, new [] {"port0"});
			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
			// This is the one catalog item of the four that sets self-calibration support to true.
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);
			((IAccessoryConnectorHighLevelHelper)helper).AddAccessorySlot(module, "Connector0", 0, new [] {"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"}, LS.Connector0);
		}
	}
}
