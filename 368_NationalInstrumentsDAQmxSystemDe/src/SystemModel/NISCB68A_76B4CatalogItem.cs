/*
 * Describes a DAQ accessory catalog entry: Build creates a root process of DAQAccessoryKind
 * through the accessory helper and records CJC sensor and discovery capabilities on it. Unlike the
 * USB device entries alongside it, it adds no channels, panels or connectors and carries two
 * license identifiers. Its detection metadata also reacts to connection changes, not only to
 * catalog load.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
#region Catalog

  /// Catalog definition of NISCB68A_76B4.
  [ExportItemToCatalog(typeof(NISCB68A_76B4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
  [PartMetadata(LicenseAttribute.LicenseIdentifierKey, new[] { LicenseAttribute.CompactDAQ, LicenseAttribute.DAQmx })]
  [WithHardwareIdentifierMetadata(0x000D, 0x1093, 0x76B4)]
  [WithHardwareDetectionMetadata(HardwareDetection.OnCatalogLoadAndConnectionChange)]
  [WithAccessoryMetadata("68-Pin TB", "68-Pin TIO")]
  public class NISCB68A_76B4CatalogItem : ICatalogItemExport<DAQAccessoryKind>
  {
    public static readonly XName Name = DAQmxSymbols.Namespace.GetName("NISCB68A_76B4");

    // Creates the accessory root first, because every following value is set on that process.
    public void Build(ICatalogItemBuilder builder)
    {
      IAccessoryHighLevelHelper accessoryHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
      IProcess accessory = accessoryHelper.CreateRoot(DAQAccessoryKind.Name,
                                                   Resources.LocalizedStrings.DAQAccessory,
                                                   Name.LocalName, null);
      
      builder.SetValue(accessory, DAQmxSymbols.AccessoryCJCSensorEnabled, false);
      // A CJC sensor is declared present even though AccessoryCJCSensorEnabled was just set to
      // false; the two properties are recorded separately.
      builder.SetValue(accessory, DAQmxSymbols.AccessoryHasCJCSensor, true);
      // None advertises no reset or self-test support, unlike the device entries, which use
      // Device.
      builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, (int)ResetModes.None);
      builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.None);
      builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
    }
  }
#endregion

}
