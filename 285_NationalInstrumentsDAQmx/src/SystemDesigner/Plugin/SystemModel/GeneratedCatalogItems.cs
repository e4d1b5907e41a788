/*
 * Registers six DAQ device definitions with a catalog through composition export attributes, one
 * class per device, each with a Build method that fills an ICatalogItemBuilder. Every Build gets
 * an IModuleHighLevelHelper from the builder and creates a root element of the device's module
 * kind. It then attaches properties to that root: the soft front panels the device supports, its
 * physical channel, line and port names, and its reset, self-test and self-calibration values. The
 * three items that take 68-pin accessories add an accessory slot, and the two PXI items also add a
 * PXI module connector. Each class's static Name has the same local name that its Build passes to
 * CreateRoot.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel 
{
    ///<summary>Exports definition of NIPCI-6731:2430 to catalog.</summary>
    [ExportItemToCatalog(typeof(NIPCI6731_2430CatalogItem), AccessModifier= CatalogAccessModifier.HideFromSystemSpecificationEditor)]
    [PartMetadata("LicenseIdentifier", new string[]{ "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(1, 4243, 9264)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    public class NIPCI6731_2430CatalogItem : ICatalogItemExport<AOSeriesPCIModuleKind>
    {
        ///<summary>Export catalog item definition for NIPCI6731_2430 to catalog.</summary>
        ///<param name="builder">The catalog item builder helper.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept in a local because it is used twice, once for CreateRoot and
            // again at the end for AddAccessorySlot.
            var builderHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // CreateRoot has to run before every SetValue below, because each of them targets the
            // root element it returns. The kind name passed here matches the ICatalogItemExport
            // type argument, AOSeriesPCIModuleKind, and the literal "NIPCI6731_2430" is the same
            // local name held by the static Name field.
            var process = builderHelper.CreateRoot(AOSeriesPCIModuleKind.Name, LocalizedStrings.AnalogOutputDevice, "NIPCI6731_2430", null, 1);
            // The explicit IEnumerable<string> type argument makes the stored value typed as that
            // interface rather than the string[] that inference would pick. The panels cover
            // analog output, counters and digital I/O but no analog input, matching the channel
            // lists below, which set no AIChannels.
            builder.SetValue<IEnumerable<string>>(process, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Four analog output channels, ao0 through ao3, are the only analog channels this
            // device gets.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
            // Counter outputs repeat the two counters from CIChannels and add freqout, so this
            // list has three entries where the input list has two.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
            // Each line name is written as port/line, so all eight entries, line0 to line7, refer
            // to the single port0 entry set in DIPorts.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DIPorts, new string[] { "port0" });
            // The digital output lines and port mirror the digital input ones exactly, which lets
            // the same eight lines of port0 serve either direction.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, new string[] { "port0" });
            // With no explicit type argument, T is inferred from the value, int for the two mode
            // values and bool for the self-calibration flag.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // Adds one accessory slot named Connector0 at index 0, accepting either of the two
            // listed 68-pin accessories. LocalizedStrings.Connector0 supplies its localized label.
            builderHelper.AddAccessorySlot(process, "Connector0", 0, new string[] { "68-Pin TB", "Base 68-Pin BNC" }, LocalizedStrings.Connector0);
        }

        //<summary>The Name the module element of which is created by this catalog item.</summary>
        public static readonly XName Name = XName.Get("NIPCI6731_2430", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }

    ///<summary>Exports definition of NIPCI-4474:2470 to catalog.</summary>
    [ExportItemToCatalog(typeof(NIPCI4474_2470CatalogItem), AccessModifier= CatalogAccessModifier.PublicIVINames)]
    [PartMetadata("LicenseIdentifier", new string[]{ "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(1, 4243, 9328)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    public class NIPCI4474_2470CatalogItem : ICatalogItemExport<DSAPCIModuleKind>
    {
        ///<summary>Export catalog item definition for NIPCI4474_2470 to catalog.</summary>
        ///<param name="builder">The catalog item builder helper.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is used only for CreateRoot here, so it is not stored in a local. This
            // item adds no connector or accessory slot after the root is created.
            var process = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DSAPCIModuleKind.Name, LocalizedStrings.SoundAndVibrationDevice, "NIPCI4474_2470", null, 1);
            // Only the analog input panel is listed, matching the fact that analog input is the
            // only channel type set on this device.
            builder.SetValue<IEnumerable<string>>(process, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // There are four analog input channels, ai0 through ai3. No counter, digital line or
            // port lists are set for this device.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });
            // These are the same reset, self-test and self-calibration values used by every item
            // in this file.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
        }

        //<summary>The Name the module element of which is created by this catalog item.</summary>
        public static readonly XName Name = XName.Get("NIPCI4474_2470", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }

    ///<summary>Exports definition of NIPCI-4474:2520 to catalog.</summary>
    [ExportItemToCatalog(typeof(NIPCI4474_2520CatalogItem), AccessModifier= CatalogAccessModifier.HideFromSystemSpecificationEditor)]
    [PartMetadata("LicenseIdentifier", new string[]{ "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(1, 4243, 9504)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    public class NIPCI4474_2520CatalogItem : ICatalogItemExport<DSAPCIModuleKind>
    {
        ///<summary>Export catalog item definition for NIPCI4474_2520 to catalog.</summary>
        ///<param name="builder">The catalog item builder helper.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // This Build matches the NIPCI4474_2470 item step for step. It differs only in the
            // local name passed here, and its export attribute uses
            // HideFromSystemSpecificationEditor rather than PublicIVINames.
            var process = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DSAPCIModuleKind.Name, LocalizedStrings.SoundAndVibrationDevice, "NIPCI4474_2520", null, 1);
            builder.SetValue<IEnumerable<string>>(process, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // The channel list is the same four analog inputs as the 2470 item, so changes to one
            // list usually belong in the other.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            // The self-calibration flag is set to true, as it is for every other device in this
            // file.
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
        }

        //<summary>The Name the module element of which is created by this catalog item.</summary>
        public static readonly XName Name = XName.Get("NIPCI4474_2520", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }

    ///<summary>Exports definition of NIPCI-6123:27A0 to catalog.</summary>
    [ExportItemToCatalog(typeof(NIPCI6123_27A0CatalogItem), AccessModifier= CatalogAccessModifier.HideFromSystemSpecificationEditor)]
    [PartMetadata("LicenseIdentifier", new string[]{ "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(1, 4243, 10144)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    public class NIPCI6123_27A0CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
    {
        ///<summary>Export catalog item definition for NIPCI6123_27A0 to catalog.</summary>
        ///<param name="builder">The catalog item builder helper.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept because it is used again for the accessory slot after all the
            // properties are set.
            var builderHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is created with the S Series PCI kind, matching the ICatalogItemExport type
            // argument, and with the same local name held by Name.
            var process = builderHelper.CreateRoot(SSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6123_27A0", null, 1);
            // Analog input, counter and digital panels are listed, and there is no analog output
            // entry, since no AOChannels value is set below.
            builder.SetValue<IEnumerable<string>>(process, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // There are eight analog input channels, ai0 through ai7, twice the count of the sound
            // and vibration items.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
            // As on the analog output device, counter outputs are ctr0 and ctr1 plus freqout.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
            // Eight digital lines on port0, named port/line so they tie to the single DIPorts
            // entry.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DIPorts, new string[] { "port0" });
            // The digital output lines and port match the digital input lists entry for entry.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, new string[] { "port0" });
            // The reset and self-test values are passed as plain ints, and the self-calibration
            // flag as a bool.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // Connector0 accepts five accessory names here, three more than the analog output
            // device's slot, adding the SC, extended BNC and MIO16 variants.
            builderHelper.AddAccessorySlot(process, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
        }

        //<summary>The Name the module element of which is created by this catalog item.</summary>
        public static readonly XName Name = XName.Get("NIPCI6123_27A0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }

    ///<summary>Exports definition of NIPXI-6123:27B0 to catalog.</summary>
    [ExportItemToCatalog(typeof(NIPXI6123_27B0CatalogItem), AccessModifier= CatalogAccessModifier.HideFromSystemSpecificationEditor)]
    [PartMetadata("LicenseIdentifier", new string[]{"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(1, 4243, 10160)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6123_27B0CatalogItem : ICatalogItemExport<SSeriesPXIModuleKind>
    {
        ///<summary>Export catalog item definition for NIPXI6123_27B0 to catalog.</summary>
        ///<param name="builder">The catalog item builder helper.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept because it is used twice more after the properties are set, for
            // the module connector and then the accessory slot.
            var builderHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // This is the PXI counterpart of NIPCI6123_27A0. It uses the S Series PXI kind and a
            // PXI module description, while its channel, line and port lists below are identical.
            var process = builderHelper.CreateRoot(SSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6123_27B0", null, 1);
            // The panel list is the same as the PCI version's, analog input plus counters and
            // digital I/O.
            builder.SetValue<IEnumerable<string>>(process, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Eight analog input channels, ai0 to ai7, as on the PCI version.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
            // Counter outputs are the two counters plus freqout, three entries in all.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
            // Line names use the port/line form so they refer to the single port0 entry in
            // DIPorts.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DIPorts, new string[] { "port0" });
            // The digital output lines and port mirror digital input.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, new string[] { "port0" });
            // These discovery values match the PCI version's.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // Adds a connector named PXI whose type is given as an XName. XName.Get parses the
            // "{namespace}local" string into a namespace and the local name PxiHybridConnector,
            // the same connector type named by the class's WithModuleMetadata attribute.
            builderHelper.AddModuleConnector(process, new SlotConnectorInfo("PXI", XName.Get("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")));
            // The accessory list is the PCI version's five names plus two terminal-block entries
            // that require a PXI HD68, seven in all.
            builderHelper.AddAccessorySlot(process, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI HD68", "TB Requires SSeries PXI HD68 8AI" }, LocalizedStrings.Connector0);
        }

        //<summary>The Name the module element of which is created by this catalog item.</summary>
        public static readonly XName Name = XName.Get("NIPXI6123_27B0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }

    ///<summary>Exports definition of NIPXI-4461:28A0 to catalog.</summary>
    [ExportItemToCatalog(typeof(NIPXI4461_28A0CatalogItem), AccessModifier= CatalogAccessModifier.PublicIVINames)]
    [PartMetadata("LicenseIdentifier", new string[]{ "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(1, 4243, 10400)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI4461_28A0CatalogItem : ICatalogItemExport<DSAPXIModuleKind>
    {
        ///<summary>Export catalog item definition for NIPXI4461_28A0 to catalog.</summary>
        ///<param name="builder">The catalog item builder helper.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept for the module connector added after the properties.
            var builderHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is created with the DSA PXI kind and a PXI sound and vibration description,
            // and uses the same local name as Name.
            var process = builderHelper.CreateRoot(DSAPXIModuleKind.Name, LocalizedStrings.PXISoundAndVibrationModule, "NIPXI4461_28A0", null, 1);
            // Both analog input and analog output panels are listed, matching the two channel
            // lists below. There are no counter or digital panels.
            builder.SetValue<IEnumerable<string>>(process, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput" });
            // There are two analog input channels, ai0 and ai1.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1" });
            // There are two analog output channels, ao0 and ao1. This is the only item in this
            // file with both analog directions.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1" });
            // The reset and self-test modes use the same int value as every other item.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // As on the PXI 6123 item, the module gets a PXI connector of type PxiHybridConnector.
            // No accessory slot follows, so Build ends here.
            builderHelper.AddModuleConnector(process, new SlotConnectorInfo("PXI", XName.Get("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")));
        }

        //<summary>The Name the module element of which is created by this catalog item.</summary>
        public static readonly XName Name = XName.Get("NIPXI4461_28A0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
