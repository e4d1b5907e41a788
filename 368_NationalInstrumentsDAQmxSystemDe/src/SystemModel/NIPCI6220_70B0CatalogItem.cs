/*
 * Describes one catalog entry for a multifunction I/O PCI module of the MSeriesPCIModuleKind kind,
 * exported through attributes that also carry license, hardware identifier and hardware detection
 * metadata. Build first asks the builder for an IModuleHighLevelHelper and uses it to create the
 * root process. It then attaches fixed channel, line, port, power-up and discovery values to that
 * root through builder.SetValue, and ends by adding one accessory connector slot through the
 * helper. No state is kept between calls, and every value is a literal, so each Build writes the
 * same description.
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
  /// Has no instance fields, so every instance builds an identical description; the type handed to
  /// ExportItemToCatalog is this class itself.
  /// </summary>
  [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
  [ExportItemToCatalog(typeof(NIPCI6220_70B0CatalogItem))]
  [WithHardwareIdentifierMetadata(1, 4243, 28848)]
  [WithHardwareDetectionMetadata(HardwareDetection.Override)]
  public class NIPCI6220_70B0CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
  {
    /// <summary>
    /// Qualified XML name of this item; its local part is the same text passed to CreateRoot below,
    /// so renaming one without the other leaves them out of step.
    /// </summary>
    public static readonly XName Name = XName.Get("NIPCI6220_70B0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

    /// <summary>
    /// The helper and the root it returns must exist before any SetValue call, because each later
    /// call targets that root.
    /// </summary>
    public void Build(ICatalogItemBuilder builder)
    {
      IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

      // Every SetValue and the accessory slot below are attached to this returned root; the
      // identifier string repeats the local name of Name.
      IProcess root = helper.CreateRoot(MSeriesPCIModuleKind.Name,
          LocalizedStrings.MultifunctionIODevice, "NIPCI6220_70B0", null, 1);

      builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
      {
        "NationalInstruments.InstrumentFramework.AnalogInput",
        "NationalInstruments.InstrumentFramework.CounterInput",
        "NationalInstruments.InstrumentFramework.CounterInput",
        "NationalInstruments.InstrumentFramework.CounterOutput",
        "NationalInstruments.InstrumentFramework.DigitalInput",
        "NationalInstruments.InstrumentFramework.DigitalOutput"
      });
      // Sixteen analog inputs, ai0 to ai15, in ordinal string order rather than numeric order,
      // which is why ai10 to ai15 sit between ai1 and ai2.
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
      // Thirteen internal channels, each naming two terminals joined by _vs_, in ordinal order
      // where uppercase sorts before lowercase, so the calSrc entries come before calref.
      builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[]
      {
        "_ai0_vs_calSrcHi",
        "_ai8_vs_calSrcHi",
        "_aignd_vs_aignd",
        "_aignd_vs_aisense",
        "_aignd_vs_aisense2",
        "_aignd_vs_calSrcHi",
        "_boardTempSensor_vs_aignd",
        "_calSrcHi_vs_aignd",
        "_calSrcHi_vs_calSrcHi",
        "_calSrcLo_vs_aignd",
        "_calSrcMid_vs_aignd",
        "_calref_vs_aignd",
        "_calref_vs_calSrcHi"
      });
      builder.SetValue(root, DAQmxSymbols.CIChannels, new[]
      {
        "ctr0",
        "ctr1"
      });
      // Repeats ctr0 and ctr1 from the input counters and adds freqout, so this list has three
      // entries against two.
      builder.SetValue(root, DAQmxSymbols.COChannels, new[]
      {
        "ctr0",
        "ctr1",
        "freqout"
      });
      // Three ports of eight lines give 24 entries; each port prefix appears in DIPorts, and
      // DOLines and DigitalPowerUpStateLines repeat this exact list.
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
      // 24 Tristate values, equal in count to the 24 lines in DigitalPowerUpStateLines; changing
      // one list without the other leaves the counts uneven.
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
      // The reset and self-test mode values are plain integers set as they are; nothing else here
      // reads or combines them.
      builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
      builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
      builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
      // Runs last and goes through the helper rather than the builder, adding one slot named
      // Connector0 that accepts five 68-pin accessory names.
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
