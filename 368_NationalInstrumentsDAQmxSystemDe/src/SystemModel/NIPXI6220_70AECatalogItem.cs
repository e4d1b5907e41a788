/*
 * Describes one multifunction I/O module as a catalog item, so a system-design model can list it
 * and match it to detected hardware. The class attributes give the catalog export its static
 * metadata, and Build fills in the item's content when it is called with a builder. Build first
 * creates a root process of the M-series PXI module kind, and every later value hangs on that
 * process: front panels, channel names, digital power-up defaults and discovery capabilities. It
 * ends by adding the PXI slot connector and one accessory slot, so the root has to exist before
 * any of these calls.
 */
using System;
using System.Collections.Generic;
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
	/// <summary>
	/// Catalog export metadata: a license identifier, public catalog access, module metadata
	/// pointing at the PXI hybrid connector catalog item, a hardware identifier triple and
	/// automatic hardware detection.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new object[]
	{
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[ExportItemToCatalog(typeof(NIPXI6220_70AECatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata(1, 4243, 28846)]
	[WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
	public class NIPXI6220_70AECatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>, ICatalogItemExport
	{
		// The local part of this qualified name is the same string that Build passes to
		// CreateRoot.
		public static readonly XName Name = XName.Get("NIPXI6220_70AE", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Creates the root under the M-series PXI module kind with a localized title. The
			// identifier matches the local part of Name, and the last argument is passed as null.
			IProcess process = highLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6220_70AE", null);
			// Six panel identifiers, stored as a plain array, while each channel list below is
			// wrapped by Array.AsReadOnly into a ReadOnlyCollection.
			builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[6] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// Sixteen analog inputs listed in ordinal string order, so ai10 through ai15 sit
			// between ai1 and ai2.
			builder.SetValue(process, DAQmxSymbols.AIChannels, Array.AsReadOnly(new string[16]
			{
				"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3",
				"ai4", "ai5", "ai6", "ai7", "ai8", "ai9"
			}));
			// Fourteen internal measurement paths, each named as two points joined by _vs_. They
			// are kept apart from the user-visible channel list above.
			builder.SetValue(process, DAQmxSymbols.AIInternalChannels, Array.AsReadOnly(new string[14]
			{
				"_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi",
				"_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"
			}));
			builder.SetValue(process, DAQmxSymbols.CIChannels, Array.AsReadOnly(new string[2] { "ctr0", "ctr1" }));
			// Counter output offers freqout in addition to the two counters that are also used for
			// input.
			builder.SetValue(process, DAQmxSymbols.COChannels, Array.AsReadOnly(new string[3] { "ctr0", "ctr1", "freqout" }));
			// 24 names, from port0/line0 to port2/line7, covering three ports of eight lines each.
			// The output and power-up line lists repeat them.
			builder.SetValue(process, DAQmxSymbols.DILines, Array.AsReadOnly(new string[24]
			{
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1",
				"port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3",
				"port2/line4", "port2/line5", "port2/line6", "port2/line7"
			}));
			builder.SetValue(process, DAQmxSymbols.DIPorts, Array.AsReadOnly(new string[3] { "port0", "port1", "port2" }));
			builder.SetValue(process, DAQmxSymbols.DOLines, Array.AsReadOnly(new string[24]
			{
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1",
				"port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3",
				"port2/line4", "port2/line5", "port2/line6", "port2/line7"
			}));
			builder.SetValue(process, DAQmxSymbols.DOPorts, Array.AsReadOnly(new string[3] { "port0", "port1", "port2" }));
			builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, Array.AsReadOnly(new string[24]
			{
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1",
				"port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3",
				"port2/line4", "port2/line5", "port2/line6", "port2/line7"
			}));
			// Holds 24 entries, the same count as the power-up line list above, and every one is
			// Tristate.
			builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, Array.AsReadOnly(new DigitalPowerUpStatesEnum[24]
			{
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate
			}));
			builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes are both the integer 1, and self-calibration is flagged as
			// supported.
			builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
			// The module's own plug: a PXI slot connector whose kind is an XName string in
			// {namespace}local form.
			highLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
			// Adds one accessory slot named Connector0 at index 0. It accepts the six listed
			// accessory type names and shows a localized label.
			highLevelHelper.AddAccessorySlot(process, "Connector0", 0, new string[6] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
		}
	}
}
