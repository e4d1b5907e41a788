/*
 * Describes a C Series digital module to the catalog. It is exported as a CompactDAQ module kind
 * and tied, through its module metadata, to the CompactDAQ definition item. Build creates the
 * module root with the module helper, then sets counter and digital channel names and discovery
 * values on it. It then attaches a cSeries slot connector that points at the CompactDAQ
 * definition, and hands the same root to an FPGA helper built on the same builder. It sets no
 * analog channels and creates no USB connector.
 */
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

/// <summary>
/// Represents a cSeries 9402 module
/// </summary>
[PartMetadata("LicenseIdentifier", new string[2] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
[ExportItemToCatalog(typeof(NI9402_7337CatalogItem))]
[WithHardwareIdentifierMetadata(9, 0x1093, 0x7337)]
[WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
public class NI9402_7337CatalogItem : ICatalogItemExport<CompactDAQModuleKind>, ICatalogItemExport
{
    // Qualified XML name of this item. Its local part equals the identifier passed to CreateRoot
    // below.
    public static readonly XName Name = XName.Get("NI9402_7337", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

    /// <summary>
    /// Builds the catalog item.
    /// </summary>
    /// <param name="builder">
    /// The builder that you can use to contribute various parts to the catalog item.
    /// </param>
    public void Build(ICatalogItemBuilder builder)
    {
        IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
        // The root uses the CompactDAQ module kind, matching the generic argument of
        // ICatalogItemExport, and the localized C Series digital module label. The same label is
        // passed to the FPGA helper at the end.
        IProcess process = moduleHighLevelHelper.CreateRoot(CompactDAQModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesDigitalModule, "NI9402_7337");
        builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"

            });
        // Four counters, ctr0 through ctr3.
        builder.SetValue(process, DAQmxSymbols.CIChannels, new[] { "ctr0" , "ctr1" , "ctr2" , "ctr3" });
        // The same four counters plus freqout, so there are five output entries against four input
        // entries.
        builder.SetValue(process, DAQmxSymbols.COChannels, new[] { "ctr0" , "ctr1" , "ctr2" , "ctr3" , "freqout" });
        // A single port with four lines. The input and output lists are identical, and both use
        // the port0 prefix from the port lists.
        builder.SetValue(process, DAQmxSymbols.DILines, new[] { "port0/line0" , "port0/line1" , "port0/line2" , "port0/line3" });
        builder.SetValue(process, DAQmxSymbols.DIPorts, new[] { "port0" });
        builder.SetValue(process, DAQmxSymbols.DOLines, new[] { "port0/line0" , "port0/line1" , "port0/line2" , "port0/line3" });
        builder.SetValue(process, DAQmxSymbols.DOPorts, new[] { "port0" });
        builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
        builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
        // Unlike the USB device items, this module reports no self-calibration support.
        builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, false);
        // The slot connector type is cSeries, and it targets CompactDAQDefinitionCatalogItem.Name,
        // the same definition type named in the class's module metadata.
        moduleHighLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));
        CSeriesFpgaSdHelper cSeriesFpgaSdHelper = new CSeriesFpgaSdHelper(builder);
        // The helper receives the root process, the identifier NI_9402, which differs in form from
        // the catalog name NI9402_7337, and the module label. This call runs after the slot
        // connector has been attached.
        cSeriesFpgaSdHelper.ConditionalAddFpgaContent(process, "NI_9402", NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesDigitalModule);
    }
}
