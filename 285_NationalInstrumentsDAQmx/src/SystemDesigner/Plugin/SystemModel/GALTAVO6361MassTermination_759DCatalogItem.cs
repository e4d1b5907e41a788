/*
 * Describes one USB multifunction I/O device model to a system-design catalog. The class
 * attributes export it as a product-internal catalog item, tie it to two license identifiers and a
 * hardware identifier, and mark it as detectable. When the catalog calls Build, the device helper
 * creates a root item of the XSeries USB device kind, and a run of builder.SetValue calls attaches
 * the channel, port, line, power-up, reset, self-test and calibration values to that root. Last,
 * an upstream USB connector and one accessory slot are attached. All built state lives in the
 * builder; the class itself holds only the static Name.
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
	//GALTAVO6361MassTermination_759DCatalogItem
	//The class implements the catalog item that models the GALTAVO6361MassTermination_759D
	[ExportItemToCatalog(typeof(GALTAVO6361MassTermination_759DCatalogItem), AccessModifier=CatalogAccessModifier.ProductInternal)]
        [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
        [WithHardwareIdentifierMetadata(2, 14627, 30109)]
        [WithHardwareDetectionMetadata(HardwareDetection.Yes)]
        public class GALTAVO6361MassTermination_759DCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
	{

#region Export Item
	/// <summary>The name of this <see cref="ICatalogItemExport"/>.</summary>
	public static readonly XName Name = XName.Get("GALTAVO6361MassTermination_759D", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	#endregion
#region StandardCatalogItem
	// Fills the given builder and returns nothing; the result is the state left in the builder.
	// Every later step writes into the root item created at the start, so CreateRoot must stay
	// ahead of all SetValue and connector calls.
	public void Build(ICatalogItemBuilder builder)
	{
		#region Initialize Builder
		// This one helper both creates the root and, at the end, attaches the connector and the
		// accessory slot.
		var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
		// The third argument is the same text as the local part of Name, so a rename should change
		// both together.
		var rootItem = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6361MassTermination_759D");
                #endregion
#region School Info
                #region SoftFrontPanel Info
                // These are soft front panel identifiers given as full type-name strings; the
                // catalog matches them as text, so a typo compiles but no longer names a panel.
                builder.SetValue(rootItem, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
                    {
                        "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"
                    });

                #endregion

                #region DAQmxSymbols.AIChannels
                // There are sixteen names, ordered as strings rather than by number, so ai10
                // through ai15 sit between ai1 and ai2. A new channel added in numeric position
                // would break that ordering.
                builder.SetValue(rootItem, DAQmxSymbols.AIChannels,new[]{"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});

                #endregion

                #region DAQmxSymbols.AIInternalChannels
                // Each name pairs a source with a reference, for example _ao0_vs_aognd. They are
                // kept in a separate symbol from the user-facing channels above.
                builder.SetValue(rootItem, DAQmxSymbols.AIInternalChannels,new[]{"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});

                #endregion

                #region DAQmxSymbols.AOChannels
                // There are two analog outputs; the internal list above carries a matching
                // _ao0_vs_aognd and _ao1_vs_aognd entry for each.
                builder.SetValue(rootItem, DAQmxSymbols.AOChannels,new[]{"ao0", "ao1"});

                #endregion

                #region DAQmxSymbols.CIChannels
                // The same four counter names appear in the output list below, so one counter can
                // be listed for either direction.
                builder.SetValue(rootItem, DAQmxSymbols.CIChannels,new[]{"ctr0", "ctr1", "ctr2", "ctr3"});

                #endregion

                #region DAQmxSymbols.COChannels
                // The output list holds the four counters plus freqout as a fifth name that
                // appears only on the output side.
                builder.SetValue(rootItem, DAQmxSymbols.COChannels,new[]{"ctr0", "ctr1", "ctr2", "ctr3", "freqout"});

                #endregion

                #region DAQmxSymbols.DILines
                // There are three ports of eight lines each, 24 names in port-then-line order.
                // DOLines and DigitalPowerUpStateLines below repeat exactly this list, so adding a
                // line means editing all three.
                builder.SetValue(rootItem, DAQmxSymbols.DILines,new[]{"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});

                #endregion

                #region DAQmxSymbols.DIPorts
                // These port names are the prefixes used in the line lists above and below.
                builder.SetValue(rootItem, DAQmxSymbols.DIPorts,new[]{"port0", "port1", "port2"});

                #endregion

                #region DAQmxSymbols.DOLines
                builder.SetValue(rootItem, DAQmxSymbols.DOLines,new[]{"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});

                #endregion

                #region DAQmxSymbols.DOPorts
                builder.SetValue(rootItem, DAQmxSymbols.DOPorts,new[]{"port0", "port1", "port2"});

                #endregion

                #region DAQmxSymbols.DigitalPowerUpStateLines
                // This names the lines that take a power-up state, here the same 24 lines as the
                // input and output lists.
                builder.SetValue(rootItem, DAQmxSymbols.DigitalPowerUpStateLines,new[]{"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});

                #endregion

                #region DAQmxSymbols.DigitalPowerUpStates
                // Every entry is High, so no line is given a different default power-up state.
                builder.SetValue(rootItem, DAQmxSymbols.DigitalPowerUpStates,new[]{DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High});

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
                // The connector comes from a second helper, fetched from the same builder as the
                // device helper.
                var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
                // The connector is created from a fully qualified XName string, with the
                // curly-brace namespace inside it, and is named USB.
                var propertyConnector= connectorHelper.CreateInstance(XName.Get("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector"), UsbConnectorCatalogItem.DisplayName, "USB");
                // The direction is set on the connector before it is attached to the root.
                connectorHelper.SetConnectorDirection(propertyConnector, ConnectorDirection.Upstream);
                deviceHelper.AddConnector(rootItem, propertyConnector);
                // This assignment compiles without a cast, so the device helper's type already
                // provides the accessory-slot interface and no further helper is fetched.
                IAccessoryConnectorHighLevelHelper accessoryHelper = deviceHelper;
                // This adds slot index 0, named Connector0, which accepts any of five listed
                // accessory kinds; the last argument gives the slot's localized display text.
                accessoryHelper.AddAccessorySlot(rootItem, "Connector0", 0, new string[]{"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"}, 
                    LocalizedStrings.Connector0);

                #endregion
          }
        #endregion
    }
}
#pragma warning restore 1591
