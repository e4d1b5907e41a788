/*
 * Describes one fixed PCI multifunction I/O device model for a design catalog. When the catalog
 * calls Build, it creates a root process of the S-series PCI module kind and attaches constant
 * data to it. That data covers the soft front panels offered, 8 analog input channels, 2 counter
 * input and 3 counter output channels, and 8 digital lines on one port for both input and output.
 * It also sets reset, self-test and self-calibration values and adds one accessory connector slot.
 * Nothing is read from hardware, and every value is a literal in the code.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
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
  /// The attributes give the catalog its metadata: a license identifier, a flag that hardware
  /// detection is not supported, a PnP identifier built from the two numbers shown, and the type
  /// exported to the catalog.
  /// </summary>
  [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
  [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
  [WithHardwareIdentifierMetadata(HardwareIdentifierKind.PnpId, 4243, 28864)]
  [ExportItemToCatalog(typeof (NIPCI6143_70C0CatalogItem))]
  public class NIPCI6143_70C0CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>, ICatalogItemExport
  {
    /// <summary>
    /// Qualified name of this item. Its local part is the same text as the identifier string passed
    /// to CreateRoot in Build, so a rename has to change both.
    /// </summary>
    public static readonly XName Name = XNamespace.Get("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName("NIPCI6143_70C0");

    /// <summary>
    /// Every value set here goes onto the process returned by CreateRoot, so root creation must
    /// stay first. The builder is cast to IPropertyValueSetter for each property, and an explicit
    /// cast throws InvalidCastException if the builder does not implement that interface.
    /// </summary>
    public void Build(ICatalogItemBuilder builder)
    {
      // The builder must also implement ICatalogBuilderHelper, or this cast throws before any
      // value is set. The helper it returns is used both for CreateRoot and, through a further
      // cast, for the accessory slot at the end.
      IModuleHighLevelHelper highLevelHelper = ((ICatalogBuilderHelper) builder).GetHighLevelHelper<IModuleHighLevelHelper>();
      // The hardware identifier passed here is null even though the class metadata carries a PnP
      // identifier. The display name comes from localized resources, while the identifier string
      // is fixed text.
      IProcess process = highLevelHelper.CreateRoot(SSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6143_70C0", (HardwareIdentifier) null, 1);
      ((IPropertyValueSetter) builder).SetValue<IEnumerable<string>>((ISystemModelContent) process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>) new string[6]{ "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.AIChannels, (IReadOnlyList<string>) new string[8]{ "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.CIChannels, (IReadOnlyList<string>) new string[2]{ "ctr0", "ctr1" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.COChannels, (IReadOnlyList<string>) new string[3]{ "ctr0", "ctr1", "freqout" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.DILines, (IReadOnlyList<string>) new string[8]{ "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.DIPorts, (IReadOnlyList<string>) new string[1]{ "port0" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.DOLines, (IReadOnlyList<string>) new string[8]{ "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.DOPorts, (IReadOnlyList<string>) new string[1]{ "port0" });
      ((IPropertyValueSetter) builder).SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedResetModes, 1);
      ((IPropertyValueSetter) builder).SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedSelfTestModes, 1);
      ((IPropertyValueSetter) builder).SetValue<bool>((ISystemModelContent) process, DiscoverySymbols.SupportsSelfCalibration, true);
      ((IAccessoryConnectorHighLevelHelper) highLevelHelper).AddAccessorySlot(process, "Connector0", 0, (IEnumerable<string>) new string[5]{ "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
    }
  }
}
