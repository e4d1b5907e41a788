/*
 * Builds the catalog entry for a PXIe module that offers analog input only. A module helper
 * creates the root, and the builder's property setter then records one soft front panel, sixteen
 * analog input channels and the discovery flags on it. Last, the root gets a PXIe slot connector.
 * The root must exist before any property or connector is set on it.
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
  /// <summary>
  /// Exported with public access, unlike the internal USB items. The module metadata names the PXIe
  /// peripheral connector catalog item, whose connector type Build uses for the slot.
  /// </summary>
  [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
  [ExportItemToCatalog(typeof (JalmeTec4498_73A1CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
  [WithHardwareIdentifierMetadata(1, (ushort) 4243, (ushort) 29601)]
  [WithHardwareDetectionMetadata(HardwareDetection.KnownModuleType)]
  [WithModuleMetadata(typeof (PxiePeripheralConnectorCatalogItem), 1, 0)]
  public class JalmeTec4498_73A1CatalogItem : ICatalogItemExport<DSAPXIeModuleKind>, ICatalogItemExport
  {
    public static readonly XName Name = XName.Get("JalmeTec4498_73A1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    
    public void Build(ICatalogItemBuilder builder)
    {
      IModuleHighLevelHelper high = ((ICatalogBuilderHelper) builder).GetHighLevelHelper<IModuleHighLevelHelper>();
      // Root of kind DSAPXIeModuleKind under the sound and vibration module label. The AIChannels
      // list that follows holds ai0 to ai15 in string order, so index 2 is "ai10", not "ai2".
      IProcess root = high.CreateRoot(DSAPXIeModuleKind.Name, LocalizedStrings.PXISoundAndVibrationModule, "JalmeTec4498_73A1", (HardwareIdentifier) null, 1);
      ((IPropertyValueSetter) builder).SetValue<IEnumerable<string>>((ISystemModelContent) root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>) new string[1]
      {
        "NationalInstruments.InstrumentFramework.AnalogInput"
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
      ((IPropertyValueSetter) builder).SetValue<int>((ISystemModelContent) root, DiscoverySymbols.SupportedResetModes, 1);
      ((IPropertyValueSetter) builder).SetValue<int>((ISystemModelContent) root, DiscoverySymbols.SupportedSelfTestModes, 1);
      ((IPropertyValueSetter) builder).SetValue<bool>((ISystemModelContent) root, DiscoverySymbols.SupportsSelfCalibration, true);
      // Adds the slot connector last, after every property is set on root. The name "PXIe" is
      // paired with the PxiePeripheralConnector XName, which is parsed from its braced namespace
      // form.
      high.AddModuleConnector(root, new SlotConnectorInfo("PXIe", (XName) "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
    }
  }
}
