/*
 * Six catalog items, one per class, each describe one hardware module for a system-model catalog,
 * and each is exported through attributes that carry license identifiers, hardware identifier
 * numbers and a native-scan detection mode. Each Build method follows the same path: it gets an
 * IModuleHighLevelHelper from the builder, creates a root of the class's module kind, sets
 * property values on that root through builder.SetValue, and then attaches connectors or accessory
 * slots through the helper. CreateRoot must run first, because every later call takes the module
 * it returns. The classes share no state; only the XML namespace in their Name fields and
 * connector strings is common.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
  /// <summary>
  /// The third number in WithHardwareIdentifierMetadata matches the hex suffix of the class name
  /// (7148 here). The first number is 1 for the PCI and PXI items and 9 for the three CompactDAQ
  /// module kinds.
  /// </summary>
  [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
  [ExportItemToCatalog(typeof(NIPCI6122_7148CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
  [WithHardwareIdentifierMetadata(1, 0x1093, 0x7148)]
  [WithHardwareDetectionMetadata(HardwareDetection.NativeScan)]
  public class NIPCI6122_7148CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
  {
    // The local name equals the identifier string passed to CreateRoot in Build, so the two must
    // be edited together. The namespace URI is the same one used by every item in this namespace.
    public static readonly XName Name = XName.Get("NIPCI6122_7148", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    // Builds the module definition in place on the builder; nothing is returned.
    public void Build(ICatalogItemBuilder builder)
    {
      // Every structural addition below (root, connectors, slots) goes through this helper, while
      // plain property values go through builder.SetValue.
      var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

      // The arguments are the module kind, a localized display string, the identifier that matches
      // Name, null and 1, in that order.
      var module = highLevelHelper.CreateRoot(SSeriesPCIModuleKind.Name,
        LocalizedStrings.MultifunctionIODevice, "NIPCI6122_7148", null, 1);

      // The front panels are given as fully qualified type-name strings, so a renamed panel type
      // is not caught at compile time.
      builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
      // Four analog input channels, ai0 through ai3.
      builder.SetValue(module, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3" });
      builder.SetValue(module, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
      // Counter output lists one more entry than counter input: freqout follows ctr0 and ctr1.
      builder.SetValue(module, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });

      // Line names are port-qualified ("port0/lineN"), so they must stay consistent with the
      // DIPorts value set next; eight lines give a single eight-bit port.
      builder.SetValue(module, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
      builder.SetValue(module, DAQmxSymbols.DIPorts, new[] { "port0" });
      builder.SetValue(module, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
      builder.SetValue(module, DAQmxSymbols.DOPorts, new[] { "port0" });
      // Reset and self-test modes are plain integers. Self-calibration is true here and on the PXI
      // item but false on the three CompactDAQ module items.
      builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
      builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
      builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);

      // Adds one accessory slot named Connector0 at index 0 that accepts the five listed accessory
      // names. This Build adds no module connector, so the slot is the item's only attachment.
      highLevelHelper.AddAccessorySlot(module, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"}, LocalizedStrings.Connector0);
    }
  }

  /// <summary>
  /// This item lists a single license identifier, and its WithModuleMetadata names
  /// PxiHybridConnectorCatalogItem, the same connector it attaches in Build.
  /// </summary>
  [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
  [ExportItemToCatalog(typeof(NIPXI6122_7149CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
  [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
  [WithHardwareIdentifierMetadata(1, 0x1093, 0x7149)]
  [WithHardwareDetectionMetadata(HardwareDetection.NativeScan)]
  public class NIPXI6122_7149CatalogItem : ICatalogItemExport<SSeriesPXIModuleKind>
  {
    // Same namespace as the other items; the local name must match the CreateRoot identifier
    // below.
    public static readonly XName Name = XName.Get("NIPXI6122_7149", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    // Sets the same channel, line and discovery values as the PCI item; it differs in its module
    // kind, its module connector and its longer accessory list.
    public void Build(ICatalogItemBuilder builder)
    {
      var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

      // Uses the PXI module kind and the PXI display string in place of the PCI ones.
      var module = highLevelHelper.CreateRoot(SSeriesPXIModuleKind.Name,
        LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6122_7149", null, 1);

      // Identical panel list to the PCI item, so a change to one usually belongs in both.
      builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
      builder.SetValue(module, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3" });
      builder.SetValue(module, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
      builder.SetValue(module, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });

      builder.SetValue(module, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
      builder.SetValue(module, DAQmxSymbols.DIPorts, new[] { "port0" });
      builder.SetValue(module, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
      builder.SetValue(module, DAQmxSymbols.DOPorts, new[] { "port0" });
      builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
      builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
      builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);
      
      // The connector type is given as an expanded XName string ("{namespace}localname"), which
      // ties this module to the PxiHybridConnector type named in the class's WithModuleMetadata.
      highLevelHelper.AddModuleConnector(module, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
      // The accepted accessories are the PCI item's five plus two more entries that name PXI HD68
      // variants.
      highLevelHelper.AddAccessorySlot(module, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI HD68", "TB Requires SSeries PXI HD68 8AI" }, LocalizedStrings.Connector0);
    }
  }


  /// <summary>
  /// Carries the same three license identifiers as the other CompactDAQ module items and ties the
  /// module to CompactDAQDefinitionCatalogItem through WithModuleMetadata.
  /// </summary>
  [PartMetadata("LicenseIdentifier", new []{ "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
  [ExportItemToCatalog(typeof(NI9221_715FCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
  [WithHardwareIdentifierMetadata(9, 0x1093, 0x715F)]
  [WithHardwareDetectionMetadata(HardwareDetection.NativeScan)]
  [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
  public class NI9221_715FCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
  {
    // Local name matches the CreateRoot identifier in Build.
    public static readonly XName Name = XName.Get("NI9221_715F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    public void Build(ICatalogItemBuilder builder)
    {
      var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

      // Uses the CompactDAQ module kind with the voltage-input display string.
      var module = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name,
        LocalizedStrings.CSeriesVoltageInputModule, "NI9221_715F", null, 1);

      // Only the analog input panel is listed, matching the fact that only AIChannels is set.
      builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
      // Eight analog input channels, ai0 through ai7; no counter, line or port values are set for
      // this module.
      builder.SetValue(module, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });

      builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
      builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
      builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

      // Attaches the "cSeries" connector whose type lives in this plugin's own namespace, the same
      // connector used by the other CompactDAQ module items.
      highLevelHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
    }
  }


  /// <summary>
  /// Same attribute set as the other CompactDAQ module items; only the identifier suffix 7160
  /// differs.
  /// </summary>
  [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
  [ExportItemToCatalog(typeof(NI9421_7160CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
  [WithHardwareIdentifierMetadata(9, 0x1093, 0x7160)]
  [WithHardwareDetectionMetadata(HardwareDetection.NativeScan)]
  [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
  public class NI9421_7160CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
  {
    public static readonly XName Name = XName.Get("NI9421_7160", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    public void Build(ICatalogItemBuilder builder)
    {
      var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

      var module = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name,
        LocalizedStrings.CSeriesDigitalModule, "NI9421_7160", null, 1);

      // The panel list covers counter input and digital input, matching the CIChannels and DILines
      // set below.
      builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.DigitalInput" });
      // Four counter input channels, with no counter outputs.
      builder.SetValue(module, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });

      // Digital input only; no DOLines or DOPorts are set for this module.
      builder.SetValue(module, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
      builder.SetValue(module, DAQmxSymbols.DIPorts, new[] { "port0" });

      builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
      builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
      builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

      highLevelHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
    }
  }

  /// <summary>
  /// Attribute set matches the 7160 item except for the 7161 identifier.
  /// </summary>
  [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
  [ExportItemToCatalog(typeof(NI9421DSUB_7161CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
  [WithHardwareIdentifierMetadata(9, 0x1093, 0x7161)]
  [WithHardwareDetectionMetadata(HardwareDetection.NativeScan)]
  [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
  public class NI9421DSUB_7161CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
  {
    public static readonly XName Name = XName.Get("NI9421DSUB_7161", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    // Same values as the 7160 item; the only addition is the accessory slot at the end.
    public void Build(ICatalogItemBuilder builder)
    {
      var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

      var module = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name,
        LocalizedStrings.CSeriesDigitalModule, "NI9421DSUB_7161", null, 1);

      builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.DigitalInput" });
      builder.SetValue(module, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });

      builder.SetValue(module, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
      builder.SetValue(module, DAQmxSymbols.DIPorts, new[] { "port0" });

      builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
      builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
      builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

      highLevelHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
      // Runs after the module connector is added and accepts a single accessory name, "25-Pin TB".
      highLevelHelper.AddAccessorySlot(module, "Connector0", 0, new[] { "25-Pin TB" }, LocalizedStrings.Connector0);
    }
  }

  /// <summary>
  /// Attribute set matches the other CompactDAQ module items, with the 7162 identifier.
  /// </summary>
  [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
  [ExportItemToCatalog(typeof(NI9472_7162CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
  [WithHardwareIdentifierMetadata(9, 0x1093, 0x7162)]
  [WithHardwareDetectionMetadata(HardwareDetection.NativeScan)]
  [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
  public class NI9472_7162CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
  {
    public static readonly XName Name = XName.Get("NI9472_7162", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    public void Build(ICatalogItemBuilder builder)
    {
      var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

      var module = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name,
        LocalizedStrings.CSeriesDigitalModule, "NI9472_7162", null, 1);

      // Output-only panels, matching the COChannels and DOLines below.
      builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
      // Five counter output entries: ctr0 through ctr3 followed by freqout.
      builder.SetValue(module, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });

      // Eight output lines on port0, mirroring the input layout of the 9421 items.
      builder.SetValue(module, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
      builder.SetValue(module, DAQmxSymbols.DOPorts, new[] { "port0" });

      builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
      builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
      builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
      // Attaches the same "cSeries" connector as the other CompactDAQ module items; this module
      // has no accessory slot.
      highLevelHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
    }
  }
}
