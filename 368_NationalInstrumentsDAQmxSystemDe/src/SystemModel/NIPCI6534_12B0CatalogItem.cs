/*
 * Registers one digital I/O PCI device model in the catalog. Build gets the module helper from the
 * builder and creates one root process of the digital I/O PCI module kind. It then attaches a
 * fixed set of values to that process through the builder: soft front panel identifiers, digital
 * input and output line and port names, and discovery settings for reset, self-test and
 * self-calibration. The process returned by CreateRoot is the state that every later SetValue call
 * shares, so it has to be created before anything is set on it.
 */
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
  /// <summary>
  /// The export attribute lets the catalog find this class by its type. The attributes below it
  /// declare automatic hardware detection, a hardware identifier triple and a license identifier.
  /// The class never reads any of these values itself.
  /// </summary>
  [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPCI6534_12B0CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
  [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
  [WithHardwareIdentifierMetadata(1, 4243, 4784)]
  [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
  public class NIPCI6534_12B0CatalogItem : ICatalogItemExport<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalIOPCIModuleKind>
  {
	// This is present so additional catalog items that extend or depend on the NIPCI6534_12B0 module catalog item can see the XName.
	/// <summary>
	/// The XName of this catalog item.
	/// </summary>
	public static readonly XName Name = XName.Get("NIPCI6534_12B0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

    /// <summary>
    /// Adds this catalog item to the NI-DAQmx catalog.
    /// </summary>
    /// <param name="builder">The catalog item builder.</param>
    public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
    {
      // The helper is fetched and used inline in one expression. Only the created process is kept,
      // because this Build makes no later helper call such as adding a connector or slot.
      NationalInstruments.SourceModel.IProcess defaultRootProcess;
      // CreateRoot takes the module kind's XName, a localized display label, the item name string,
      // null and 1. The process it returns is the target of every SetValue below.
      defaultRootProcess = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, 
        "NIPCI6534_12B0",
        null,
        1);
      
      // Two panels are offered, one for digital input and one for digital output, which match the
      // DI and DO lists set next.
      builder.SetValue<IEnumerable<string>>(defaultRootProcess, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, 
        new string[] { 
           "NationalInstruments.InstrumentFramework.DigitalInput",
           "NationalInstruments.InstrumentFramework.DigitalOutput",
        });

      builder.SetValue<IReadOnlyList<string>>(defaultRootProcess, DAQmxSymbols.DILines, 
        new string[] { 
           "port0/line0",
           "port0/line1",
           "port0/line2",
           "port0/line3",
           "port0/line4",
           "port0/line5",
           "port0/line6",
           "port0/line7",
           "port1/line0",
           "port1/line1",
           "port1/line2",
           "port1/line3",
           "port1/line4",
           "port1/line5",
           "port1/line6",
           "port1/line7",
           "port2/line0",
           "port2/line1",
           "port2/line2",
           "port2/line3",
           "port2/line4",
           "port2/line5",
           "port2/line6",
           "port2/line7",
           "port3/line0",
           "port3/line1",
           "port3/line2",
           "port3/line3",
           "port3/line4",
           "port3/line5",
           "port3/line6",
           "port3/line7",
           "port4/line0",
           "port4/line1",
           "port4/line2",
           "port4/line3",
        });

      // Alongside the single ports port0 to port5, the nine names include port0_16, port0_32 and
      // port2_16. DOPorts receives the same nine names below.
      builder.SetValue<IReadOnlyList<string>>(defaultRootProcess, DAQmxSymbols.DIPorts, 
        new string[] { 
           "port0",
           "port0_16",
           "port0_32",
           "port1",
           "port2",
           "port2_16",
           "port3",
           "port4",
           "port5",
        });

      // This output list matches the input list for ports 0 to 3, but its last four lines are on
      // port5 instead of port4. When editing, keep each list exactly as written rather than
      // copying one over the other.
      builder.SetValue<IReadOnlyList<string>>(defaultRootProcess, DAQmxSymbols.DOLines, 
        new string[] { 
           "port0/line0",
           "port0/line1",
           "port0/line2",
           "port0/line3",
           "port0/line4",
           "port0/line5",
           "port0/line6",
           "port0/line7",
           "port1/line0",
           "port1/line1",
           "port1/line2",
           "port1/line3",
           "port1/line4",
           "port1/line5",
           "port1/line6",
           "port1/line7",
           "port2/line0",
           "port2/line1",
           "port2/line2",
           "port2/line3",
           "port2/line4",
           "port2/line5",
           "port2/line6",
           "port2/line7",
           "port3/line0",
           "port3/line1",
           "port3/line2",
           "port3/line3",
           "port3/line4",
           "port3/line5",
           "port3/line6",
           "port3/line7",
           "port5/line0",
           "port5/line1",
           "port5/line2",
           "port5/line3",
        });

      builder.SetValue<IReadOnlyList<string>>(defaultRootProcess, DAQmxSymbols.DOPorts, 
        new string[] { 
           "port0",
           "port0_16",
           "port0_32",
           "port1",
           "port2",
           "port2_16",
           "port3",
           "port4",
           "port5",
        });

      // The discovery values are plain literals. Reset and self-test modes are each set to the int
      // 1, and false marks self-calibration as not supported.
      builder.SetValue<int>(defaultRootProcess, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);

      builder.SetValue<int>(defaultRootProcess, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);

      builder.SetValue<bool>(defaultRootProcess, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);

    }
  }
}
