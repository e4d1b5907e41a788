/*
 * Registers the catalog entry for a PXIe source measure unit on the DAQmx module kind. Its
 * attributes export the item, declare no hardware detection, identify the hardware and attach it
 * to the PXIe peripheral connector. Build creates the module node with the source measure unit
 * display string and then sets four capability values, the same set as the 40 W variant and the
 * 4136.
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
    [ExportItemToCatalog(typeof(JalmeTec4135CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4135", 1, 4243, 2015282372, new int[] { 30750 })]      
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)] 
    public class JalmeTec4135CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // BuildPxieModule returns the node that every following SetValue call writes to. Its
            // last argument is the local name that is also used in Name.
            IProcess node = builder.BuildPxieModule(
                DCPowerPxiModuleDAQmxKind.Name,
                LocalizedStrings.PXI_Source_Measure_Unit, 
                LocalName);

            builder.SetValue(
                node,
                DiscoverySymbols.SupportedResetModes,
                (int)(SupportedDeviceResetModes.ReinitializeHardware));

            builder.SetValue(
                node,
                DiscoverySymbols.SupportedSelfTestModes,
                (int)NationalInstruments.SystemApi.SelfTestModes.Basic);

            // Unlike the 4112 and 4113 items, this one advertises self-calibration.
            builder.SetValue(
                node,
                DiscoverySymbols.SupportsSelfCalibration,
                true);

            builder.SetValue(
                node,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                CatalogItemConstants.SupportedSoftFrontPanels);
        }

        // The namespace string is identical across all these items, so only LocalName
        // distinguishes the XName.
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

        private const string LocalName = "JalmeTec4135";
    }
}
