/*
 * Registers the catalog entry for a PXI source measure unit placed on the PXI hybrid connector and
 * built with BuildPxi1Module. It is the only PXI-slot item that also writes
 * SupportsSelfCalibration. Build therefore sets four values on the created node: reset mode,
 * self-test mode, self-calibration and soft front panels.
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
    [ExportItemToCatalog(typeof(NIPXI4132CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-4132", 1, 4243, 29700)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]     
    public class NIPXI4132CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            IProcess node = builder.BuildPxi1Module(
                DCPowerPxiModuleDAQmxKind.Name,
                LocalizedStrings.PXI_Source_Measure_Unit, 
                LocalName);

            builder.SetValue(
                node,
                DiscoverySymbols.SupportedResetModes,
                (int)(SupportedDeviceResetModes.ReinitializeHardware));

            // Basic is the only self-test mode stored, cast to its integer value as the reset mode
            // is.
            builder.SetValue(
                node,
                DiscoverySymbols.SupportedSelfTestModes,
                (int)NationalInstruments.SystemApi.SelfTestModes.Basic);

            builder.SetValue(
                node,
                DiscoverySymbols.SupportsSelfCalibration,
                true);

            // The shared constant is the same sequence that all module items pass, so the panels
            // stay consistent across them.
            builder.SetValue(
                node,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                CatalogItemConstants.SupportedSoftFrontPanels);
        }

        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

        private const string LocalName = "NIPXI4132";
    }
}
