/*
 * Describes a PCI S Series multifunction device for the catalog by building one hardware element
 * and attaching its properties to it. Build gets the module helper from the builder and creates
 * the root element of kind SSeriesPCIModuleKind. It then sets the soft front panel list, the
 * analog, counter and digital channel name lists, and the discovery values, and finally adds one
 * accessory slot. Every SetValue call and the slot call take the element returned by CreateRoot,
 * so the root must be created before anything else. The static Name is the item's qualified XML
 * name in the plugin's SystemModel namespace.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Resources = NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using SystemModel = NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for DAQmx NIPCI6132_7146 multifunction I/O device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI6132_7146CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(0x0001, 0x1093, 0x7146)]
    [WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unspecified)]
    public class NIPCI6132_7146CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
    {
        /// <summary>
        /// Post an operation to ICatalogBuilder which will build the catalog item of DAQmx NIPCI6132_7146.
        /// </summary>
        /// <param name="builder"><see cref="ICatalogItemBuilder"/> instance to operate on.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var provider = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The same helper object is reused through a second interface to add the accessory
            // slot at the end of Build; the explicit cast throws InvalidCastException if the
            // helper does not implement IAccessoryConnectorHighLevelHelper.
            var accessoryConnectorProvider = (IAccessoryConnectorHighLevelHelper)provider;
            // The third argument repeats the local part of Name, so renaming the item means
            // changing both strings together.
            var hardwareElement = provider.CreateRoot(SSeriesPCIModuleKind.Name, Resources.LocalizedStrings.MultifunctionIODevice, "NIPCI6132_7146");
            // Each entry is a fully qualified soft front panel identifier string; the list names
            // analog input, counter input, counter output and digital panels.
            builder.SetValue(hardwareElement, SoftFrontPanelSymbols.SupportedSoftFrontPanels , new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // Four analog input channels, ai0 through ai3.
            builder.SetValue(hardwareElement, DAQmxSymbols.AIChannels , new []
            {
                "ai0",
                "ai1",
                "ai2",
                "ai3"
            });
            // Counter inputs use the same ctr0 and ctr1 names that the counter output list below
            // repeats.
            builder.SetValue(hardwareElement, DAQmxSymbols.CIChannels , new []
            {
                "ctr0",
                "ctr1"
            });
            // Counter outputs add freqout to the two counters, giving three output channels
            // against two input channels.
            builder.SetValue(hardwareElement, DAQmxSymbols.COChannels , new []
            {
                "ctr0",
                "ctr1",
                "freqout"
            });
            // Eight lines, port0/line0 to port0/line7, all on the one port listed in DIPorts.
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
            // The output lines are the same eight port0 names as the input lines, so port0 appears
            // in both the input and output lists.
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
            // These three discovery values are passed as literals; self-calibration is marked true
            // for this device.
            builder.SetValue(hardwareElement, DiscoverySymbols.SupportedResetModes , 1);
            builder.SetValue(hardwareElement, DiscoverySymbols.SupportedSelfTestModes , 1);
            builder.SetValue(hardwareElement, DiscoverySymbols.SupportsSelfCalibration , true);
                        // Adds one slot named "Connector0" at index 0 that lists five accessory
                        // names as plain strings with a localized label; the names are used
                        // verbatim, so their spelling must match exactly.
                        accessoryConnectorProvider.AddAccessorySlot(
                hardwareElement,
                "Connector0",
                0,
                new[]
                {
                    "68-Pin TB", 
                    "68-Pin SC" ,
                    "Base 68-Pin BNC" ,
                    "Extended 68-Pin BNC" ,
                    "68-Pin MIO16"
                },
                Resources.LocalizedStrings.Connector0);
        }

        /// <summary>
        /// Name of associated exported service
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6132_7146", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
