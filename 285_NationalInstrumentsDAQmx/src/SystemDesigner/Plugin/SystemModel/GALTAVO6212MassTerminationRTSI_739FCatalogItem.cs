/*
 * Describes one USB multifunction I/O device to the system-model catalog. Build gets a device
 * helper from the builder and creates the root process. It then writes each capability onto that
 * root through the builder's property setter: soft front panels, analog, counter and digital
 * channel names, digital power-up states and discovery flags. Finally a connector helper creates
 * an upstream USB connector, which is attached to the root, and one accessory slot is added. The
 * root must be created first, because every later call takes it as its target, and the class keeps
 * no state except the static Name.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
  /// <summary>
  /// These attributes describe the item to the catalog without running Build. It is exported with
  /// internal access, matched to detected hardware through the identifier metadata, and marked as a
  /// known module type.
  /// </summary>
  [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
  [ExportItemToCatalog(typeof (GALTAVO6212MassTerminationRTSI_739FCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
  [WithHardwareIdentifierMetadata(2, (ushort) 14627, (ushort) 29599)]
  [WithHardwareDetectionMetadata(HardwareDetection.KnownModuleType)]
  public class GALTAVO6212MassTerminationRTSI_739FCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>, ICatalogItemExport
  {
    // Qualified name of this catalog item. Its local part is the same string that Build passes to
    // CreateRoot as the model name.
    public static readonly XName Name = XName.Get("GALTAVO6212MassTerminationRTSI_739F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    
    // Fills the builder with this device's model, and every SetValue targets the root created at
    // the start. Each call to Build creates new arrays, so no array instance is reused between
    // builds. Channel lists are in string order, not numeric order: in AIChannels, index 2 is
    // "ai10" and "ai2" is at index 8. The digital input lines, output lines, power-up line list
    // and power-up state list each hold 24 entries (3 ports × 8 lines), and every power-up state
    // is Tristate.
    public void Build(ICatalogItemBuilder builder)
    {
      // This same object is later cast to IHardwareHighLevelHelper and
      // IAccessoryConnectorHighLevelHelper. If it does not implement those interfaces, the
      // explicit casts throw InvalidCastException when Build runs.
      IDeviceHighLevelHelper high = ((ICatalogBuilderHelper) builder).GetHighLevelHelper<IDeviceHighLevelHelper>();
      // Creates the device root under the MSeriesUSBDeviceKind kind, with the multifunction I/O
      // device label and this model's name. No hardware identifier is passed here. The returned
      // root is the target of every property and connector call that follows.
      IProcess root = ((IHardwareHighLevelHelper) high).CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6212MassTerminationRTSI_739F", (HardwareIdentifier) null);
      ((IPropertyValueSetter) builder).SetValue<IEnumerable<string>>((ISystemModelContent) root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>) new string[7]
      {
        "NationalInstruments.InstrumentFramework.AnalogInput",
        "NationalInstruments.InstrumentFramework.AnalogOutput",
        "NationalInstruments.InstrumentFramework.CounterInput",
        "NationalInstruments.InstrumentFramework.CounterInput",
        "NationalInstruments.InstrumentFramework.CounterOutput",
        "NationalInstruments.InstrumentFramework.DigitalInput",
        "NationalInstruments.InstrumentFramework.DigitalOutput"
      });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) root, DAQmxSymbols.AIChannels, (IReadOnlyList<string>) new string[16]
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
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) root, DAQmxSymbols.AIInternalChannels, (IReadOnlyList<string>) new string[14]
      {
        "_ai0_vs_calSrcHi",
        "_ai8_vs_calSrcHi",
        "_aignd_vs_aignd",
        "_aignd_vs_aisense",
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
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) root, DAQmxSymbols.AOChannels, (IReadOnlyList<string>) new string[2]
      {
        "ao0",
        "ao1"
      });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) root, DAQmxSymbols.CIChannels, (IReadOnlyList<string>) new string[2]
      {
        "ctr0",
        "ctr1"
      });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) root, DAQmxSymbols.COChannels, (IReadOnlyList<string>) new string[3]
      {
        "ctr0",
        "ctr1",
        "freqout"
      });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) root, DAQmxSymbols.DILines, (IReadOnlyList<string>) new string[24]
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
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) root, DAQmxSymbols.DIPorts, (IReadOnlyList<string>) new string[3]
      {
        "port0",
        "port1",
        "port2"
      });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) root, DAQmxSymbols.DOLines, (IReadOnlyList<string>) new string[24]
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
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) root, DAQmxSymbols.DOPorts, (IReadOnlyList<string>) new string[3]
      {
        "port0",
        "port1",
        "port2"
      });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) root, DAQmxSymbols.DigitalPowerUpStateLines, (IReadOnlyList<string>) new string[24]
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
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>((ISystemModelContent) root, DAQmxSymbols.DigitalPowerUpStates, (IReadOnlyList<DigitalPowerUpStatesEnum>) new DigitalPowerUpStatesEnum[24]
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
      ((IPropertyValueSetter) builder).SetValue<bool>((ISystemModelContent) root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
      ((IPropertyValueSetter) builder).SetValue<int>((ISystemModelContent) root, DiscoverySymbols.SupportedResetModes, 1);
      ((IPropertyValueSetter) builder).SetValue<int>((ISystemModelContent) root, DiscoverySymbols.SupportedSelfTestModes, 1);
      ((IPropertyValueSetter) builder).SetValue<bool>((ISystemModelContent) root, DiscoverySymbols.SupportsSelfCalibration, true);
      // Connector work uses a second helper obtained from the same builder. The USB connector
      // built here becomes part of the device only when AddConnector links it to root.
      IConnectorHighLevelHelper helper = ((ICatalogBuilderHelper) builder).GetHighLevelHelper<IConnectorHighLevelHelper>();
      // The string converts implicitly to an XName: the text in braces becomes the namespace and
      // the rest, UsbConnector, the local name. "USB" is the name given to this connector
      // instance.
      IProcess instance = helper.CreateInstance((XName) "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
      // Direction is set on the instance before AddConnector attaches it to root, so the connector
      // already carries Upstream when it is added. The accessory slot that follows is named
      // Connector0, sits at index 0 and lists five 68-pin accessory names.
      helper.SetConnectorDirection(instance, ConnectorDirection.Upstream);
      ((IHardwareHighLevelHelper) high).AddConnector(root, instance);
      ((IAccessoryConnectorHighLevelHelper) high).AddAccessorySlot(root, "Connector0", 0, (IEnumerable<string>) new string[5]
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
