/*
 * Five catalog item classes each describe one hardware module, and attributes on each class export
 * it to the catalog together with hardware identifier, detection and license metadata. Each Build
 * method asks the builder for a module helper, creates a root process from a product type, a
 * localized description and a product number, and then stores typed properties on that process:
 * soft front panel identifiers, channel, line and port name lists, reset and self-test modes, and
 * a self-calibration flag. Some classes also attach a PXI module connector or an accessory slot
 * through the same helper. CreateRoot must run first because every later call targets the process
 * it returns. The classes share no state, and each Build writes only to the process it creates.
 */
using System.CodeDom.Compiler;
using System.Runtime.Versioning;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq.Expressions;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel {
   /// <summary>
   /// Represents the catalog item for a PCI-6123
   /// </summary>
   [WithHardwareIdentifierMetadata(1, 0x1093, 0x27A0)]
   [ExportItemToCatalog(typeof(NIPCI6123_27A0CatalogItem))]
   [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
   [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
   public class NIPCI6123_27A0CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
   {
      /// <summary>
      /// Catalog identifier for this item; its local name is the same string as productNumber in
      /// Build, so a rename has to touch both places to keep them equal.
      /// </summary>
      public static readonly XName Name = XName.Get("NIPCI6123_27A0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

      /// <summary>
      /// Builds a SystemModel representing the asset.
      /// </summary>
      /// <param name="builder">The catalog item builder.</param>
      public void Build(ICatalogItemBuilder builder)
      {
         // The helper comes from the same builder that later receives every SetValue call, and it
         // supplies root creation plus the connector and accessory-slot calls.
         var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
         var productType = SSeriesPCIModuleKind.Name;
         var productDescription = LocalizedStrings.MultifunctionIODevice;
         var productNumber = "NIPCI6123_27A0";
         // Every SetValue and AddAccessorySlot call below targets the returned process, so this
         // call has to come first; the null and 1 arguments are passed as they stand.
         IProcess process = moduleHelper.CreateRoot(productType, productDescription, productNumber, null, 1);
         // The type argument fixes the stored value type: panel identifiers are kept as
         // IEnumerable<string>, while the channel and line properties below use
         // IReadOnlyList<string>.
         builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, 
            new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" }	);
         // Eight analog input channel names, ai0 through ai7, in ascending order.
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, 
            new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" }	);
         // Counter input uses both counters, ctr0 and ctr1.
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.CIChannels, 
            new[] { "ctr0", "ctr1" }	);
         // Counter output repeats the two counter names from the input list and adds freqout as a
         // third output.
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.COChannels, 
            new[] { "ctr0", "ctr1", "freqout" }	);
         // The digital input and output lists below are identical, covering the same eight lines
         // on port0, and each side names the single port0 port.
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, 
            new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" }	);
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DIPorts, 
            new[] { "port0" }	);
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOLines, 
            new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" }	);
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, 
            new[] { "port0" }	);
         // Reset and self-test modes are stored as plain ints through an explicit type argument;
         // both are set to 1 in every class of this file.
         builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
         builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
         // No type argument is given here, so the value type is inferred as bool from the literal.
         builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
         // Adds an accessory slot named Connector0 with the 0 argument; the array lists the
         // accessory names offered for that slot, and the display label comes from the localized
         // resources.
         moduleHelper.AddAccessorySlot(process, "Connector0",
            0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, 
            LocalizedStrings.Connector0			);
      }
   }
   
   /// <summary>
   /// Represents the catalog item for a PCI-4474/2520
   /// </summary>
   [WithHardwareIdentifierMetadata(1, 0x1093, 0x2520)]
   [ExportItemToCatalog(typeof(NIPCI4474_2520CatalogItem))]
   [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
   [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
   public class NIPCI4474_2520CatalogItem : ICatalogItemExport<DSAPCIModuleKind>
   {
      /// <summary>
      /// Catalog identifier; its local name matches productNumber in Build and shares the namespace
      /// used by every item in this file.
      /// </summary>
      public static readonly XName Name = XName.Get("NIPCI4474_2520", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

      /// <summary>
      /// Builds a SystemModel representing the asset.
      /// </summary>
      /// <param name="builder">The catalog item builder.</param>
      public void Build(ICatalogItemBuilder builder)
      {
         var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
         // This item takes the DSA PCI module kind name as its product type, unlike the S Series
         // kinds used elsewhere in the file.
         var productType = DSAPCIModuleKind.Name;
         var productDescription = LocalizedStrings.SoundAndVibrationDevice;
         var productNumber = "NIPCI4474_2520";
         IProcess process = moduleHelper.CreateRoot(productType, productDescription, productNumber, null, 1);
         // Only the AnalogInput panel is listed, matching the fact that analog input channels are
         // the only channel property this Build sets.
         builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, 
            new[] { "NationalInstruments.InstrumentFramework.AnalogInput" }	);
         // Four analog input channels, ai0 through ai3.
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, 
            new[] { "ai0", "ai1", "ai2", "ai3" }	);
         builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
         builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
         // This item ends without any connector or accessory-slot call, so its process gets only
         // the properties set above.
         builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
      }
   }
   
   /// <summary>
   /// Represents the catalog item for a PXI-6123
   /// </summary>
   [WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
   [WithHardwareIdentifierMetadata(1, 0x1093, 0x27B0)]
   [ExportItemToCatalog(typeof(NIPXI6123_27B0CatalogItem))]
   [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
   [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
   public class NIPXI6123_27B0CatalogItem : ICatalogItemExport<SSeriesPXIModuleKind>
   {
      // Catalog identifier; the local name equals productNumber in Build.
      public static readonly XName Name = XName.Get("NIPXI6123_27B0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

      /// <summary>
      /// Builds a SystemModel representing the asset.
      /// </summary>
      /// <param name="builder">The catalog item builder.</param>
      public void Build(ICatalogItemBuilder builder)
      {
         var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
         // Same build sequence as the PCI multifunction item above, but with the PXI module kind
         // and description.
         var productType = SSeriesPXIModuleKind.Name;
         var productDescription = LocalizedStrings.PXIMultifunctionIOModule;
         var productNumber = "NIPXI6123_27B0";
         IProcess process = moduleHelper.CreateRoot(productType, productDescription, productNumber, null, 1);
         // Same panel identifiers as the PCI multifunction item, so both expose the same front
         // panels.
         builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, 
            new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" }	);
         // Channel, line and port lists from here to the discovery settings are identical to the
         // PCI multifunction item.
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, 
            new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" }	);
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.CIChannels, 
            new[] { "ctr0", "ctr1" }	);
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.COChannels, 
            new[] { "ctr0", "ctr1", "freqout" }	);
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, 
            new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" }	);
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DIPorts, 
            new[] { "port0" }	);
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOLines, 
            new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" }	);
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, 
            new[] { "port0" }	);
         builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
         builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
         builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
         // Attaches a PXI connector whose type is given as a "{namespace}local" qualified name
         // string for PxiHybridConnector, the same connector type named in this class's
         // WithModuleMetadata attribute.
         moduleHelper.AddModuleConnector(process, new NationalInstruments.SystemModel.SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
         // The accessory list repeats the five PCI entries and appends two further names, so this
         // slot offers seven accessories in all.
         moduleHelper.AddAccessorySlot(process, "Connector0",
            0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" , "TB Requires PXI HD68", "TB Requires SSeries PXI HD68 8AI"}, 
            LocalizedStrings.Connector0			);
      }
   }
   
   /// <summary>
   /// Represents the catalog item for a PXI-4461
   /// </summary>
   [WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
   [WithHardwareIdentifierMetadata(1, 0x1093, 0x28A0)]
   [ExportItemToCatalog(typeof(NIPXI4461_28A0CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
   [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
   [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
   public class NIPXI4461_28A0CatalogItem : ICatalogItemExport<DSAPXIModuleKind>
   {
      // Catalog identifier; the local name equals productNumber in Build.
      public static readonly XName Name = XName.Get("NIPXI4461_28A0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

      /// <summary>
      /// Builds a SystemModel representing the asset.
      /// </summary>
      /// <param name="builder">The catalog item builder.</param>
      public void Build(ICatalogItemBuilder builder)
      {
         var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
         // Uses the DSA PXI module kind; its export attribute sets an internal catalog access
         // modifier, and it carries two license identifiers.
         var productType = DSAPXIModuleKind.Name;
         var productDescription = LocalizedStrings.PXISoundAndVibrationModule;
         var productNumber = "NIPXI4461_28A0";
         IProcess process = moduleHelper.CreateRoot(productType, productDescription, productNumber, null, 1);
         // Two panels are listed, analog input and analog output, matching the two channel
         // properties set next.
         builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, 
            new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput" }	);
         // Two analog input channels, ai0 and ai1.
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, 
            new[] { "ai0", "ai1" }	);
         // Analog output channels ao0 and ao1 are stored under their own symbol, which no other
         // item in this file sets.
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AOChannels, 
            new[] { "ao0", "ao1" }	);
         builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
         builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
         builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
         // The same PXI hybrid connector as the other PXI items; unlike the PXI multifunction
         // item, no accessory slot is added afterwards.
         moduleHelper.AddModuleConnector(process, new NationalInstruments.SystemModel.SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
      }
   }
   
   /// <summary>
   /// Represents the catalog item for a PXI-6527
   /// </summary>
   [WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
   [WithHardwareIdentifierMetadata(1, 0x1093, 0x2B10)]
   [ExportItemToCatalog(typeof(NIPXI6527_2B10CatalogItem))]
   [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
   [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
   public class NIPXI6527_2B10CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
   {
      // Catalog identifier; the local name equals productNumber in Build.
      public static readonly XName Name = XName.Get("NIPXI6527_2B10", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

      /// <summary>
      /// Builds a SystemModel representing the asset.
      /// </summary>
      /// <param name="builder">The catalog item builder.</param>
      public void Build(ICatalogItemBuilder builder)
      {
         var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
         var productType = DigitalIOPXIModuleKind.Name;
         var productDescription = LocalizedStrings.PXIDigitalIOModule;
         var productNumber = "NIPXI6527_2B10";
         IProcess process = moduleHelper.CreateRoot(productType, productDescription, productNumber, null, 1);
         // Only digital panels are listed; this item sets no analog or counter channels.
         builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, 
            new[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" }	);
         // Twenty-four input lines, eight on each of port0, port1 and port2.
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, 
            new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" }	);
         // Besides the three single ports, port0_24 is passed as another port name in the same
         // list.
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DIPorts, 
            new[] { "port0", "port0_24", "port1", "port2" }	);
         // Output lines sit on port3 through port5, eight each, so input and output use separate
         // ports here, unlike the multifunction items.
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOLines, 
            new[] { "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7" }	);
         // Output ports mirror the input layout: port3_24 plus the three single output ports.
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, 
            new[] { "port3", "port3_24", "port4", "port5" }	);
         // The power-up state lines are the same 24 names as the digital output lines, so power-up
         // states are set only for outputs.
         builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DigitalPowerUpStateLines, 
            new[] { "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7" }	);
         // Twenty-four entries, the same count as the power-up state line list set above, and
         // every entry is Low.
         builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(process, DAQmxSymbols.DigitalPowerUpStates, 
            new [] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low }	);
         // Marks the power-up state properties above as supported on this module.
         builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
         builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
         builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
         // Self-calibration is false here, while the other four items set it to true.
         builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, false);
         // Adds the same PXI hybrid connector used by the other PXI items, and no accessory slot
         // follows.
         moduleHelper.AddModuleConnector(process, new NationalInstruments.SystemModel.SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
      }
   }
}
