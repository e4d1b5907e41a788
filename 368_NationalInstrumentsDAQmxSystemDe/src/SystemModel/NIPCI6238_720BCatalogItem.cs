/*
 * Registers one PCI device item in the system-model catalog and fills in its description. Build
 * gets a module helper from the builder and creates the root module with it. It then writes every
 * property onto that root through builder.SetValue: soft front panels, analog, counter and digital
 * channel names, digital power-up defaults and discovery flags. The last step adds a single
 * accessory slot. The attributes on the class carry the export, license, hardware identifier and
 * detection metadata for the item.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel {
   [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
   [ExportItemToCatalog(typeof(NIPCI6238_720BCatalogItem))]
   [WithHardwareIdentifierMetadata(1, 4243, 29195)]
   [WithHardwareDetectionMetadata(HardwareDetection.SupportsSelectedSlotDetection)]
   public class NIPCI6238_720BCatalogItem : ICatalogItemExport<MSeriesPCIModuleKind> {
      /// <summary>
      /// The item's qualified name. Its local name is the same string passed to CreateRoot below,
      /// placed in the plugin's system-model namespace.
      /// </summary>
      public static readonly XName Name = XName.Get("NIPCI6238_720B"
                                         , "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
      /// <summary>
      /// The root module has to be created first, because every later call takes the module that
      /// CreateRoot returns.
      /// </summary>
      public void Build(ICatalogItemBuilder builder) {
         var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
         // The arguments are the module kind name, a localized display string and the item's local
         // name; the fourth argument is passed as null.
         var module = moduleHighLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6238_720B", null);
         // The cast gives the array the static type IEnumerable<string> for this call, while the
         // channel lists below are passed as plain string[].
         builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>)new string[] {"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
         // This item has eight analog input channels, ai0 to ai7, in that order.
         builder.SetValue(module, DAQmxSymbols.AIChannels, new string[] {"ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"});
         // Every internal channel name starts with an underscore and has the form
         // source_vs_reference. They are set apart from the user-facing channel list above.
         builder.SetValue(module, DAQmxSymbols.AIInternalChannels, new string[] {"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd"
                                                         , "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd"                                                                                                                        , "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"
                                                      });
         builder.SetValue(module, DAQmxSymbols.AOChannels, new string[] {"ao0", "ao1"});
         builder.SetValue(module, DAQmxSymbols.CIChannels, new string[] {"ctr0", "ctr1"});
         // Counter output adds freqout to the two counters, so it has three entries against two
         // for counter input.
         builder.SetValue(module, DAQmxSymbols.COChannels, new string[] {"ctr0", "ctr1", "freqout"});
         // Digital input uses the six lines of port0, and output uses the four lines of port1.
         // Each line is written as port/line.
         builder.SetValue(module, DAQmxSymbols.DILines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5"});
         builder.SetValue(module, DAQmxSymbols.DIPorts, new string[] {"port0"});
         builder.SetValue(module, DAQmxSymbols.DOLines, new string[] {"port1/line0", "port1/line1", "port1/line2", "port1/line3"});
         builder.SetValue(module, DAQmxSymbols.DOPorts, new string[] {"port1"});
         // Power-up states are given only for the four port1 output lines. The states array on the
         // next line also has four entries, all Low.
         builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {"port1/line0", "port1/line1", "port1/line2", "port1/line3"});
         builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low});
         builder.SetValue(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
         builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
         builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
         builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);
         // Adds one accessory slot, Connector0 at index 0. It has a single accessory name in its
         // list and a localized label.
         moduleHighLevelHelper.AddAccessorySlot(module, "Connector0", 0, new string[] {
                                                        "37-Pin TB"
                                                     }, LocalizedStrings.Connector0);
      }
   }
}
