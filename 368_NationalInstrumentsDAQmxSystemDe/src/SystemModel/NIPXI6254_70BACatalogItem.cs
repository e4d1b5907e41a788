/*
 * Describes a second PXI multifunction I/O module to the system model catalog, built the same way
 * as the 6250 item but with larger channel and line sets and two accessory slots. The attributes
 * export the class and give it its own hardware identifier. Build gets a module helper and creates
 * the root node first, because every later call writes onto that node. It then sets the analog,
 * counter and digital lists and the reset, self-test and calibration values with builder.SetValue.
 * Last, it attaches the PXI slot connector and the accessory slots Connector0 and Connector1.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{

#region NIPXI6254_70BACatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>

/// <summary>
/// Defines the catalog properties and registers the device with the SystemModel.
/// </summary>
[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
[ExportItemToCatalog(typeof(NIPXI6254_70BACatalogItem))]
[WithHardwareIdentifierMetadata(1, 4243, 28858)]
[WithHardwareDetectionMetadata(HardwareDetection.Enumerative)]
[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]


public class NIPXI6254_70BACatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
{
/// <summary>
/// Defines the name of the device and its properties in the SystemModel namespace.  
/// </summary>
public static readonly XName Name = XName.Get("NIPXI6254_70BA", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

/// <summary>
/// Covert the definition data in .cs file defined above into SystemModel tree.
/// </summary>
public void Build(ICatalogItemBuilder builder)
{
    // The helper creates the root node and adds the connectors, while builder.SetValue writes the
    // property values onto the node the helper returns.
    var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

    // Every following call depends on this node, so it must stay first; the identifier string
    // equals the local name of the static Name field, and the two should change together.
    var device = moduleHelper.CreateRoot(MSeriesPXIModuleKind.Name, Resources.LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6254_70BA", null, 1);
    builder.SetValue<IEnumerable<string>>(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
    // Thirty-two channels, ai0 to ai31, in string order: ai10 to ai19 follow ai1, and ai20 to ai29
    // follow ai2.
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.AIInternalChannels, new string[] { "_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
    // Counter output lists the two counters of counter input plus freqout.
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
    // Forty-eight lines: port0 has 32 lines in string order (line10 follows line1), while port1
    // and port2 have eight each.
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
    // Same names and order as DILines, so input and output cover the same lines.
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
    // Unlike the DI and DO lists, these names run in numeric order, line0 to line31 on port0, so a
    // position in this list does not name the same line as that position in DILines.
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
    // Every entry is Tristate, so the order difference noted above does not change which state any
    // line gets; a line added to the list above should get an entry here too.
    builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(device, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
    builder.SetValue<bool>(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
    // The reset, self-test and self-calibration values match the 6250 item exactly; only the
    // channel, line and connector data differ.
    builder.SetValue<int>(device, DiscoverySymbols.SupportedResetModes, 1);
    builder.SetValue<int>(device, DiscoverySymbols.SupportedSelfTestModes, 1);
    builder.SetValue<bool>(device, DiscoverySymbols.SupportsSelfCalibration, true);
    // Same PXI slot connector as the 6250 item; the XName cast parses the braced prefix of the
    // string as the namespace.
    moduleHelper.AddModuleConnector(device, new SlotConnectorInfo("PXI", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
    // A null result here, when the helper lacks the accessory interface, would make both
    // AddAccessorySlot calls throw.
    var connectorHelper = moduleHelper as IAccessoryConnectorHighLevelHelper;
    // First accessory slot, index 0, listing six accessory names, the last of which is the VHDCI
    // terminal block entry.
    connectorHelper.AddAccessorySlot(
        device,
        "Connector0",
        0,
        new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" },
        Resources.LocalizedStrings.Connector0
    );
    // Second slot, index 1, lists the same accessory names as Connector0 except the VHDCI terminal
    // block entry, which leaves five, and uses its own localized label.
    connectorHelper.AddAccessorySlot(
        device,
        "Connector1",
        1,
        new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" },
        Resources.LocalizedStrings.Connector1
    );
}
}
#endregion

}
