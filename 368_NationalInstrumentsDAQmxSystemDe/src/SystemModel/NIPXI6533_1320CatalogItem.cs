/*
 * Registers a PXI digital I/O module in the catalog. Build keeps the module helper in a local and
 * uses it to create one root process of the digital I/O PXI module kind. Through the builder it
 * then sets on that process the soft front panels, the digital input and output line and port
 * names, and the discovery settings. Finally it uses the helper again to add a PXI module
 * connector. The line and port lists are the same as those of the digital I/O PCI item. What
 * differs is the module kind, the label, the license identifiers, the module metadata and the
 * connector.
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
  /// These attributes give two license identifiers as an array. WithModuleMetadata references the
  /// PXI hybrid connector catalog item type with the values 1 and 0. This class does not read any
  /// of these values.
  /// </summary>
  [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPXI6533_1320CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
  [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
  [WithHardwareIdentifierMetadata(1, 4243, 4896)]
  [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
  [WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
  public class NIPXI6533_1320CatalogItem : ICatalogItemExport<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalIOPXIModuleKind>
  {
	// This is present so additional catalog items that extend or depend on the NIPXI6533_1320 module catalog item can see the XName.
	/// <summary>
	/// The XName of this catalog item.
	/// </summary>
	public static readonly XName Name = XName.Get("NIPXI6533_1320", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

    /// <summary>
    /// Adds this catalog item to the NI-DAQmx catalog.
    /// </summary>
    /// <param name="builder">The catalog item builder.</param>
    public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
    {
      // This is kept in a local because the helper both creates the root and, at the end, adds the
      // module connector.
      NationalInstruments.SystemModel.IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();


      NationalInstruments.SourceModel.IProcess defaultRootProcess;
      // CreateRoot gets the PXI module kind's XName and the localized PXI digital I/O label. Every
      // later call targets the process it returns.
      defaultRootProcess = moduleHelper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, 
        "NIPXI6533_1320",
        null,
        1);
      
      // One panel is offered for digital input and one for digital output, matching the line and
      // port lists below.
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

      // These are nine port names, with the combined names port0_16, port0_32 and port2_16 among
      // the single ports. The same nine names are set for output below.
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

      // This output list ends with port5/line0 to line3 where the input list has port4. Edit each
      // list on its own terms rather than copying one onto the other.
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

      // Reset and self-test modes are each set to the int 1, and false reports self-calibration as
      // not supported.
      builder.SetValue<int>(defaultRootProcess, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);

      builder.SetValue<int>(defaultRootProcess, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);

      builder.SetValue<bool>(defaultRootProcess, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);

      // This declares the module's connector with type "PXI" and a connector name written as an
      // expanded XName in {namespace}localname form. The call comes after all values are set on
      // the same process.
      moduleHelper.AddModuleConnector(defaultRootProcess, new NationalInstruments.SystemModel.SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));

    }
  }
}
