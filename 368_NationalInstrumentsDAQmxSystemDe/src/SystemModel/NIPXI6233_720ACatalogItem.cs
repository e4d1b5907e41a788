/*
 * Builds the catalog entry for a PXI module. Build gets a module helper from the builder and
 * creates the root module with the PXI module kind. It then writes every property onto that root
 * with builder.SetValue: soft front panels, sixteen analog inputs, analog output, counter and
 * digital channel names, digital power-up defaults and discovery flags. After the properties, it
 * attaches a PXI module connector and then an accessory slot. Besides export, license, hardware
 * identifier and detection metadata, the attributes tie the item to PxiHybridConnectorCatalogItem.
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
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel {
   /// <summary>
   /// The license GUID is given here as a one-element string array.
   /// </summary>
   [PartMetadata("LicenseIdentifier", new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
   [ExportItemToCatalog(typeof(NIPXI6233_720ACatalogItem))]
   [WithHardwareIdentifierMetadata(1, 4243, 29194)]
   [WithHardwareDetectionMetadata(HardwareDetection.SupportsSelectedSlotDetection)]
   [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
   public class NIPXI6233_720ACatalogItem : ICatalogItemExport<MSeriesPXIModuleKind> {
      // The local name matches the string given to CreateRoot below.
      public static readonly XName Name = XName.Get("NIPXI6233_720A"
                                         , "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
      public void Build(ICatalogItemBuilder builder) {
         var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
         // Uses the PXI module kind and the PXI display string. Otherwise the call has the same
         // shape as for the PCI item.
         var module = moduleHighLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6233_720A", null);
         builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>)new string[] {"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
         // The sixteen inputs are listed in string order, not numeric order. For example, ai10
         // through ai15 sort after ai1 and before ai2, and ai8 and ai9 come last.
         builder.SetValue(module, DAQmxSymbols.AIChannels, new string[] {"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8"
                                                            , "ai9"
                                           });
         // This internal channel list is the same one the other two items set, entry for entry.
         builder.SetValue(module, DAQmxSymbols.AIInternalChannels, new string[] {"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd"
                                                         , "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd"                                                                                                                        , "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"
                                                      });
         builder.SetValue(module, DAQmxSymbols.AOChannels, new string[] {"ao0", "ao1"});
         builder.SetValue(module, DAQmxSymbols.CIChannels, new string[] {"ctr0", "ctr1"});
         // The three counter outputs are the two counters plus freqout.
         builder.SetValue(module, DAQmxSymbols.COChannels, new string[] {"ctr0", "ctr1", "freqout"});
         builder.SetValue(module, DAQmxSymbols.DILines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5"});
         builder.SetValue(module, DAQmxSymbols.DIPorts, new string[] {"port0"});
         builder.SetValue(module, DAQmxSymbols.DOLines, new string[] {"port1/line0", "port1/line1", "port1/line2", "port1/line3"});
         builder.SetValue(module, DAQmxSymbols.DOPorts, new string[] {"port1"});
         // Power-up lines repeat the four port1 output lines. The next call pairs them with four
         // Low states.
         builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {"port1/line0", "port1/line1", "port1/line2", "port1/line3"});
         builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low});
         builder.SetValue(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
         builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
         builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
         builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);
         // The explicit XName conversion parses the {namespace}local form, which yields the local
         // name PxiHybridConnector in the namespace given between the braces. The connector itself
         // is labeled PXI.
         moduleHighLevelHelper.AddModuleConnector(module, new SlotConnectorInfo("PXI", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
         // The accessory list has two names: the single name the PCI item uses, and a second one
         // that ends in PXI.
         moduleHighLevelHelper.AddAccessorySlot(module, "Connector0", 0, new string[] {
                                                        "37-Pin TB", "37-Pin TB PXI"
                                                     }, LocalizedStrings.Connector0);
      }
   }
}
