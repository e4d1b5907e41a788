/*
 * Describes one USB multifunction I/O device model to a system-design catalog. The class
 * attributes export it as a product-internal catalog item, tie it to two license identifiers and a
 * hardware identifier, and mark it as detectable. When the catalog calls Build, the device helper
 * creates a root item of the XSeries USB device kind, and builder.SetValue calls attach 32 analog
 * inputs, 4 analog outputs, counters, three digital ports, power-up states and discovery values to
 * that root. Last, it attaches an upstream USB connector and two accessory slots, indexed 0 and 1.
 * All built state lives in the builder; the class holds only the static Name.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
#pragma warning disable 1591

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	//GALTAVO6363MassTermination_759ECatalogItem
	//The class implements the catalog item that models the GALTAVO6363MassTermination_759E
	[ExportItemToCatalog(typeof(GALTAVO6363MassTermination_759ECatalogItem), AccessModifier=CatalogAccessModifier.ProductInternal)]
        [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
        [WithHardwareIdentifierMetadata(2, 14627, 30110)]
        [WithHardwareDetectionMetadata(HardwareDetection.Yes)]
        public class GALTAVO6363MassTermination_759ECatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
	{

#region Export Item
	/// <summary>The name of this <see cref="ICatalogItemExport"/>.</summary>
	public static readonly XName Name = XName.Get("GALTAVO6363MassTermination_759E", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	#endregion
#region StandardCatalogItem
	// Fills the given builder and returns nothing. Every SetValue and connector call targets the
	// root made at the start, so that creation has to stay first.
	public void Build(ICatalogItemBuilder builder)
	{
		#region Initialize Builder
		// This helper creates the root and is later used again, under its accessory-slot
		// interface, to add both slots.
		var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
		// The third argument is the same text as the local part of Name, so a rename should change
		// both together.
		var rootItem = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6363MassTermination_759E");
                #endregion
#region School Info
                #region SoftFrontPanel Info
                // These are soft front panel identifiers given as full type-name strings; the
                // catalog matches them as text, so a misspelling still compiles.
                builder.SetValue(rootItem, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
                    {
                        "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"
                    });

                #endregion

                #region DAQmxSymbols.AIChannels
                // There are 32 names, ai0 to ai31, sorted as strings: ai2 comes after ai19, ai3
                // after ai29, and ai4 after ai31. A new name must follow the same string order to
                // keep the list consistent.
                builder.SetValue(rootItem, DAQmxSymbols.AIChannels,new[]{"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});

                #endregion

                #region DAQmxSymbols.AIInternalChannels
                // Each name pairs a source with a reference. There is an _aoN_vs_aognd entry for
                // each of the four outputs below, and an extra _aignd_vs_aisense2 entry.
                builder.SetValue(rootItem, DAQmxSymbols.AIInternalChannels,new[]{"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});

                #endregion

                #region DAQmxSymbols.AOChannels
                // There are four analog outputs, ao0 to ao3, matching the four _aoN_vs_aognd
                // internal entries above.
                builder.SetValue(rootItem, DAQmxSymbols.AOChannels,new[]{"ao0", "ao1", "ao2", "ao3"});

                #endregion

                #region DAQmxSymbols.CIChannels
                // The same four counter names appear in the output list below.
                builder.SetValue(rootItem, DAQmxSymbols.CIChannels,new[]{"ctr0", "ctr1", "ctr2", "ctr3"});

                #endregion

                #region DAQmxSymbols.COChannels
                // The output list holds the four counters plus freqout, which appears only on the
                // output side.
                builder.SetValue(rootItem, DAQmxSymbols.COChannels,new[]{"ctr0", "ctr1", "ctr2", "ctr3", "freqout"});

                #endregion

                #region DAQmxSymbols.DILines
                // There are 48 names: port0 has 32 lines, and port1 and port2 have 8 each. The
                // port0 lines are sorted as strings, so line10 to line19 come before line2;
                // DOLines repeats this exact order.
                builder.SetValue(rootItem, DAQmxSymbols.DILines,new[]{"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});

                #endregion

                #region DAQmxSymbols.DIPorts
                // These port names match the prefixes in the line lists.
                builder.SetValue(rootItem, DAQmxSymbols.DIPorts,new[]{"port0", "port1", "port2"});

                #endregion

                #region DAQmxSymbols.DOLines
                // This is identical to DILines, including the string ordering of port0, so any
                // change to one list should be made to the other.
                builder.SetValue(rootItem, DAQmxSymbols.DOLines,new[]{"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});

                #endregion

                #region DAQmxSymbols.DOPorts
                builder.SetValue(rootItem, DAQmxSymbols.DOPorts,new[]{"port0", "port1", "port2"});

                #endregion

                #region DAQmxSymbols.DigitalPowerUpStateLines
                // This names the same 48 lines as the input and output lists, but port0 here runs
                // in numeric order, line0 to line31. A position in this list therefore does not
                // match the same position in DILines or DOLines.
                builder.SetValue(rootItem, DAQmxSymbols.DigitalPowerUpStateLines,new[]{"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});

                #endregion

                #region DAQmxSymbols.DigitalPowerUpStates
                // Every entry is High, so no line is given a different default power-up state.
                builder.SetValue(rootItem, DAQmxSymbols.DigitalPowerUpStates,new[]{DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High});

                #endregion

                #region DAQmxSymbols.IsDigitalPowerUpStateSupported
                // This flag is set to true next to the power-up arrays it goes with.
                builder.SetValue(rootItem, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

                #endregion

                #region DiscoverySymbols.SupportedResetModes
                // Reset and self-test modes are both passed as the plain integer 1 rather than as
                // a named value.
                builder.SetValue(rootItem, DiscoverySymbols.SupportedResetModes, 1);

                #endregion

                #region DiscoverySymbols.SupportedSelfTestModes
                builder.SetValue(rootItem, DiscoverySymbols.SupportedSelfTestModes, 1);

                #endregion

                #region DiscoverySymbols.SupportsSelfCalibration
                // This flag is set to true for self-calibration; it is separate from the self-test
                // value above.
                builder.SetValue(rootItem, DiscoverySymbols.SupportsSelfCalibration, true);

                #endregion


                #endregion

                #region Hardware configuration
                // The connector comes from a second helper, fetched from the same builder.
                var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
                // The connector is created from a fully qualified XName string with the namespace
                // in curly braces, and is named USB.
                var propertyConnector= connectorHelper.CreateInstance(XName.Get("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector"), UsbConnectorCatalogItem.DisplayName, "USB");
                // The direction is set on the connector before it is attached to the root.
                connectorHelper.SetConnectorDirection(propertyConnector, ConnectorDirection.Upstream);
                deviceHelper.AddConnector(rootItem, propertyConnector);
                // This assignment compiles without a cast, so the device helper's type already
                // provides the accessory-slot interface.
                IAccessoryConnectorHighLevelHelper accessoryHelper = deviceHelper;
                // This adds the first slot, Connector0 at index 0, which accepts any of five
                // accessory kinds.
                accessoryHelper.AddAccessorySlot(rootItem, "Connector0", 0, new string[]{"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"}, 
                    LocalizedStrings.Connector0);
                // This adds a second slot, Connector1 at index 1, with the same five accessory
                // kinds; its name, index and localized label all change together from the first
                // slot.
                accessoryHelper.AddAccessorySlot(rootItem, "Connector1", 1, new string[]{"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"}, 
                    LocalizedStrings.Connector1);

                #endregion
          }
        #endregion
    }
}
#pragma warning restore 1591
