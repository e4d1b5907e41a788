/*
 * Builds the catalog entry for a second PXI module with eight analog inputs. Build gets a module
 * helper from the builder and creates the root module. It then sets every property on that root
 * through builder.SetValue: soft front panels, channel names for each signal type, digital
 * power-up defaults and discovery flags. A PXI module connector and a two-name accessory slot are
 * added at the end. The class attributes supply export, license, hardware identifier, detection
 * and hybrid connector metadata.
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
   [PartMetadata("LicenseIdentifier", new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
   [ExportItemToCatalog(typeof(NIPXI6238_720CCatalogItem))]
   [WithHardwareIdentifierMetadata(1, 4243, 29196)]
   [WithHardwareDetectionMetadata(HardwareDetection.SupportsSelectedSlotDetection)]
   [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
   public class NIPXI6238_720CCatalogItem : ICatalogItemExport<MSeriesPXIModuleKind> {
      // Pairs the local name used in CreateRoot with the plugin's system-model namespace.
      public static readonly XName Name = XName.Get("NIPXI6238_720C"
                                         , "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
      public void Build(ICatalogItemBuilder builder) {
         var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
         // Each SetValue call below writes onto the module that this call returns.
         var module = moduleHighLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6238_720C", null);
         builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>)new string[] {"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
         // There are eight analog inputs here, against sixteen for the other PXI item. With single
         // digits, string order and numeric order are the same.
         builder.SetValue(module, DAQmxSymbols.AIChannels, new string[] {"ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"});
         // The internal channels are underscore-prefixed source_vs_reference names, kept separate
         // from the user channels.
         builder.SetValue(module, DAQmxSymbols.AIInternalChannels, new string[] {"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd"
                                                         , "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd"                                                                                                                        , "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"
                                                      });
         builder.SetValue(module, DAQmxSymbols.AOChannels, new string[] {"ao0", "ao1"});
         builder.SetValue(module, DAQmxSymbols.CIChannels, new string[] {"ctr0", "ctr1"});
         // Counter output has one more entry than counter input, namely freqout.
         builder.SetValue(module, DAQmxSymbols.COChannels, new string[] {"ctr0", "ctr1", "freqout"});
         // Six input lines on port0 and four output lines on port1.
         builder.SetValue(module, DAQmxSymbols.DILines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5"});
         builder.SetValue(module, DAQmxSymbols.DIPorts, new string[] {"port0"});
         builder.SetValue(module, DAQmxSymbols.DOLines, new string[] {"port1/line0", "port1/line1", "port1/line2", "port1/line3"});
         builder.SetValue(module, DAQmxSymbols.DOPorts, new string[] {"port1"});
         // Only the four output lines get power-up states. The matching states array below holds
         // four Low values.
         builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {"port1/line0", "port1/line1", "port1/line2", "port1/line3"});
         builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low});
         builder.SetValue(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
         builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
         builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
         builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);
         // The connector type is an XName parsed from {namespace}local text, with
         // PxiHybridConnector as its local name.
         moduleHighLevelHelper.AddModuleConnector(module, new SlotConnectorInfo("PXI", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
         // Connector0 at index 0 offers the same two accessory names as the other PXI item.
         moduleHighLevelHelper.AddAccessorySlot(module, "Connector0", 0, new string[] {
                                                        "37-Pin TB", "37-Pin TB PXI"
                                                     }, LocalizedStrings.Connector0);
      }
   }
}
