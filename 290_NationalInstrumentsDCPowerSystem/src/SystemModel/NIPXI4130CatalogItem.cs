/*
 * Adds the catalog entry for a PXI source measure unit laid out like the 4110 item, with PXI
 * hybrid connector metadata, a BuildPxi1Module call and three capability values. It advertises no
 * self-calibration, which sets it apart from the 4132 source measure unit item. Each SetValue call
 * depends on the node created first.
 */
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel;
using NationalInstruments.SourceModel;
using NationalInstruments.DCPower.SystemDesign.Resources;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;

namespace NationalInstruments.DCPower.SystemDesign.SystemModel                                                               
{
    [ExportItemToCatalog(typeof(NIPXI4130CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-4130", 1, 4243, 29454)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)] 
    public class NIPXI4130CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // The source measure unit display string is used rather than the power supply string
            // chosen for the 4110.
            IProcess node = builder.BuildPxi1Module(
                DCPowerPxiModuleDAQmxKind.Name,
                LocalizedStrings.PXI_Source_Measure_Unit, 
                LocalName);

            // Only hardware reinitialization is offered as a reset mode, written as an integer.
            builder.SetValue(
                node,
                DiscoverySymbols.SupportedResetModes,
                (int)(SupportedDeviceResetModes.ReinitializeHardware));

            builder.SetValue(
                node,
                DiscoverySymbols.SupportedSelfTestModes,
                (int)NationalInstruments.SystemApi.SelfTestModes.Basic);

            builder.SetValue(
                node,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                CatalogItemConstants.SupportedSoftFrontPanels);
        }

        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// XName.Get combines this const with the plugin namespace; because it is a const, it is
        /// set before Name is initialized.
        /// </summary>
        private const string LocalName = "NIPXI4130";
    }
}
