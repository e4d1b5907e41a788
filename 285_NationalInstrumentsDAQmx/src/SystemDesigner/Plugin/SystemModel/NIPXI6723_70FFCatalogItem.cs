/*
 * Describes one PXI analog output module with thirty-two outputs to the catalog. The attributes
 * register the item, bind it to the PXI hybrid connector, list two license identifiers and give
 * the hardware identifier. Build creates the root process through the module helper and sets
 * channel, counter, digital, reset, self-test and calibration values on it. It ends by adding the
 * PXI slot connector and two accessory connectors. CreateRoot has to come first because every
 * later call uses its root.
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
    /// The generic argument AOSeriesPXIModuleKind matches the kind name passed to CreateRoot below.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6723_70FFCatalogItem))]                                     
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]  
    [PartMetadata("LicenseIdentifier",new[]{"{D040593E-F184-4AE5-9FEF-C98560B096D8}","{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType,4243,28927)]
    [WithHardwareDetectionMetadata(HardwareDetection.AutomaticSecondaryDiscoverySupported)]
    public class NIPXI6723_70FFCatalogItem :  ICatalogItemExport<AOSeriesPXIModuleKind>
    {
        // The local part is the same text as the third CreateRoot argument, so edit the two
        // together.
        public static readonly XName Name = XName.Get("NIPXI6723_70FF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier is null and one slot is taken. All values that follow are attached to
            // the returned root.
            IProcess root = moduleHelper.CreateRoot(AOSeriesPXIModuleKind.Name,
                                                     LocalizedStrings.PXIAnalogOutputModule,
                                                     "NIPXI6723_70FF",
                                                     identifier: null,
                                                     numberOfSlotsTaken: 1);
            // Panel identifiers are plain strings and are not checked when the code compiles.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
            new[] {
                 "NationalInstruments.InstrumentFramework.AnalogOutput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterOutput",
                 "NationalInstruments.InstrumentFramework.DigitalInput",
                 "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // Thirty-two analog output names, ao0 through ao31, in ordinal string order: ao1 is
            // followed by ao10 through ao19 and only then by ao2. New entries should keep that
            // ordering.
            builder.SetValue(root, DAQmxSymbols.AOChannels,
            new[] {
                 "ao0",
                 "ao1",
                 "ao10",
                 "ao11",
                 "ao12",
                 "ao13",
                 "ao14",
                 "ao15",
                 "ao16",
                 "ao17",
                 "ao18",
                 "ao19",
                 "ao2",
                 "ao20",
                 "ao21",
                 "ao22",
                 "ao23",
                 "ao24",
                 "ao25",
                 "ao26",
                 "ao27",
                 "ao28",
                 "ao29",
                 "ao3",
                 "ao30",
                 "ao31",
                 "ao4",
                 "ao5",
                 "ao6",
                 "ao7",
                 "ao8",
                 "ao9"
            });
            builder.SetValue(root, DAQmxSymbols.CIChannels,
            new[] {
                 "ctr0",
                 "ctr1"
            });
            // The outputs reuse ctr0 and ctr1 from the input list and add freqout.
            builder.SetValue(root, DAQmxSymbols.COChannels,
            new[] {
                 "ctr0",
                 "ctr1",
                 "freqout"
            });
            // A single port of eight lines, ordered numerically. The output lines below repeat
            // these exact names.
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
            // These must stay in step with DOPorts, which lists only port0.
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
            // their enum values rather than as the enums.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)DeviceResetMode.CommitReset);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)DeviceSelfTestMode.DigitalInitializationTest);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector type is written as a namespace in braces followed by a local name, in
            // the same form XName uses.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));                                     
            // A direct cast: it throws InvalidCastException if the helper does not implement the
            // accessory interface, and both accessory slots are then skipped.
            var accessoryConnectorHelper = (IAccessoryConnectorHighLevelHelper)moduleHelper;
            // Connector0 at index 0 accepts two accessory types.
            accessoryConnectorHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "Base 68-Pin BNC" }, LocalizedStrings.Connector0);
            // Connector1 at index 1 shares "68-Pin TB" with Connector0 but accepts "68-Pin
            // Extended AI" instead of the BNC type.
            accessoryConnectorHelper.AddAccessorySlot(root, "Connector1", 1, new[] { "68-Pin TB", "68-Pin Extended AI" }, LocalizedStrings.Connector1);
        }
    }
}
