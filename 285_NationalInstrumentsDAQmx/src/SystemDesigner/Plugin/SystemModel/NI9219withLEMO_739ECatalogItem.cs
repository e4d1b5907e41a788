/*
 * Builds the catalog entry for a CompactDAQ module with four analog input channels. A module
 * helper creates the root, and the property setter then records the analog input soft front panel,
 * the channel names, four internal channels and the discovery flags. A cSeries slot connector then
 * ties the module to the CompactDAQ definition. Every setting targets the root, so it is created
 * first.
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
  /// The module metadata names CompactDAQDefinitionCatalogItem, the same item whose XName Build
  /// uses for the slot connector.
  /// </summary>
  [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
  [ExportItemToCatalog(typeof (NI9219withLEMO_739ECatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
  [WithHardwareIdentifierMetadata(9, (ushort) 4243, (ushort) 29598)]
  [WithHardwareDetectionMetadata(HardwareDetection.KnownModuleType)]
  [WithModuleMetadata(typeof (CompactDAQDefinitionCatalogItem), 1, 0)]
  public class NI9219withLEMO_739ECatalogItem : ICatalogItemExport<CompactDAQModuleKind>, ICatalogItemExport
  {
    public static readonly XName Name = XName.Get("NI9219withLEMO_739E", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    
    public void Build(ICatalogItemBuilder builder)
    {
      IModuleHighLevelHelper high = ((ICatalogBuilderHelper) builder).GetHighLevelHelper<IModuleHighLevelHelper>();
      // Root of kind CompactDAQModuleKind with the generic device label. It gets four channels,
      // ai0 to ai3, where string and numeric order agree, plus one internal channel per index,
      // _cjtemp0 to _cjtemp3. Unlike the other items, it sets SupportsSelfCalibration to false.
      IProcess root = high.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.Device, "NI9219withLEMO_739E", (HardwareIdentifier) null, 1);
      ((IPropertyValueSetter) builder).SetValue<IEnumerable<string>>((ISystemModelContent) root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>) new string[1]
      {
        "NationalInstruments.InstrumentFramework.AnalogInput"
      });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) root, DAQmxSymbols.AIChannels, (IReadOnlyList<string>) new string[4]
      {
        "ai0",
        "ai1",
        "ai2",
        "ai3"
      });
      ((IPropertyValueSetter) builder).SetValue<IReadOnlyList<string>>((ISystemModelContent) root, DAQmxSymbols.AIInternalChannels, (IReadOnlyList<string>) new string[4]
      {
        "_cjtemp0",
        "_cjtemp1",
        "_cjtemp2",
        "_cjtemp3"
      });
      ((IPropertyValueSetter) builder).SetValue<int>((ISystemModelContent) root, DiscoverySymbols.SupportedResetModes, 1);
      ((IPropertyValueSetter) builder).SetValue<int>((ISystemModelContent) root, DiscoverySymbols.SupportedSelfTestModes, 1);
      ((IPropertyValueSetter) builder).SetValue<bool>((ISystemModelContent) root, DiscoverySymbols.SupportsSelfCalibration, false);
      // Slot connector named "cSeries" that references the CompactDAQDefinition XName, parsed from
      // its braced namespace form. It is added after all properties are set on root.
      high.AddModuleConnector(root, new SlotConnectorInfo("cSeries", (XName) "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
    }
  }
}
