#pragma warning disable CS8019
using System;
using System.Collections.Generic;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Pxi.Design.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDesigner;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Plugin;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Controls.Plugin;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Of the four classes, only this one is exported with
    /// HardwareDetection.ModuleCanDetectFromRackConsole; the others use
    /// ModuleCannotDetectFromRackConsole.
    /// </summary>
    [ExportItemToCatalog(typeof(NIcDAQ9184_7617CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new string[]{"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareDetectionMetadata(HardwareDetection.ModuleCanDetectFromRackConsole)]
    [WithHardwareIdentifierMetadata(6, 14627, 30231)]
    public class NIcDAQ9184_7617CatalogItem : ICatalogItemExport<CompactDAQNetworkChassisKind>
    {
        // Builds a chassis root that has a network controller subprocess, a bidirectional network
        // interface and four numbered module slots. It stores no channel lists, because the
        // channels belong to whatever goes in the slots.
        public void Build(ICatalogItemBuilder builder)
        {
            // The chassis helper is kept in a local because it is used again for all four AddSlot
            // calls below, after CreateRoot.
            IChassisHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            // The first argument is CompactDAQNetworkChassisKind.Name, the same kind as this
            // class's ICatalogItemExport type argument. The third argument is the model string
            // that the static Name field also uses as its local name. The returned IProcess is the
            // target of every SetValue and Add call that follows.
            IProcess hardware = highLevelHelper.CreateRoot(CompactDAQNetworkChassisKind.Name, LocalizedStrings.CompactDAQChassis, "NIcDAQ9184_7617", null);

            // Customer-Visible Resets - SupportedResetModes
            builder.SetValue(hardware, DiscoverySymbols.SupportedResetModes, (Int32)HardwareResetModes.Basic);
            // Customer-Visible SelfTests - SupportedSelfTestModes
            builder.SetValue(hardware, DiscoverySymbols.SupportedSelfTestModes, (Int32)HardwareSelfTestModes.Basic);
            // Customer-Visible SelfCalibration - SupportsSelfCalibration
            builder.SetValue(hardware, DiscoverySymbols.SupportsSelfCalibration, false);
            
            // The subprocess's return value is discarded, because nothing else in Build refers to
            // the controller once it is created under the root.
            builder.CreateSubprocess<NetworkControllerKind>(
                hardware,
                "NetworkController");
            // This helper is fetched inline because it is used only once. Its returned interface
            // is kept so that SupportsConfiguration can be set on the interface itself rather than
            // on the chassis root.
            var networkInterface = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>().AddNetworkInterface(
                hardware,
                null
                ,ConnectorDirection.Bidirectional
                );

            // Customer-Visible Property - NetworkConfigurationKind.SupportsConfiguration
            builder.SetValue(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, true);
        
            
            // Each slot gets a name, a number and one connector whose type string is in
            // "{namespace}local" form, the same form XName.ToString produces. For example, the
            // slot named "Slot1" has number 1 and connector "Slot1Connector". The connector's
            // namespace is the one the static Name fields here use.
            highLevelHelper.AddSlot(
                hardware,
                "Slot1",
                1,
                new List<SlotConnectorInfo>
                {
                    new SlotConnectorInfo(
                        "Slot1Connector",
                        "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"
                    )
                }
            );
        
            // Same pattern as Slot1 with the index 2; the slot name, the number and the connector
            // name must all change together.
            highLevelHelper.AddSlot(
                hardware,
                "Slot2",
                2,
                new List<SlotConnectorInfo>
                {
                    new SlotConnectorInfo(
                        "Slot2Connector",
                        "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"
                    )
                }
            );
        
            // Third slot, built the same way; copying a block without updating all three of its
            // identifiers would give two slots the same name.
            highLevelHelper.AddSlot(
                hardware,
                "Slot3",
                3,
                new List<SlotConnectorInfo>
                {
                    new SlotConnectorInfo(
                        "Slot3Connector",
                        "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"
                    )
                }
            );
        
            // Fourth and last slot. Adding a slot means adding another block in this same form
            // with the next number.
            highLevelHelper.AddSlot(
                hardware,
                "Slot4",
                4,
                new List<SlotConnectorInfo>
                {
                    new SlotConnectorInfo(
                        "Slot4Connector",
                        "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"
                    )
                }
            );
        }
        // This XName has the local name "NIcDAQ9184_7617" in the same namespace as the slot
        // connector type strings above, and it matches the model string passed to CreateRoot.
        public static readonly XName Name = XName.Get("NIcDAQ9184_7617", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Unlike the chassis class, this class has no WithModuleMetadata and adds no slots; the device
    /// reaches the system through the USB connector it builds at the end of Build.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6346_7625CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new string[]{"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
    [WithHardwareIdentifierMetadata(2, 14627, 30245)]
    [WithHardwareDetectionMetadata(HardwareDetection.ModuleCannotDetectFromRackConsole)]
    public class GALTAVO6346_7625CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // Builds a multifunction device root and stores its analog, counter and digital channel
        // names, the power-up states for its digital lines, its reset, self-test and
        // self-calibration support and one USB connector. Each SetValue stores a whole array for
        // one symbol.
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is held in a local because Build calls it twice: CreateRoot at the
            // start and AddConnector at the end.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The kind passed is XSeriesUSBDeviceKind.Name, matching the class's
            // ICatalogItemExport type argument, and every SetValue below targets this root.
            var hardware = deviceHighLevelHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6346_7625", null);

            // Customer-Visible Property - Instrument Model
            builder.SetValue(hardware, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
            "NationalInstruments.InstrumentFramework.AnalogInput", 
            "NationalInstruments.InstrumentFramework.AnalogOutput", 
            "NationalInstruments.InstrumentFramework.CounterInput", 
            "NationalInstruments.InstrumentFramework.CounterInput", 
            "NationalInstruments.InstrumentFramework.CounterOutput", 
            "NationalInstruments.InstrumentFramework.DigitalInput", 
            "NationalInstruments.InstrumentFramework.DigitalOutput", 
            });



            // PFI Terminals - AIChannels
            builder.SetValue(hardware, DAQmxSymbols.AIChannels, new[]
            {
            "ai0", 
            "ai1", 
            "ai2", 
            "ai3", 
            "ai4", 
            "ai5", 
            "ai6", 
            "ai7", 
            });

            // PFI Terminals - AOChannels
            builder.SetValue(hardware, DAQmxSymbols.AOChannels, new[]
            {
            "ao0", 
            "ao1", 
            });
            // PFI Terminals - CIChannels
            builder.SetValue(hardware, DAQmxSymbols.CIChannels, new[]
            {
            "ctr0", 
            "ctr1", 
            "ctr2", 
            "ctr3", 
            });
            // PFI Terminals - COChannels
            builder.SetValue(hardware, DAQmxSymbols.COChannels, new[]
            {
            "ctr0", 
            "ctr1", 
            "ctr2", 
            "ctr3", 
            "freqout", 
            });
            // PFI Terminals - DILines
            builder.SetValue(hardware, DAQmxSymbols.DILines, new[]
            {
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
            });
            // PFI Terminals - DIPorts
            builder.SetValue(hardware, DAQmxSymbols.DIPorts, new[]
            {
            "port0", 
            "port1", 
            "port2", 
            });
            // PFI Terminals - DOLines
            builder.SetValue(hardware, DAQmxSymbols.DOLines, new[]
            {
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
            });
            // PFI Terminals - DOPorts
            builder.SetValue(hardware, DAQmxSymbols.DOPorts, new[]
            {
            "port0", 
            "port1", 
            "port2", 
            });
            // PowerUpStates lines 
            builder.SetValue(hardware, DAQmxSymbols.DigitalPowerUpStateLines, new[]
            {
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
            });

            // PowerUpStates
            builder.SetValue(hardware, DAQmxSymbols.DigitalPowerUpStates, new[]
            {
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High,
            });
            // The flag is set only after DigitalPowerUpStateLines and DigitalPowerUpStates have
            // been stored. The two arrays are parallel by index: 24 line names, port0 to port2
            // with eight lines each, and 24 High entries, so position 9 (port1/line1) is High.
            // Adding or removing a line means changing both arrays at the same index.
            builder.SetValue(hardware, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // Customer-Visible Resets - SupportedResetModes
            builder.SetValue(hardware, DiscoverySymbols.SupportedResetModes, (Int32)HardwareResetModes.Basic);
            // Customer-Visible SelfTests - SupportedSelfTestModes
            builder.SetValue(hardware, DiscoverySymbols.SupportedSelfTestModes, (Int32)HardwareSelfTestModes.Basic);
            // Customer-Visible SelfCalibration - SupportsSelfCalibration
            builder.SetValue(hardware, DiscoverySymbols.SupportsSelfCalibration, true);
            
            //USB Connector
            var connectorHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IConnectorHighLevelHelper>();
            // The connector is created on its own from a type string and a display name taken from
            // UsbConnectorCatalogItem. It is not yet part of the device, and "USB" is the name it
            // is given.
            var usbConnector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", 
                UsbConnectorCatalogItem.DisplayName, 
                "USB"
            );
            // The direction is set on the standalone connector before it is attached to the root.
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Bidirectional);
            // Attaches the configured USB connector to the device root. This call is the last step
            // of Build, once all values on the root have been set.
            deviceHighLevelHelper.AddConnector(hardware, usbConnector);
        }
        // The local name matches the "GALTAVO6346_7625" string passed to CreateRoot, so both must
        // stay in step.
        public static readonly XName Name = XName.Get("GALTAVO6346_7625", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Of the four classes, only this one is exported with CatalogAccessModifier.Private. Its
    /// WithModuleMetadata attribute names PxiHybridConnectorCatalogItem, the same connector kind
    /// that Build attaches through AddModuleConnector, so the two must be kept matched.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI4465_763CCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [PartMetadata("LicenseIdentifier", new string[]{"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(1, 4243, 30268)]
    [WithHardwareDetectionMetadata(HardwareDetection.ModuleCannotDetectFromRackConsole)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]
    public class NIPXI4465_763CCatalogItem : ICatalogItemExport<DSAPXIModuleKind>
    {
        // Builds a module root that stores four analog input channel names and its reset,
        // self-test and self-calibration support, then adds one module connector. It stores no
        // digital or counter lists.
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper is kept in a local because it is used twice, first for CreateRoot
            // and then for AddModuleConnector.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The named argument moduleMinimumSlotRequirement is 1, the same value the PCIe module
            // passes. The kind is DSAPXIModuleKind.Name, matching the class's type argument.
            var hardware = highLevelHelper.CreateRoot(DSAPXIModuleKind.Name, LocalizedStrings.PXISoundAndVibrationModule, "NIPXI4465_763C", null, moduleMinimumSlotRequirement: 1);

            // Customer-Visible Property - Instrument Model

            builder.SetValue(hardware, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
            "NationalInstruments.InstrumentFramework.AnalogInput", 
            });



            // PFI Terminals - AIChannels
            builder.SetValue(hardware, DAQmxSymbols.AIChannels, new[]
            {
            "ai0", 
            "ai1", 
            "ai2", 
            "ai3", 
            });

            // Customer-Visible Resets - SupportedResetModes
            builder.SetValue(hardware, DiscoverySymbols.SupportedResetModes, (Int32)HardwareResetModes.Basic);
            // Customer-Visible SelfTests - SupportedSelfTestModes
            builder.SetValue(hardware, DiscoverySymbols.SupportedSelfTestModes, (Int32)HardwareSelfTestModes.Basic);
            // Customer-Visible SelfCalibration - SupportsSelfCalibration
            builder.SetValue(hardware, DiscoverySymbols.SupportsSelfCalibration, true);
            // Unlike AddSlot on the chassis, this call passes a single SlotConnectorInfo directly
            // rather than a list. It names the connector "PXI" and gives a type string in
            // "{namespace}local" form in a namespace other than the one used by this class's Name.
            highLevelHelper.AddModuleConnector(
                hardware, 
                new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
        }
        // This XName has the local name "NIPXI4465_763C", the same model string passed to
        // CreateRoot.
        public static readonly XName Name = XName.Get("NIPXI4465_763C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// This LicenseIdentifier is given as a single string, while the other three classes pass an
    /// array of two identifiers.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe6535B_766DCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareIdentifierMetadata(1, 4243, 30317)]
    [WithHardwareDetectionMetadata(HardwareDetection.ModuleCannotDetectFromRackConsole)]
    public class NIPCIe6535B_766DCatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        /// <summary>
        /// Builds a digital I/O module root with 38 lines: port0 to port3 with eight lines each,
        /// plus port4/line0 to line5. The same line list is used for input, output and power-up
        /// states. The port lists also contain names such as "port0_16" and "port0_32" that appear
        /// in no line list. Unlike the two modules that add connectors, this Build adds no slot or
        /// connector.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is fetched inline and not kept, because CreateRoot is its only use here.
            var hardware = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCIe6535B_766D", null, moduleMinimumSlotRequirement: 1);

            // Customer-Visible Property - Instrument Model
            builder.SetValue(hardware, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
            "NationalInstruments.InstrumentFramework.DigitalInput", 
            "NationalInstruments.InstrumentFramework.DigitalOutput", 
            });



            // PFI Terminals - DILines
            builder.SetValue(hardware, DAQmxSymbols.DILines, new[]
            {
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
            "port4/line4", 
            "port4/line5", 
            });
            // PFI Terminals - DIPorts
            builder.SetValue(hardware, DAQmxSymbols.DIPorts, new[]
            {
            "port0", 
            "port0_16", 
            "port0_32", 
            "port1", 
            "port2", 
            "port2_16", 
            "port3", 
            "port4", 
            });
            // PFI Terminals - DOLines
            builder.SetValue(hardware, DAQmxSymbols.DOLines, new[]
            {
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
            "port4/line4", 
            "port4/line5", 
            });
            // PFI Terminals - DOPorts
            builder.SetValue(hardware, DAQmxSymbols.DOPorts, new[]
            {
            "port0", 
            "port0_16", 
            "port0_32", 
            "port1", 
            "port2", 
            "port2_16", 
            "port3", 
            "port4", 
            });
            // PowerUpStates lines 
            builder.SetValue(hardware, DAQmxSymbols.DigitalPowerUpStateLines, new[]
            {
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
            "port4/line4", 
            "port4/line5", 
            });

            // Level
            builder.SetValue(hardware, DAQmxSymbols.DigitalPowerUpStateLogicFamily, DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);

            // PowerUpStates
            builder.SetValue(hardware, DAQmxSymbols.DigitalPowerUpStates, new[]
            {
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
                        DigitalPowerUpStatesEnum.Tristate,
            });
            // The logic family flag is set after the logic family value has been stored. The
            // DigitalPowerUpStates array must stay parallel to DigitalPowerUpStateLines: 38
            // Tristate entries for 38 lines, so index 37 (port4/line5) is Tristate.
            builder.SetValue(hardware, DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported, true);
            // The same support flag the multifunction device sets. Here it comes after 38 power-up
            // entries, all Tristate, where that device has 24 entries, all High.
            builder.SetValue(hardware, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // Customer-Visible Resets - SupportedResetModes
            builder.SetValue(hardware, DiscoverySymbols.SupportedResetModes, (Int32)HardwareResetModes.Basic);
            // Customer-Visible SelfTests - SupportedSelfTestModes
            builder.SetValue(hardware, DiscoverySymbols.SupportedSelfTestModes, (Int32)HardwareSelfTestModes.Basic);
            // Customer-Visible SelfCalibration - SupportsSelfCalibration
            builder.SetValue(hardware, DiscoverySymbols.SupportsSelfCalibration, false);
        }
        /// <summary>
        /// This XName has the local name "NIPCIe6535B_766D", the same model string passed to
        /// CreateRoot in Build.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6535B_766D", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
