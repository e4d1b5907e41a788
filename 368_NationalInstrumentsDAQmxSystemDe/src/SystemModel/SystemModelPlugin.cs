/*
 * Each class describes one hardware module for a system catalog, and its class attributes export
 * it there together with hardware and licensing metadata. The catalog calls Build with an
 * ICatalogItemBuilder. Build asks it for a module helper and uses the helper to create a root
 * process under a module kind (S Series PCI, S Series PXI or CompactDAQ). It then writes the
 * device's capabilities onto that root: soft front panels, channel, line and port names, and
 * reset, self-test and self-calibration flags. Last come the connectors, accessory slots or FPGA
 * content. The classes share no state apart from each one's static Name, and every SetValue call
 * depends on the root created first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for NIPCI-6122-7148.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6122_7148CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareIdentifierMetadata(HardwareVendor.NationalInstruments, 4243, 29000)]
    [WithHardwareDetectionMetadata(HardwareDetection.DoNotAutoDetect)]
    public class NIPCI6122_7148CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
    {
        /// <summary>
        /// Name of the NIPCI-6122-7148 catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6122_7148", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is used twice: it creates the root now and attaches the accessory slot at
            // the end of Build.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is created under the S Series PCI module kind, with a localized display
            // name and an identifier string equal to the local part of this item's Name. Every
            // later SetValue targets this root, so this call has to run first.
            IProcess root = helper.CreateRoot(SSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6122_7148");

            // These are the soft front panels offered for this device. The six entries cover
            // analog input, counter input, counter output and digital input and output, which line
            // up with the channel groups set below.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] 
            {

                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput",
            });

            //AnalogInput OverridePropertyDefaults
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[]

            {
              "ai0",
              "ai1",
              "ai2",
              "ai3",
            });

            //CounterInput OverrideProperties
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[]
            {
              "ctr0",
              "ctr1"
            });

            //CounterOutput OverrideProperties
            builder.SetValue(root, DAQmxSymbols.COChannels, new[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            });

            //DigitalInput OverrideProperties
            builder.SetValue(root, DAQmxSymbols.DILines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"
            });
            // All eight digital input lines above belong to port0, so a single port entry covers
            // them.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[]
            {
                "port0"
            });

            //DigitalOutput OverrideProperties
            builder.SetValue(root, DAQmxSymbols.DOLines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"
            });
            // The digital output lines pair with their port the same way: eight lines, all under
            // port0.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[]
            {
                "port0"
            });

            // The enum's Default member is cast to int, so the stored property holds the numeric
            // value rather than the enum type. Any reader of this symbol must expect an int.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.Default));

            // Self-test support is stored the same way, as the int value of the enum's Default
            // member.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.Default));

            // The PCI and PXI items set self-calibration support to true, while the three C Series
            // items below set it to false.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // This adds one accessory slot, Connector0 at index 0. The array lists the five
            // accessory kinds accepted there, and the last argument is the slot's localized label.
            // Unlike the PXI and C Series items, this item adds no module connector.
            helper.AddAccessorySlot(root, "Connector0", 0,
                new[]
                    {
                        "68-Pin TB",
                        "68-Pin SC",
                        "Base 68-Pin BNC",
                        "Extended 68-Pin BNC",
                        "68-Pin MIO16"
                    },
                LocalizedStrings.Connector0);
        }
    }

    /// <summary>
    /// Device item for NIPXI-6122-7149.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6122_7149CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(HardwareVendor.NationalInstruments, 4243, 29001)]
    [WithHardwareDetectionMetadata(HardwareDetection.DoNotAutoDetect)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIPXI6122_7149CatalogItem : ICatalogItemExport<SSeriesPXIModuleKind>
    {
        /// <summary>
        /// Name of the NIPXI-6122-7149 catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6122_7149", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // As in the PCI item, the helper both creates the root and later adds the module
            // connector and accessory slot.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses the S Series PXI module kind and the PXI multifunction display name.
            // Its identifier string matches the local part of Name.
            IProcess root = helper.CreateRoot(SSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6122_7149");
            // The panel list is identical to the PCI item's: six entries, analog input through
            // digital output.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });

            //AnalogInput OverrideProperties
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[]
            {
                "ai0",
                "ai1",
                "ai2",
                "ai3",
            });

            //CounterInput OverrideProperties
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[]
            {
              "ctr0",
              "ctr1"
            });

            //CounterOutput OverrideProperties
            builder.SetValue(root, DAQmxSymbols.COChannels, new[]
            {
              "ctr0",
              "ctr1",
              "freqout"
            });

            //DigitalInput OverrideProperties
            builder.SetValue(root, DAQmxSymbols.DILines, new[]
            {
              "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"
            });
            // One port entry, port0, covers all eight digital input lines.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[]
            {
              "port0"
            });

            //DigitalOutput OverrideProperties
            builder.SetValue(root, DAQmxSymbols.DOLines, new[]
            {
              "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"
            });
            // Digital output has eight lines under one port, port0, just as on the input side.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[]
            {
              "port0"
            });

            // Reset support is stored as the int value of ResetModes.Default.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.Default));

            // Self-test support is stored as the int value of SelfTestModes.Default.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.Default));

            // Self-calibration is marked as supported, matching the PCI item.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // This declares that the module mounts through a connector typed "PXI". It names the
            // PxiHybridConnector XName in the Pxi framework namespace, which pairs with the
            // WithModuleMetadata attribute naming PxiHybridConnectorCatalogItem.
            helper.AddModuleConnector(root, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector",
                "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));

            // The accessory list repeats the PCI item's five kinds and adds two PXI-specific
            // entries, seven in all, under the same Connector0 name and index 0.
            helper.AddAccessorySlot(root, "Connector0", 0,
                new[]
                {
                    "68-Pin TB",
                    "68-Pin SC",
                    "Base 68-Pin BNC",
                    "Extended 68-Pin BNC",
                    "68-Pin MIO16",
                    "TB Requires PXI HD68",
                    "TB Requires SSeries PXI HD68 8AI"
                },
                LocalizedStrings.Connector0);
        }
    }
    
    /// <summary>
    /// Device item for NI-9221-715F.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9221_715FCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(HardwareVendor.CSeries, 4243, 29023)]
    [WithHardwareDetectionMetadata(HardwareDetection.DoNotAutoDetect)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9221_715FCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Name of the NI-9221-715F catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9221_715F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper creates the root and adds the module connector. The FPGA content at the
            // end goes through a separate helper.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is created under the CompactDAQ module kind with the C Series voltage input
            // display name. That same localized string is passed again to the FPGA helper at the
            // end.
            IProcess root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9221_715F");
            // Only the analog input panel is listed, because this module sets no counter or
            // digital channels.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                    "NationalInstruments.InstrumentFramework.AnalogInput"
            });
            // AI
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[]
            {
                "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"
            });
            // Reset and self-test support are stored as the int values of their enums' Default
            // members, as for the other items.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.Default));
            // Self-test support follows the same int-cast pattern.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.Default));
            // Self-calibration is marked unsupported, unlike the PCI and PXI items.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // The connector type "cSeries" points to CompactDAQDefinition in this plugin's own
            // namespace. This pairs with the WithModuleMetadata attribute naming
            // CompactDAQDefinitionCatalogItem.
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));

            // The FPGA helper is built from the same builder, so anything it adds goes into this
            // item's build.
            var fpgaSdHelper = new CSeriesFpgaSdHelper(builder);
            // The call receives the finished root, the "NI_9221" identifier and the display name
            // used at root creation. It runs after every value and the connector are already set
            // on root.
            fpgaSdHelper.ConditionalAddFpgaContent(root, "NI_9221", LocalizedStrings.CSeriesVoltageInputModule);
        }
    }

    /// <summary>
    /// Device item for NI-9421-7160.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9421_7160CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(HardwareVendor.CSeries, 4243, 29024)]
    [WithHardwareDetectionMetadata(HardwareDetection.DoNotAutoDetect)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9421_7160CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Name of the NI-9421-7160 catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9421_7160", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // As with the 9221 item, this helper makes the root and the module connector, and a
            // separate helper adds the FPGA content.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses the CompactDAQ module kind with the C Series digital module display
            // name, which is reused in the FPGA call below.
            IProcess root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9421_7160");
            // The listed panels cover counter input and digital input only. No analog, counter
            // output or digital output channels are set for this item.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
            });
            //CounterInput OverrideProperties
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[]
            {
              "ctr0",
              "ctr1",
              "ctr2",
              "ctr3"
            });
            // Eight digital input lines are set, port0/line0 through port0/line7. No output lines
            // follow.
            builder.SetValue(root, DAQmxSymbols.DILines, new[]
            {
                 "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"
            });
            // One port, port0, holds all eight input lines.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[]
            {
                "port0"
            });
            // Reset support is stored as the int value of ResetModes.Default.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.Default));
            // Self-test support is stored as the int value of SelfTestModes.Default.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.Default));
            // Self-calibration is unsupported, as for the other C Series items.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // The module attaches through the "cSeries" connector to CompactDAQDefinition, as the
            // 9221 item does.
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
            
            // This FPGA helper writes through the same builder that produced root.
            var fpgaSdHelper = new CSeriesFpgaSdHelper(builder);
            // The FPGA call runs last, after all values and the connector are set on root, using
            // the "NI_9421" identifier and the digital display name.
            fpgaSdHelper.ConditionalAddFpgaContent(root, "NI_9421", LocalizedStrings.CSeriesDigitalModule);
        }
    }

    /// <summary>
    /// Device item for NI-9421-DSUB-7161.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9421DSUB_7161CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(HardwareVendor.CSeries, 4243, 29025)]
    [WithHardwareDetectionMetadata(HardwareDetection.DoNotAutoDetect)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9421DSUB_7161CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Name of the NI-9421-DSUB-7161 catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9421DSUB_7161", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Apart from its Name and identifier string, this item's Build is the same as the
            // NI9421_7160 item's.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses the CompactDAQ module kind, and its identifier string matches the
            // local part of this item's Name.
            IProcess root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9421DSUB_7161");
            // As for the 9421 item, only the counter input and digital input panels are listed.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
            });
            //CounterInput OverrideProperties
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[]
            {
              "ctr0",
              "ctr1",
              "ctr2",
              "ctr3"
            });
            // Eight digital input lines are set, all in port0.
            builder.SetValue(root, DAQmxSymbols.DILines, new[]
            {
              "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"
            });
            // A single port entry, port0, covers the lines above.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[]
            {
              "port0"
            });
            // Reset support is stored as the int value of ResetModes.Default.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.Default));
            // Self-test support is stored as the int value of SelfTestModes.Default.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.Default));
            // Self-calibration is marked unsupported.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // The module attaches through the "cSeries" connector to CompactDAQDefinition, as the
            // other C Series items do.
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
            
            // The FPGA helper writes through the same builder that produced root.
            var fpgaSdHelper = new CSeriesFpgaSdHelper(builder);
            // This passes the same "NI_9421" identifier as the NI9421_7160 item, so both variants
            // reach the FPGA helper with one identifier.
            fpgaSdHelper.ConditionalAddFpgaContent(root, "NI_9421", LocalizedStrings.CSeriesDigitalModule);
        }
    }
}
