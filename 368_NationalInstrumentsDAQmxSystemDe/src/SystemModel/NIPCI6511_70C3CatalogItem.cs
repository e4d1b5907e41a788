/*
 * Describes one fixed PCI digital I/O device model for a design catalog. Build creates a root
 * process of the digital I/O PCI module kind and attaches literal data to it. It offers only the
 * digital input soft front panel and lists 64 input lines, line0 through line7 on each of port0
 * through port7. It also lists 10 input port names, sets reset and self-test values and marks
 * self-calibration as unsupported. No output lines, output ports or accessory slot are set.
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
  /// This is the same kind of attribute set as the other catalog items, in a different order;
  /// attribute order carries no meaning in C#.
  /// </summary>
  [ExportItemToCatalog(typeof (NIPCI6511_70C3CatalogItem))]
  [WithHardwareIdentifierMetadata(HardwareIdentifierKind.PnpId, 4243, 28867)]
  [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
  [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
  public class NIPCI6511_70C3CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>, ICatalogItemExport
  {
    /// <summary>
    /// The local part matches the identifier string given to CreateRoot in Build.
    /// </summary>
    public static readonly XName Name = XNamespace.Get("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName("NIPCI6511_70C3");

    /// <summary>
    /// All properties are set on the one process created first, in the order written.
    /// </summary>
    public void Build(ICatalogItemBuilder builder)
    {
      // The cast throws if the builder lacks ICatalogBuilderHelper. The helper it returns is used
      // only for CreateRoot in this item.
      IModuleHighLevelHelper highLevelHelper = ((ICatalogBuilderHelper) builder).GetHighLevelHelper<IModuleHighLevelHelper>();
      // The line list that follows is 8 ports times 8 lines, 64 entries, ordered port by port. The
      // port list holds 10 names: the eight plain ports plus port0_32 and port4_32. Its length
      // therefore differs from the 8 ports that appear in the line names.
      IProcess process = highLevelHelper.CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCI6511_70C3", (HardwareIdentifier) null, 1);
      ((IPropertyValueSetter) builder).SetValue<IEnumerable<string>>((ISystemModelContent) process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>) new string[1]{ "NationalInstruments.InstrumentFramework.DigitalInput" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.DILines, (IReadOnlyList<string>) new string[64]{ "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7" });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.DIPorts, (IReadOnlyList<string>) new string[10]{ "port0", "port0_32", "port1", "port2", "port3", "port4", "port4_32", "port5", "port6", "port7" });
      ((IPropertyValueSetter) builder).SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedResetModes, 1);
      ((IPropertyValueSetter) builder).SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedSelfTestModes, 1);
      ((IPropertyValueSetter) builder).SetValue<bool>((ISystemModelContent) process, DiscoverySymbols.SupportsSelfCalibration, false);
    }
  }
}
