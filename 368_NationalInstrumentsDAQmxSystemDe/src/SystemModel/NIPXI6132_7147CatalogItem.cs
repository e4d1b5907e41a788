/*
 * Describes a PXI S Series multifunction module for the catalog by building one hardware element
 * of kind SSeriesPXIModuleKind and attaching its properties. Build sets the soft front panels, the
 * analog, counter and digital channel lists, and the discovery values. It then registers a PXI
 * module connector and finally an accessory slot. Everything after CreateRoot takes the returned
 * element, so the root must be created first. The WithModuleMetadata attribute refers to
 * PxiHybridConnectorCatalogItem, and the static Name is the item's qualified XML name.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Resources = NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using SystemModel = NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for DAQmx NIPXI6132_7147 multifunction I/O module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6132_7147CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(0x0001, 0x1093, 0x7147)]
    [WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unspecified)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 0x0001, 0x0000)]
    public class NIPXI6132_7147CatalogItem : ICatalogItemExport<SSeriesPXIModuleKind>
    {
        /// <summary>
        /// Post an operation to ICatalogBuilder which will build the catalog item of DAQmx NIPXI6132_7147.
        /// </summary>
        /// <param name="builder"><see cref="ICatalogItemBuilder"/> instance to operate on.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper serves both CreateRoot and AddModuleConnector, and is cast to the
            // accessory interface at the end of Build.
            var provider = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The display string is the localized PXI multifunction module text; the third
            // argument repeats the local part of Name.
            var hardwareElement = provider.CreateRoot(SSeriesPXIModuleKind.Name, Resources.LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6132_7147");
            // Each panel identifier is a fully qualified string covering analog input, counter
            // input, counter output and digital panels.
            builder.SetValue(hardwareElement, SoftFrontPanelSymbols.SupportedSoftFrontPanels , new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // The four analog input channels are ai0 to ai3.
            builder.SetValue(hardwareElement, DAQmxSymbols.AIChannels , new []
            {
                "ai0",
                "ai1",
                "ai2",
                "ai3"
            });
            // The two counter inputs, ctr0 and ctr1, reuse the names that also appear in the
            // counter output list.
            builder.SetValue(hardwareElement, DAQmxSymbols.CIChannels , new []
            {
                "ctr0",
                "ctr1"
            });
            // The counter outputs are the same two counters plus freqout.
            builder.SetValue(hardwareElement, DAQmxSymbols.COChannels , new []
            {
                "ctr0",
                "ctr1",
                "freqout"
            });
            // The eight digital input lines are all on port0, the only port in DIPorts.
            builder.SetValue(hardwareElement, DAQmxSymbols.DILines , new []
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7"
            });
            builder.SetValue(hardwareElement, DAQmxSymbols.DIPorts , new []
            {
                "port0"
            });
            // The output lines repeat the eight port0 input line names, so port0 is listed for
            // both directions.
            builder.SetValue(hardwareElement, DAQmxSymbols.DOLines , new []
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7"
            });
            builder.SetValue(hardwareElement, DAQmxSymbols.DOPorts , new []
            {
                "port0"
            });
            // The discovery values are literals, and self-calibration is marked true for this
            // module.
            builder.SetValue(hardwareElement, DiscoverySymbols.SupportedResetModes , 1);
            builder.SetValue(hardwareElement, DiscoverySymbols.SupportedSelfTestModes , 1);
            builder.SetValue(hardwareElement, DiscoverySymbols.SupportsSelfCalibration , true);
            // The second argument is written in the {namespace}local form that XName parses. The
            // next statement casts the provider inline to add a "Connector0" slot at index 0 with
            // seven accessory names; that cast throws InvalidCastException if the helper lacks the
            // interface.
            provider.AddModuleConnector(hardwareElement, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
                        ((IAccessoryConnectorHighLevelHelper)provider).AddAccessorySlot(
                hardwareElement,
                "Connector0",
                0,
                new[]
                {
                    "68-Pin TB", 
                    "68-Pin SC" ,
                    "Base 68-Pin BNC" ,
                    "Extended 68-Pin BNC" ,
                    "68-Pin MIO16",
                    "TB Requires PXI HD68" ,
                    "TB Requires SSeries PXI HD68 8AI" 
                },
                Resources.LocalizedStrings.Connector0);
        }

        /// <summary>
        /// Name of associated exported service
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6132_7147", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
