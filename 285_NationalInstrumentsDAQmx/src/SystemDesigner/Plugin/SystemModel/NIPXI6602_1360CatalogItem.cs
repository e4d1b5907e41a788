/*
 * Describes a PXI counter/timer module as a catalog entry. Build creates a TIOSeriesPXIModuleKind
 * root node and stores the counter and digital soft front panels, eight counter channels for input
 * and output, one 32-line digital port for input and output, and the discovery capabilities. It
 * then adds a PXI slot connector and an accessory slot. The accessory slot is added through a cast
 * of the module helper, so the helper object has to implement IAccessoryConnectorHighLevelHelper
 * as well.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using LS=NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The license attribute lists a single identifier, which is also the second identifier in each
	/// of the other three items.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPXI6602_1360CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	[PartMetadata("LicenseIdentifier", new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[WithHardwareDetectionMetadata(HardwareDetection.DiscoveryAndDetection)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x1360)]
	public class NIPXI6602_1360CatalogItem : ICatalogItemExport<TIOSeriesPXIModuleKind>
	{
		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPXI6602_1360","http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The root uses the counter/timer module kind and the localized PXICounterTimerModule
			// label, and "NIPXI6602_1360" equals the local part of Name.
			var module = helper.CreateRoot(TIOSeriesPXIModuleKind.Name, LS.PXICounterTimerModule, "NIPXI6602_1360", identifier: null, 1);
			builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] {"NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
			// Both CI and CO list the same eight counters, ctr0 to ctr7. The module has no analog
			// channel symbols.
			builder.SetValue(module, DAQmxSymbols.CIChannels, new [] {"ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7"});
			builder.SetValue(module, DAQmxSymbols.COChannels, new [] {"ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7"});
			// Holds the 32 lines line0 to line31 of port0 in string order. Index 2 therefore holds
			// line10, and line2 sits at index 12, after line19. DOLines repeats the same order.
			builder.SetValue(module, DAQmxSymbols.DILines, new [] {"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9"});
			builder.SetValue(module, DAQmxSymbols.DIPorts, new [] {"port0"});
			builder.SetValue(module, DAQmxSymbols.DOLines, new [] {"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9"});
			builder.SetValue(module, DAQmxSymbols.DOPorts, new [] {"port0"});
			// Reset and self-test modes are 1 and self-calibration is false, as in the digital PXI
			// items.
			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
			// After the PXI slot connector, the next statement casts the helper and adds the
			// accessory slot "Connector0" at index 0, accepting two accessory names. The cast
			// throws InvalidCastException if the helper lacks that interface.
			helper.AddModuleConnector(module, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
			((IAccessoryConnectorHighLevelHelper)helper).AddAccessorySlot(module, "Connector0", 0, new [] {"68-Pin TIO", "68-Pin PXI TIO"}, LS.Connector0);
		}
	}
}
