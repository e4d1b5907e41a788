/*
 * Builds the default catalog node tree for one multifunction I/O device whenever Build runs. Build
 * asks the builder for the module helper, creates one root node of the M Series PCI module kind,
 * and writes each capability list and flag onto it with builder.SetValue. The same helper, cast to
 * the accessory connector interface, then adds two connector slots. Apart from the root name
 * string, the content matches the PCI-6259 item in this document. No state is kept except the
 * static Name, so each call writes identical constants.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using System.ComponentModel.Composition;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.SystemModel;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
#region PCI-6289/70(AC) Catalog Item class
/// <summary>
/// An exportable catalog item for a PCI-6289/70(AC) hardware instance.
/// </summary>
[PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", 
    "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[ExportItemToCatalog(typeof(NIPCI6289_70ACCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
[WithHardwareIdentifierMetadata(1, (ushort)0x1093, (ushort)0x70AC)]
[WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
public class NIPCI6289_70ACCatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
{
	/// <summary>
	/// Represents the xml name of the catalog item.
	/// </summary>
    public static readonly XName Name = XName.Get("NIPCI6289_70AC", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    /// <summary>
    /// Builds the the catalog item and all the necessary system model content.
    /// </summary>
    /// <param name="builder">A catalog item builder that is used for creating a default node tree.</param>
    public void Build(ICatalogItemBuilder builder)
    {
        // Fetched once, this helper is used both to create the root below and, after the cast near
        // the end, to add the connector slots.
        var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
                                        
        // Everything that follows writes to this root, so it has to exist before any SetValue
        // call. The string "NIPCI6289_70AC" matches the local part of Name, and the two should
        // stay in step.
        var rootProcess = moduleHelper.CreateRoot(
            MSeriesPCIModuleKind.Name, 
            LocalizedStrings.MultifunctionIODevice, 
            "NIPCI6289_70AC",
            null,
            1);

        // The soft front panel identifiers offered for this root, stored in the order written.
        builder.SetValue(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
        {
            "NationalInstruments.InstrumentFramework.AnalogInput",
            "NationalInstruments.InstrumentFramework.AnalogOutput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterOutput",
            "NationalInstruments.InstrumentFramework.DigitalInput",
            "NationalInstruments.InstrumentFramework.DigitalOutput"
        });

        // ai0 to ai31, 32 channels in all, sorted as strings: for example ai19 comes just before
        // ai2.
        builder.SetValue(rootProcess, DAQmxSymbols.AIChannels, new[]
        {
            "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"
        });

        // Underscore-prefixed internal analog input channels are kept apart from the 32
        // user-facing channels.
        builder.SetValue(rootProcess, DAQmxSymbols.AIInternalChannels, new[]
        {
            "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"
        });

        // Analog output provides four channels, ao0 to ao3.
        builder.SetValue(rootProcess, DAQmxSymbols.AOChannels, new[]
        {
            "ao0", "ao1", "ao2", "ao3"
        });

        // Two counter input channels. Counter output, set next, lists these same two plus freqout.
        builder.SetValue(rootProcess, DAQmxSymbols.CIChannels, new[]
        {
            "ctr0", "ctr1"
        });

        builder.SetValue(rootProcess, DAQmxSymbols.COChannels, new[]
        {
            "ctr0", "ctr1", "freqout"
        });

        // 48 input lines: port0 contributes 32 in string order (line0, line1, line10, ...), and
        // port1 and port2 contribute 8 each in numeric order.
        builder.SetValue(rootProcess, DAQmxSymbols.DILines, new[]
        {
            "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
        });

        // The three ports named here are the prefixes of the input line names above.
        builder.SetValue(rootProcess, DAQmxSymbols.DIPorts, new[]
        {
            "port0", "port1", "port2"
        });

        // Output lines repeat the 48 input line names exactly, in the same order.
        builder.SetValue(rootProcess, DAQmxSymbols.DOLines, new[]
        {
            "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
        });

        builder.SetValue(rootProcess, DAQmxSymbols.DOPorts, new[]
        {
            "port0", "port1", "port2"
        });

        // The same 48 lines again, but with port0 in numeric order, line0 up to line31.
        builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStateLines, new[]
        {
            "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
        });

        // 8 columns by 6 rows of Tristate makes 48 values, one for each of the 48 lines listed
        // above. Edits to either array should keep their lengths and order equal.
        builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStates, new[]
        {
            DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
            DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
            DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
            DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
            DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
            DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate
        });
        // Power-up state support is flagged true, which goes with the two power-up arrays written
        // just before.
        builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
        // The reset and self-test mode values are the integer 1 each, and self-calibration is set
        // to true.
        builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
        builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
        builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);

        // The cast throws InvalidCastException if the module helper does not also implement
        // IAccessoryConnectorHighLevelHelper. By that point the root and all its values have
        // already been written.
        var accesoryHelper = (IAccessoryConnectorHighLevelHelper)moduleHelper;

        // Index 0, named "Connector0", lists five permitted 68-pin accessory types and uses
        // LocalizedStrings.Connector0 for its display text.
        accesoryHelper.AddAccessorySlot(rootProcess, "Connector0", 0, new string[]{"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"}, LocalizedStrings.Connector0);
        // Index 1 gets its own copy of the same five accessory names, so changing the allowed
        // accessories means editing both slot calls.
        accesoryHelper.AddAccessorySlot(rootProcess, "Connector1", 1, new string[]{"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"}, LocalizedStrings.Connector1);
    }
}
#endregion PCI-6289/70(AC) Catalog Item class
}
