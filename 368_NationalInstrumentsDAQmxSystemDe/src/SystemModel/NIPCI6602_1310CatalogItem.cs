/*
 * Registers a counter/timer PCI device in the catalog. Build keeps the module helper in a local
 * because it calls it twice: first to create the root process of the TIO series PCI module kind,
 * and last to add an accessory slot. Between those two calls, the builder sets these values on
 * that process: soft front panels, eight counter input and eight counter output channels, 32
 * digital lines on a single port for both input and output, and the discovery settings. The
 * process must exist before any value or slot is added to it.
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
  /// Hardware detection, the identifier triple and the license identifier are declared only as
  /// attributes, and nothing in this class reads them.
  /// </summary>
  [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPCI6602_1310CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
  [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
  [WithHardwareIdentifierMetadata(1, 4243, 4880)]
  [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
  public class NIPCI6602_1310CatalogItem : ICatalogItemExport<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.TIOSeriesPCIModuleKind>
  {
	// This is present so additional catalog items that extend or depend on the NIPCI6602_1310 module catalog item can see the XName.
	/// <summary>
	/// The XName of this catalog item.
	/// </summary>
	public static readonly XName Name = XName.Get("NIPCI6602_1310", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

    /// <summary>
    /// Adds this catalog item to the NI-DAQmx catalog.
    /// </summary>
    /// <param name="builder">The catalog item builder.</param>
    public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
    {
      // This is held in a local because the same helper creates the root here and adds the
      // accessory slot at the end of Build.
      NationalInstruments.SystemModel.IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();


      NationalInstruments.SourceModel.IProcess defaultRootProcess;
      // The returned process is the shared target for the rest of Build. Every SetValue call and
      // the final AddAccessorySlot call pass it.
      defaultRootProcess = moduleHelper.CreateRoot(TIOSeriesPCIModuleKind.Name, LocalizedStrings.CounterTimerDevice, 
        "NIPCI6602_1310",
        null,
        1);
      
      // The panel list covers counter input, counter output, digital input and digital output,
      // which match the channel and line lists set below. It is stored exactly as given.
      builder.SetValue<IEnumerable<string>>(defaultRootProcess, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, 
        new string[] { 
           "NationalInstruments.InstrumentFramework.CounterInput",
           "NationalInstruments.InstrumentFramework.CounterInput",
           "NationalInstruments.InstrumentFramework.CounterOutput",
           "NationalInstruments.InstrumentFramework.DigitalInput",
           "NationalInstruments.InstrumentFramework.DigitalOutput",
        });

      // The input channels are counters ctr0 to ctr7. The output list in the next call names the
      // same eight counters, so each counter is offered for both directions.
      builder.SetValue<IReadOnlyList<string>>(defaultRootProcess, DAQmxSymbols.CIChannels, 
        new string[] { 
           "ctr0",
           "ctr1",
           "ctr2",
           "ctr3",
           "ctr4",
           "ctr5",
           "ctr6",
           "ctr7",
        });

      builder.SetValue<IReadOnlyList<string>>(defaultRootProcess, DAQmxSymbols.COChannels, 
        new string[] { 
           "ctr0",
           "ctr1",
           "ctr2",
           "ctr3",
           "ctr4",
           "ctr5",
           "ctr6",
           "ctr7",
        });

      // The 32 lines of port0 are in string sort order, not numeric order: line1 is followed by
      // line10 through line19, and then comes line2. For example, index 2 holds port0/line10 and
      // index 12 holds port0/line2. Any code that maps list positions to line numbers has to allow
      // for this.
      builder.SetValue<IReadOnlyList<string>>(defaultRootProcess, DAQmxSymbols.DILines, 
        new string[] { 
           "port0/line0",
           "port0/line1",
           "port0/line10",
           "port0/line11",
           "port0/line12",
           "port0/line13",
           "port0/line14",
           "port0/line15",
           "port0/line16",
           "port0/line17",
           "port0/line18",
           "port0/line19",
           "port0/line2",
           "port0/line20",
           "port0/line21",
           "port0/line22",
           "port0/line23",
           "port0/line24",
           "port0/line25",
           "port0/line26",
           "port0/line27",
           "port0/line28",
           "port0/line29",
           "port0/line3",
           "port0/line30",
           "port0/line31",
           "port0/line4",
           "port0/line5",
           "port0/line6",
           "port0/line7",
           "port0/line8",
           "port0/line9",
        });

      // Only the whole port0 is listed, with no combined-width port names like those on the
      // digital I/O items.
      builder.SetValue<IReadOnlyList<string>>(defaultRootProcess, DAQmxSymbols.DIPorts, 
        new string[] { 
           "port0",
        });

      // The output lines are the same 32 entries in the same sorted order as the input list.
      builder.SetValue<IReadOnlyList<string>>(defaultRootProcess, DAQmxSymbols.DOLines, 
        new string[] { 
           "port0/line0",
           "port0/line1",
           "port0/line10",
           "port0/line11",
           "port0/line12",
           "port0/line13",
           "port0/line14",
           "port0/line15",
           "port0/line16",
           "port0/line17",
           "port0/line18",
           "port0/line19",
           "port0/line2",
           "port0/line20",
           "port0/line21",
           "port0/line22",
           "port0/line23",
           "port0/line24",
           "port0/line25",
           "port0/line26",
           "port0/line27",
           "port0/line28",
           "port0/line29",
           "port0/line3",
           "port0/line30",
           "port0/line31",
           "port0/line4",
           "port0/line5",
           "port0/line6",
           "port0/line7",
           "port0/line8",
           "port0/line9",
        });

      builder.SetValue<IReadOnlyList<string>>(defaultRootProcess, DAQmxSymbols.DOPorts, 
        new string[] { 
           "port0",
        });

      // Reset and self-test modes are each set to the int 1, and self-calibration is reported as
      // not supported.
      builder.SetValue<int>(defaultRootProcess, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);

      builder.SetValue<int>(defaultRootProcess, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);

      builder.SetValue<bool>(defaultRootProcess, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);

      // This runs last, after all values are set. It adds one accessory slot named Connector0 at
      // index 0 that accepts the single type "68-Pin TIO", labeled with the localized Connector0
      // string.
      moduleHelper.AddAccessorySlot(defaultRootProcess, "Connector0", 0, new string[] { "68-Pin TIO" }, LocalizedStrings.Connector0);

    }
  }
}
