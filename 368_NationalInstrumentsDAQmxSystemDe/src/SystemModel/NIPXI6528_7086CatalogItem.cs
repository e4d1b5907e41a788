using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;

using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Provides catalog item for the PXI-6528 digital I/O module
    /// </summary>
    [ExportItemToCatalog(
        typeof(NIPXI6528_7086CatalogItem),
        AccessModifier = CatalogAccessModifier.PublicByPath)]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(1, 4243, 28806)] //PXI Vendor ID, PCI Vendor ID, Device Product ID
    [WithHardwareDetectionMetadata(HardwareDetection.Complete)]

    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]

    public class NIPXI6528_7086CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
    {
        /// <summary>Specifies the full name of the NIPXI6528_7086 catalog item.</summary>
        public static readonly XName Name = XName.Get("NIPXI6528_7086", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>Specifies the build of the NIPXI6528_7086 catalog item.</summary>
        /// <param name="builder">Specifies an ICatalogItemBuilder object.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            //Get the module helper
            IModuleHighLevelHelper moduleHighLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            
            //Create the Module
            IProcess module = moduleHighLevel.CreateRoot
                (
                    DigitalIOPXIModuleKind.Name, //Name of the element
                    LocalizedStrings.PXIDigitalIOModule, //Alias of the module
                    "NIPXI6528_7086", //ProductId
                    null, //null as this is not a Compact DAQ
                    1 //HardwareIdentifier
                );

            //Add in the DigitalInput and the DigitalOutput soft front panels
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{"NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});


            // Specify the DI Lines
            builder.SetValue(module, DAQmxSymbols.DILines, new string[]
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
                "port2/line7"
            });

            // Specify the DI Ports
            builder.SetValue(module, DAQmxSymbols.DIPorts, new string[]{"port0", "port0_24", "port1", "port2" });

            // Specify the DO Lines
            builder.SetValue(module, DAQmxSymbols.DOLines, new string[]
            {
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
                "port4/line6", 
                "port4/line7", 
                "port5/line0", 
                "port5/line1", 
                "port5/line2", 
                "port5/line3", 
                "port5/line4", 
                "port5/line5", 
                "port5/line6", 
                "port5/line7",
            });

            // Specify the DO Ports
            builder.SetValue(module, DAQmxSymbols.DOPorts, new string[]{"port3", "port3_24", "port4", "port5" });

            //Specify the Digital Power Up State Lines
            builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[] 
            {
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
                "port4/line6", 
                "port4/line7", 
                "port5/line0", 
                "port5/line1", 
                "port5/line2", 
                "port5/line3", 
                "port5/line4", 
                "port5/line5", 
                "port5/line6", 
                "port5/line7"
            });

            //Specify the Digital Power Up States
            builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] 
            {
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low
            });

            // Specify whether or not the feature is supported
            builder.SetValue(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // Declare that the module supports reset
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);

            // Declare that the module supports self test
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);

            // Declare that the module does not support self calibration
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

            //Set the default slot connectors
            moduleHighLevel.AddModuleConnector(module, new SlotConnectorInfo(
                    "PXI", 
                    "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"
                    )
            );
        }
    }
}
