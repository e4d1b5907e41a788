/*
 * Describes the catalog entry for a second MSeriesPCIModuleKind multifunction I/O module, built in
 * the same steps as NIPCI6220_70B0CatalogItem but with a different hardware identifier and added
 * analog output support. Build gets an IModuleHighLevelHelper from the builder, creates the root
 * process through it, sets fixed channel, line, port, power-up and discovery values on that root
 * with builder.SetValue, and ends by adding one accessory connector slot through the helper. The
 * extra pieces are the AnalogOutput front panel, the AOChannels list and two internal channels
 * pairing each output with aognd; the counter, digital, discovery and connector values match that
 * entry's.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.DAQmxModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Sinks;
using NationalInstruments.SystemManagement;

using NationalInstruments.SystemModel;
using DiscoverySymbols = NationalInstruments.SystemManagement.DiscoverySymbols;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
  /// <summary>
  /// Stateless export with no instance fields; apart from the hardware identifier's third argument,
  /// its attributes are identical to those of NIPCI6220_70B0CatalogItem.
  /// </summary>
  [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
  [ExportItemToCatalog(typeof(NIPCI6221_70AFCatalogItem))]
  [WithHardwareIdentifierMetadata(1, 4243, 28847)]
  [WithHardwareDetectionMetadata(HardwareDetection.Override)]
  public class NIPCI6221_70AFCatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
  {
    /// <summary>
    /// Its local part must stay equal to the identifier string passed to CreateRoot, since both
    /// name this same item.
    /// </summary>
    public static readonly XName Name = XName.Get("NIPCI6221_70AF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

    /// <summary>
    /// CreateRoot has to run first, because each later SetValue and the accessory slot need the
    /// root it returns.
    /// </summary>
    public void Build(ICatalogItemBuilder builder)
    {
      IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

      // The root returned here is the target of every value set in the rest of Build.
      IProcess root = helper.CreateRoot(MSeriesPCIModuleKind.Name,
          LocalizedStrings.MultifunctionIODevice, "NIPCI6221_70AF", null, 1);

      // Seven front panel entries, one more than the NIPCI6220_70B0 entry, the addition being
      // AnalogOutput.
      builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
      {
        "NationalInstruments.InstrumentFramework.AnalogInput",
        "NationalInstruments.InstrumentFramework.AnalogOutput",
        "NationalInstruments.InstrumentFramework.CounterInput",
        "NationalInstruments.InstrumentFramework.CounterInput",
        "NationalInstruments.InstrumentFramework.CounterOutput",
        "NationalInstruments.InstrumentFramework.DigitalInput",
        "NationalInstruments.InstrumentFramework.DigitalOutput"
      });
      // Sixteen inputs, ai0 to ai15, sorted as strings, so ai10 to ai15 fall between ai1 and ai2.
      builder.SetValue(root, DAQmxSymbols.AIChannels, new[]
      {
        "ai0",
        "ai1",
        "ai10",
        "ai11",
        "ai12",
        "ai13",
        "ai14",
        "ai15",
        "ai2",
        "ai3",
        "ai4",
        "ai5",
        "ai6",
        "ai7",
        "ai8",
        "ai9"
      });
      // Fifteen internal channels: the thirteen of the NIPCI6220_70B0 entry plus _ao0_vs_aognd and
      // _ao1_vs_aognd, placed where ordinal string order puts them, after the aignd group.
      builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[]
      {
        "_ai0_vs_calSrcHi",
        "_ai8_vs_calSrcHi",
        "_aignd_vs_aignd",
        "_aignd_vs_aisense",
        "_aignd_vs_aisense2",
        "_aignd_vs_calSrcHi",
        "_ao0_vs_aognd",
        "_ao1_vs_aognd",
        "_boardTempSensor_vs_aignd",
        "_calSrcHi_vs_aignd",
        "_calSrcHi_vs_calSrcHi",
        "_calSrcLo_vs_aignd",
        "_calSrcMid_vs_aignd",
        "_calref_vs_aignd",
        "_calref_vs_calSrcHi"
      });
      // Two analog outputs, matching the two ao entries in the internal channel list above; adding
      // an output means updating both lists.
      builder.SetValue(root, DAQmxSymbols.AOChannels, new[]
      {
        "ao0",
        "ao1"
      });
      builder.SetValue(root, DAQmxSymbols.CIChannels, new[]
      {
        "ctr0",
        "ctr1"
      });
      // Output counters add freqout to the two input counters, giving three entries.
      builder.SetValue(root, DAQmxSymbols.COChannels, new[]
      {
        "ctr0",
        "ctr1",
        "freqout"
      });
      // 24 lines from three ports of eight; the same list is used for DOLines and
      // DigitalPowerUpStateLines, and its port prefixes match DIPorts and DOPorts.
      builder.SetValue(root, DAQmxSymbols.DILines, new[]
      {
        "port0/line0",
        "port0/line1",
        "port0/line2",
        "port0/line3",
        "port0/line4",
        "port0/line5",
        "port0/line6",
        "port0/line7",
        "port1/line0",
        "port1/line1",
        "port1/line2",
        "port1/line3",
        "port1/line4",
        "port1/line5",
        "port1/line6",
        "port1/line7",
        "port2/line0",
        "port2/line1",
        "port2/line2",
        "port2/line3",
        "port2/line4",
        "port2/line5",
        "port2/line6",
        "port2/line7"
      });
      builder.SetValue(root, DAQmxSymbols.DIPorts, new[]
      {
        "port0",
        "port1",
        "port2"
      });
      builder.SetValue(root, DAQmxSymbols.DOLines, new[]
      {
        "port0/line0",
        "port0/line1",
        "port0/line2",
        "port0/line3",
        "port0/line4",
        "port0/line5",
        "port0/line6",
        "port0/line7",
        "port1/line0",
        "port1/line1",
        "port1/line2",
        "port1/line3",
        "port1/line4",
        "port1/line5",
        "port1/line6",
        "port1/line7",
        "port2/line0",
        "port2/line1",
        "port2/line2",
        "port2/line3",
        "port2/line4",
        "port2/line5",
        "port2/line6",
        "port2/line7"
      });
      builder.SetValue(root, DAQmxSymbols.DOPorts, new[]
      {
        "port0",
        "port1",
        "port2"
      });
      builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[]
      {
        "port0/line0",
        "port0/line1",
        "port0/line2",
        "port0/line3",
        "port0/line4",
        "port0/line5",
        "port0/line6",
        "port0/line7",
        "port1/line0",
        "port1/line1",
        "port1/line2",
        "port1/line3",
        "port1/line4",
        "port1/line5",
        "port1/line6",
        "port1/line7",
        "port2/line0",
        "port2/line1",
        "port2/line2",
        "port2/line3",
        "port2/line4",
        "port2/line5",
        "port2/line6",
        "port2/line7"
      });
      // One Tristate value for each of the 24 power-up lines above, so the two arrays have equal
      // length.
      builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[]
      {
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate,
        DigitalPowerUpStatesEnum.Tristate
      });
      builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
      // Reset and self-test modes are set as plain integers, the same values as in the
      // NIPCI6220_70B0 entry.
      builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
      builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
      builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
      // Added through the helper after all root values: a single Connector0 slot accepting five
      // 68-pin accessory names.
      helper.AddAccessorySlot(root, "Connector0", 0, new[]
      {
        "68-Pin TB",
        "68-Pin SC",
        "Base 68-Pin BNC",
        "Extended 68-Pin BNC",
        "68-Pin MIO16"
      }, LocalizedStrings.Connector0);
    }
  }
}
