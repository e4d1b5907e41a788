/*
 * Describes one fixed PXI multifunction I/O module for a design catalog. Build creates a root
 * process of the M-series PXI module kind and attaches literal data to it. That data covers soft
 * front panels, 16 analog input and 16 internal analog input channels, 2 analog output, 2 counter
 * input and 3 counter output channels, and 24 digital lines on three ports for input and output.
 * It also sets power-up states for those lines and reset, self-test and self-calibration values.
 * Build ends by adding a PXI module connector and one accessory connector slot, both on the same
 * root process.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
  /// <summary>
  /// Two license identifiers are given here as an array, where the PCI items give one.
  /// WithModuleMetadata links this item to the PXI hybrid connector catalog item with the two
  /// numbers shown.
  /// </summary>
  [PartMetadata("LicenseIdentifier", new string[]{ "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
  [WithModuleMetadata(typeof (PxiHybridConnectorCatalogItem), 1, 0)]
  [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
  [WithHardwareIdentifierMetadata(HardwareIdentifierKind.PnpId, 4243, 28863)]
  [ExportItemToCatalog(typeof (NIPXI6281_70BFCatalogItem))]
  public class NIPXI6281_70BFCatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>, ICatalogItemExport
  {
    // The local part matches the identifier string passed to CreateRoot in Build.
    public static readonly XName Name = XNamespace.Get("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName("NIPXI6281_70BF");

    // Steps run in order on the one process from CreateRoot. The power-up line list and the
    // power-up state list are set in two separate calls, so editing one means editing the other to
    // keep both at 24 entries. IsDigitalPowerUpStateSupported is set to true alongside them.
    public void Build(ICatalogItemBuilder builder)
    {
      // The explicit casts on builder and on the helper throw InvalidCastException when the object
      // lacks the interface, which stops Build at that step.
      IModuleHighLevelHelper highLevelHelper = ((ICatalogBuilderHelper) builder).GetHighLevelHelper<IModuleHighLevelHelper>();
      // The analog input list that follows is in string order, not numeric order: ai0, ai1, ai10
      // through ai15, then ai2 through ai9, so ai10 sits at index 2. The power-up line list
      // repeats the 24 digital output line names, and every one of its 24 states is Tristate.
      IProcess process = highLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6281_70BF", (HardwareIdentifier) null, 1);
      ((IPropertyValueSetter) builder).SetValue<IEnumerable<string>>((ISystemModelContent) process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>) new string[7]{ "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.AIChannels, (IReadOnlyList<string>) new string[16]{ "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.AIInternalChannels, (IReadOnlyList<string>) new string[16]{ "_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.AOChannels, (IReadOnlyList<string>) new string[2]{ "ao0", "ao1" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.CIChannels, (IReadOnlyList<string>) new string[2]{ "ctr0", "ctr1" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.COChannels, (IReadOnlyList<string>) new string[3]{ "ctr0", "ctr1", "freqout" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.DILines, (IReadOnlyList<string>) new string[24]{ "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.DIPorts, (IReadOnlyList<string>) new string[3]{ "port0", "port1", "port2" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.DOLines, (IReadOnlyList<string>) new string[24]{ "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.DOPorts, (IReadOnlyList<string>) new string[3]{ "port0", "port1", "port2" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.DigitalPowerUpStateLines, (IReadOnlyList<string>) new string[24]{ "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>((ISystemModelContent) process, DAQmxSymbols.DigitalPowerUpStates, (IReadOnlyList<DigitalPowerUpStatesEnum>) new DigitalPowerUpStatesEnum[24]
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
      ((IPropertyValueSetter) builder).SetValue<bool>((ISystemModelContent) process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
      ((IPropertyValueSetter) builder).SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedResetModes, 1);
      ((IPropertyValueSetter) builder).SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedSelfTestModes, 1);
      ((IPropertyValueSetter) builder).SetValue<bool>((ISystemModelContent) process, DiscoverySymbols.SupportsSelfCalibration, true);
      // The connector type name lives in a different XML namespace from this item's Name. Its
      // local part, PxiHybridConnector, matches the type named in WithModuleMetadata. The
      // accessory slot added next offers the five accessory names used by the PCI multifunction
      // item plus one more, six in all.
      highLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("PXI", XNamespace.Get("http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel").GetName("PxiHybridConnector")));
      ((IAccessoryConnectorHighLevelHelper) highLevelHelper).AddAccessorySlot(process, "Connector0", 0, (IEnumerable<string>) new string[6]{ "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
    }
  }
}
