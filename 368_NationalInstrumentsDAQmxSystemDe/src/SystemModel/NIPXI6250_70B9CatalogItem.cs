/*
 * Describes one PXI multifunction I/O module to the system model catalog. The class attributes
 * export it and tie it to a hardware identifier and to enumerative detection, and Build fills in
 * the device's node. Build gets a module helper and creates the root device node. It then writes
 * each property onto that node with builder.SetValue, and finally attaches the PXI slot connector
 * and one accessory slot.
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

#region NIPXI6250_70B9CatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>

/// <summary>
/// Defines the catalog properties and registers the device with the SystemModel.
/// </summary>
[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
[ExportItemToCatalog(typeof(NIPXI6250_70B9CatalogItem))]
[WithHardwareIdentifierMetadata(1, 4243, 28857)]
[WithHardwareDetectionMetadata(HardwareDetection.Enumerative)]
[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]


public class NIPXI6250_70B9CatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
{
/// <summary>
/// Defines the name of the device and its properties in the SystemModel namespace.  
/// </summary>
public static readonly XName Name = XName.Get("NIPXI6250_70B9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

/// <summary>
/// Covert the definition data in .cs file defined above into SystemModel tree.
/// </summary>
public void Build(ICatalogItemBuilder builder)
{
    // Structural parts (the root node, the slot connector and the accessory slot) go through this
    // helper, while plain property values are written with builder.SetValue against the node it
    // returns.
    var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

    // Creates the device node that every later SetValue and connector call targets, so it has to
    // stay first; the identifier string is the same local name held by the static Name field, and
    // the two should change together.
    var device = moduleHelper.CreateRoot(MSeriesPXIModuleKind.Name, Resources.LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6250_70B9", null, 1);
    builder.SetValue<IEnumerable<string>>(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
    // Sixteen channels, ai0 to ai15, listed in string order, which is why ai10 to ai15 come right
    // after ai1 rather than after ai9.
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.AIInternalChannels, new string[] { "_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
    // Twenty-four lines: three ports of eight lines each, matching the three ports listed for
    // DIPorts; the DO lists below repeat the same names.
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
    // The power-up state lines repeat the same 24 line names, and the states array that follows
    // holds one entry for each of them.
    builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
    // All 24 entries are Tristate, one per line in the list above, so the two arrays have equal
    // length; a line added there should get an entry here too.
    builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(device, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
    builder.SetValue<bool>(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
    builder.SetValue<int>(device, DiscoverySymbols.SupportedResetModes, 1);
    builder.SetValue<int>(device, DiscoverySymbols.SupportedSelfTestModes, 1);
    builder.SetValue<bool>(device, DiscoverySymbols.SupportsSelfCalibration, true);
    // The explicit string-to-XName cast parses the braced part as the namespace and the rest as
    // the local name, so the connector kind is PxiHybridConnector in that namespace.
    moduleHelper.AddModuleConnector(device, new SlotConnectorInfo("PXI", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
    // The as cast yields null if the module helper does not also implement
    // IAccessoryConnectorHighLevelHelper, and the AddAccessorySlot call below would then throw
    // NullReferenceException.
    var connectorHelper = moduleHelper as IAccessoryConnectorHighLevelHelper;
    // Adds one accessory slot with the key Connector0 and index 0, the six accessory names it
    // lists, and a localized label.
    connectorHelper.AddAccessorySlot(
        device,
        "Connector0",
        0,
        new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" },
        Resources.LocalizedStrings.Connector0
    );
}
}
#endregion

}
