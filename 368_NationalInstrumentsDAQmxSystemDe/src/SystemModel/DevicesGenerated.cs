/*
 * Registers four hardware items with the system-model catalog: three modules and one accessory.
 * Each is a class whose attributes carry export, detection and license metadata, and whose Build
 * method fills in the catalog entry. Each Build casts the builder to ICatalogBuilderHelper to get
 * a high-level helper, calls CreateRoot to get the root IProcess, and then attaches values to that
 * root with builder.SetValue. The module items end by registering connectors or accessory slots.
 * The classes share no state beyond their static Name fields, which pair a per-item local name
 * with one common namespace.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel {

    using System.Xml.Linq;
    using NationalInstruments.SourceModel;
    using System.ComponentModel.Composition;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.Pxi.SystemModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;


    /// <summary>
    /// This is the only item here exported with CatalogAccessModifier.Public; the other three use
    /// Internal. Its detection is Complex, and unlike the two PXI items it declares no
    /// WithModuleMetadataAttribute. To match that, its Build adds no module connector, only an
    /// accessory slot.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIEKTRON_7307CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadataAttribute(1, 4243, 29447)]
    [WithHardwareDetectionMetadata(HardwareDetection.Complex)]
    [PartMetadata("LicenseIdentifier", (object)"{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class NIPCIEKTRON_7307CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind> {

        // Creates the XName to reference this item in the catalog
        public static readonly XName Name = XName.Get("NIPCIEKTRON_7307", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");


        /// <summary>
        /// Generate the SystemModel catalog entry from the device information specified in DevicesInfo.xml
        /// </summary>
        public void Build(ICatalogItemBuilder builder) {
            // The cast assumes the builder passed in also implements ICatalogBuilderHelper; any
            // other builder makes this line throw InvalidCastException before anything is set. The
            // generic argument picks the module flavour of the helper, whose CreateRoot takes slot
            // count and identifier arguments.
            IModuleHighLevelHelper highLevelHelper = ((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root must exist before any SetValue call, because every later value is stored
            // against it. The catalog item name string matches the local part of the static Name
            // field. Passing identifier as null and numberOfSlotsTaken as 1 declares a single-slot
            // module.
            IProcess root = highLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.Device, "NIPCIEKTRON_7307", identifier: null, numberOfSlotsTaken: 1);

            // Properties specific to the device
            builder.SetValue(root, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // The channel names are in string order rather than numeric order, so "ai10" through
            // "ai15" come between "ai1" and "ai2". Sixteen channels are listed.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] {"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});
            // Internal channels are kept under a separate symbol from AIChannels, so they stay out
            // of the plain analog input list while still being recorded on the device.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[] {"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] {"ao0", "ao1"});
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] {"ctr0", "ctr1"});
            // The counter output list has one more entry than the counter input list: "freqout"
            // appears only here, not under CIChannels.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] {"ctr0", "ctr1", "freqout"});
            // Port0 lists only two lines while port1 lists eight, giving ten digital lines. The DO
            // and power-up line lists below repeat this exact set and order.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] {"port0/line0", "port0/line1", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7"});
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] {"port0", "port1"});
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] {"port0/line0", "port0/line1", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7"});
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] {"port0", "port1"});
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {"port0/line0", "port0/line1", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7"});
            // This array runs parallel to DigitalPowerUpStateLines above. It holds ten Tristate
            // entries, one per line in the same order, so adding or removing a line in one array
            // needs the same change in the other.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate});
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset-mode enum is cast to int before storing, so the catalog holds the numeric
            // value rather than the enum type. The self-test mode below is stored the same way.
            builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ClearSoftwareSettings));
            builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestMode.NXMDeviceDefault));
            builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);

            // Connector information
            highLevelHelper.AddAccessorySlot(root, "Connector0",0,new string[] {"37-Pin TB"}, LocalizedStrings.Connector0);
        }

	}
	/// <summary>
	/// The accessory is marked NotDetectable and lists "Extended 68-Pin BNC" as its accessory
	/// metadata. That same string appears in the accessory-slot list of JalmeTec6124_7322 below but
	/// not in the single-entry list of NIPCIEKTRON_7307. Its license metadata is an array of two
	/// identifiers, where the first item uses a single string.
	/// </summary>
	[ExportItemToCatalog(typeof(NIBNC2090A_730DCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadataAttribute(13, 4243, 29453)]
	[WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
	[WithAccessoryMetadataAttribute(new string[] {"Extended 68-Pin BNC"})]
	[PartMetadata("LicenseIdentifier", (object)new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
	public class NIBNC2090A_730DCatalogItem : ICatalogItemExport<DAQAccessoryKind> {

		// Creates the XName to reference this item in the catalog
		public static readonly XName Name = XName.Get("NIBNC2090A_730D", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");


		/// <summary>
		/// Generate the SystemModel catalog entry from the device information specified in DevicesInfo.xml
		/// </summary>
		public void Build(ICatalogItemBuilder builder) {
			IAccessoryHighLevelHelper highLevelHelper = ((ICatalogBuilderHelper)builder).GetHighLevelHelper<IAccessoryHighLevelHelper>();
			// The accessory helper's CreateRoot takes only the kind, display label and catalog
			// item name, with no slot count or identifier.
			IProcess root = highLevelHelper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, catalogItemName: "NIBNC2090A_730D");

			// Properties specific to the device
			builder.SetValue(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None));
			// For the accessory, reset is None, self-test is NXMDoNotSelfTest and self-calibration
			// is false, so no maintenance action is advertised for it.
			builder.SetValue(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestMode.NXMDoNotSelfTest));
			builder.SetValue(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
		}

	}
	/// <summary>
	/// The WithModuleMetadataAttribute names PxiePeripheralConnectorCatalogItem with a count of 1,
	/// which pairs with the single PXIe connector that Build adds via AddModuleConnector.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec6124_7322CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadataAttribute(1, 4243, 29474)]
	[WithHardwareDetectionMetadata(HardwareDetection.Complex)]
	[WithModuleMetadataAttribute(typeof(PxiePeripheralConnectorCatalogItem), 1)]
	[PartMetadata("LicenseIdentifier", (object)new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	public class JalmeTec6124_7322CatalogItem : ICatalogItemExport<SSeriesPXIeModuleKind> {

		// Creates the XName to reference this item in the catalog
		public static readonly XName Name = XName.Get("JalmeTec6124_7322", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");


		/// <summary>
		/// Generate the SystemModel catalog entry from the device information specified in DevicesInfo.xml
		/// </summary>
		public void Build(ICatalogItemBuilder builder) {
			IModuleHighLevelHelper highLevelHelper = ((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
			// The kind is SSeriesPXIeModuleKind, which must agree with the ICatalogItemExport type
			// argument on the class. The label uses the multifunction I/O string.
			IProcess root = highLevelHelper.CreateRoot(SSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6124_7322", identifier: null, numberOfSlotsTaken: 1);

			// Properties specific to the device
			builder.SetValue(root, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
			// Only four analog input channels are listed here, and no AIInternalChannels value is
			// set for this module.
			builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] {"ai0", "ai1", "ai2", "ai3"});
			builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] {"ao0", "ao1"});
			builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] {"ctr0", "ctr1"});
			builder.SetValue(root, DAQmxSymbols.COChannels, new string[] {"ctr0", "ctr1", "freqout"});
			// Three ports of eight lines give 24 names, each formed as "portN/lineM". DOLines and
			// DigitalPowerUpStateLines repeat the same 24 entries in the same order.
			builder.SetValue(root, DAQmxSymbols.DILines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] {"port0", "port1", "port2"});
			builder.SetValue(root, DAQmxSymbols.DOLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] {"port0", "port1", "port2"});
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			// Twenty-four Tristate entries, one for each of the 24 names in
			// DigitalPowerUpStateLines, matched by position.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate});
			builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ClearSoftwareSettings));
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestMode.NXMDeviceDefault));
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
            
			// Connector information
			highLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe","{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
			// The slot accepts six connector type strings, including "Extended 68-Pin BNC", the
			// accessory metadata string declared by NIBNC2090A_730DCatalogItem. Slot index 0 and
			// the name "Connector0" follow the same pattern as the slot on NIPCIEKTRON_7307.
			highLevelHelper.AddAccessorySlot(root, "Connector0",0,new string[] {"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI"}, LocalizedStrings.Connector0);
		}

	}
	/// <summary>
	/// The WithModuleMetadataAttribute names PxiHybridConnectorCatalogItem with a count of 1,
	/// matching the one "PXI" hybrid connector added at the end of Build. Its license array lists
	/// the two identifiers in the reverse order from the accessory's.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPXI6529_7327CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadataAttribute(1, 4243, 29479)]
	[WithHardwareDetectionMetadata(HardwareDetection.Complex)]
	[WithModuleMetadataAttribute(typeof(PxiHybridConnectorCatalogItem), 1)]
	[PartMetadata("LicenseIdentifier", (object)new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	public class NIPXI6529_7327CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind> {

		// Creates the XName to reference this item in the catalog
		public static readonly XName Name = XName.Get("NIPXI6529_7327", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");


		/// <summary>
		/// Generate the SystemModel catalog entry from the device information specified in DevicesInfo.xml
		/// </summary>
		public void Build(ICatalogItemBuilder builder) {
			IModuleHighLevelHelper highLevelHelper = ((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
			// The kind is DigitalIOPXIModuleKind with the digital I/O label. Only digital input is
			// described for this module: it sets no analog, counter or DO values.
			IProcess root = highLevelHelper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "NIPXI6529_7327", identifier: null, numberOfSlotsTaken: 1);

			// Properties specific to the device
			builder.SetValue(root, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {"NationalInstruments.InstrumentFramework.DigitalInput"});
			// Six ports of eight lines give 48 input lines, named "port0/line0" through
			// "port5/line7". No DO lines or power-up states are set, and
			// IsDigitalPowerUpStateSupported is left unset.
			builder.SetValue(root, DAQmxSymbols.DILines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7"});
			builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] {"port0", "port1", "port2", "port3", "port4", "port5"});
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ClearSoftwareSettings));
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestMode.NXMDeviceDefault));
			// Self-calibration is false here, unlike the two other modules, while reset and
			// self-test stay at ClearSoftwareSettings and NXMDeviceDefault.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
            
			// Connector information
			highLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI","{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}

	}
}
