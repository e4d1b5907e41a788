/*
 * Describes one PXI analog output module with eight outputs to the catalog. The attributes handle
 * the export, the hybrid connector, two license identifiers and the hardware identifier. Build
 * creates the root process first, then attaches analog output, counter and digital values and the
 * reset, self-test and calibration settings to it. It ends by adding the PXI slot connector and a
 * single accessory connector. No digital power-up values are set for this module.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using SMSymbols = NationalInstruments.SystemModel.Symbols;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The generic argument AOSeriesPXIModuleKind matches the kind name passed to CreateRoot, and
    /// the license attribute lists two identifiers.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6722_7100CatalogItem))]                                     
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]  
    [PartMetadata("LicenseIdentifier",new[]{"{D040593E-F184-4AE5-9FEF-C98560B096D8}","{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType,4243,28928)]
    [WithHardwareDetectionMetadata(HardwareDetection.AutomaticSecondaryDiscoverySupported)]
    public class NIPXI6722_7100CatalogItem :  ICatalogItemExport<AOSeriesPXIModuleKind>
    {
        // The local part is identical to the third CreateRoot argument, so edit the two together.
        public static readonly XName Name = XName.Get("NIPXI6722_7100", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Has to run first, since every SetValue below targets the returned root. The
            // identifier is null and the module takes one slot.
            IProcess root = moduleHelper.CreateRoot(AOSeriesPXIModuleKind.Name,
                                                     LocalizedStrings.PXIAnalogOutputModule,
                                                     "NIPXI6722_7100",
                                                     identifier: null,
                                                     numberOfSlotsTaken: 1);
            // Panel identifiers are plain strings, so a typo is not caught when the code compiles.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
            new[] {
                 "NationalInstruments.InstrumentFramework.AnalogOutput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterOutput",
                 "NationalInstruments.InstrumentFramework.DigitalInput",
                 "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // Eight analog outputs, ao0 to ao7. With single-digit names, ordinal and numeric order
            // agree.
            builder.SetValue(root, DAQmxSymbols.AOChannels,
            new[] {
                 "ao0",
                 "ao1",
                 "ao2",
                 "ao3",
                 "ao4",
                 "ao5",
                 "ao6",
                 "ao7"
            });
            builder.SetValue(root, DAQmxSymbols.CIChannels,
            new[] {
                 "ctr0",
                 "ctr1"
            });
            // freqout appears only here among the outputs, not among the counter inputs.
            builder.SetValue(root, DAQmxSymbols.COChannels,
            new[] {
                 "ctr0",
                 "ctr1",
                 "freqout"
            });
            // A single port of eight lines. The output lines below repeat these names exactly, and
            // both port lists hold only port0.
            builder.SetValue(root, DAQmxSymbols.DILines,
            new[] {
                 "port0/line0",
                 "port0/line1",
                 "port0/line2",
                 "port0/line3",
                 "port0/line4",
                 "port0/line5",
                 "port0/line6",
                 "port0/line7"
            });
            builder.SetValue(root, DAQmxSymbols.DIPorts,
            new[] {
                 "port0"
            });
            builder.SetValue(root, DAQmxSymbols.DOLines,
            new[] {
                 "port0/line0",
                 "port0/line1",
                 "port0/line2",
                 "port0/line3",
                 "port0/line4",
                 "port0/line5",
                 "port0/line6",
                 "port0/line7"
            });
            builder.SetValue(root, DAQmxSymbols.DOPorts,
            new[] {
                 "port0"
            });
            // The reset mode, and the self-test mode on the next line, are stored as int casts of
            // their enum values.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)DeviceResetMode.CommitReset);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)DeviceSelfTestMode.DigitalInitializationTest);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector type is a namespace-qualified name in braces, in the same form XName
            // uses.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));                                     
            // A direct cast: it throws InvalidCastException if the helper lacks the accessory
            // interface, after the slot connector is already added.
            var accessoryConnectorHelper = (IAccessoryConnectorHighLevelHelper)moduleHelper;
            // Only Connector0 is added, and it accepts two accessory types.
            accessoryConnectorHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "Base 68-Pin BNC" }, LocalizedStrings.Connector0);
        }
    }
}
