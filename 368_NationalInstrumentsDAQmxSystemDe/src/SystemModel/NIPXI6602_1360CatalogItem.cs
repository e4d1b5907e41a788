/*
 * Registers a PXI counter/timer module in the catalog. Build keeps the module helper in a local
 * because it calls it three times: to create the root process of the TIO series PXI module kind,
 * to add a PXI module connector, and to add an accessory slot. Between the create call and those
 * last two calls, the builder sets on the process the soft front panels, eight counter channels
 * for each direction, 32 digital lines on one port for input and output, and the discovery
 * settings. The channel and line data match the PCI counter/timer item. This module adds the
 * connector and accepts a second accessory type.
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
  /// The license identifier is given as a one-element array. WithModuleMetadata references the PXI
  /// hybrid connector catalog item type with 1 and 0. None of these values is read in this class.
  /// </summary>
  [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPXI6602_1360CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
  [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
  [WithHardwareIdentifierMetadata(1, 4243, 4960)]
  [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
  [WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
  public class NIPXI6602_1360CatalogItem : ICatalogItemExport<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.TIOSeriesPXIModuleKind>
  {
	// This is present so additional catalog items that extend or depend on the NIPXI6602_1360 module catalog item can see the XName.
	/// <summary>
	/// The XName of this catalog item.
	/// </summary>
	public static readonly XName Name = XName.Get("NIPXI6602_1360", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

    /// <summary>
    /// Adds this catalog item to the NI-DAQmx catalog.
    /// </summary>
    /// <param name="builder">The catalog item builder.</param>
    public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
    {
      // The same helper serves three calls: CreateRoot, AddModuleConnector and AddAccessorySlot.
      // Holding it in a local avoids fetching it again.
      NationalInstruments.SystemModel.IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();


      NationalInstruments.SourceModel.IProcess defaultRootProcess;
      // The returned process is the shared target of every following call, so it has to be created
      // before any of them.
      defaultRootProcess = moduleHelper.CreateRoot(TIOSeriesPXIModuleKind.Name, LocalizedStrings.PXICounterTimerModule, 
        "NIPXI6602_1360",
        null,
        1);
      
      // Counter input, counter output, digital input and digital output panels are listed, which
      // match the channel and line lists set below. The list is stored as given.
      builder.SetValue<IEnumerable<string>>(defaultRootProcess, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, 
        new string[] { 
           "NationalInstruments.InstrumentFramework.CounterInput",
           "NationalInstruments.InstrumentFramework.CounterInput",
           "NationalInstruments.InstrumentFramework.CounterOutput",
           "NationalInstruments.InstrumentFramework.DigitalInput",
           "NationalInstruments.InstrumentFramework.DigitalOutput",
        });

      // The eight counters ctr0 to ctr7 are offered for input. The next call offers the same eight
      // counters for output.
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

      // The 32 lines are in string sort order: after line1 come line10 through line19, and then
      // line2. For example, index 2 is port0/line10 and index 12 is port0/line2. Do not assume
      // that a line's position equals its number.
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

      // Only the whole port0 is listed for input, and the output list below is the same.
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

      // Reset and self-test modes are each set to the int 1, and false reports self-calibration as
      // not supported.
      builder.SetValue<int>(defaultRootProcess, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);

      builder.SetValue<int>(defaultRootProcess, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);

      builder.SetValue<bool>(defaultRootProcess, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);

      // This gives the module a connector of type "PXI", named by an expanded XName in
      // {namespace}localname form.
      moduleHelper.AddModuleConnector(defaultRootProcess, new NationalInstruments.SystemModel.SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));

      // This is the last step. It adds a Connector0 slot at index 0 that accepts either "68-Pin
      // TIO" or "68-Pin PXI TIO", where the PCI counter/timer item accepts only the first.
      moduleHelper.AddAccessorySlot(defaultRootProcess, "Connector0", 0, new string[] { "68-Pin TIO", "68-Pin PXI TIO" }, LocalizedStrings.Connector0);

    }
  }
}
