/*
 * Adds the catalog entry for a second PXIe programmable power supply, configured like the 4112
 * item apart from its identifier values and local name. Build makes the module node through
 * BuildPxieModule with the DAQmx kind and then writes three capability values onto that node,
 * which must exist before any SetValue call.
 */
using NationalInstruments.DCPower.SystemDesign.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;

namespace NationalInstruments.DCPower.SystemDesign.SystemModel
{
    /// <summary>
    /// The identifier attribute takes an extra integer array after the single numeric values, as
    /// the 4112 and source measure unit items do.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4113CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata(
        "National Instruments", 
        "NI PXIe-4113", 
        1, 
        4243, 
        1991165124,
        new int[] { 30382 })]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4113CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            IProcess node = builder.BuildPxieModule(
                DCPowerPxiModuleDAQmxKind.Name,
                LocalizedStrings.PXI_Programmable_Power_Supply,
                LocalName);

            builder.SetValue(
                node,
                DiscoverySymbols.SupportedResetModes,
                (int)(SupportedDeviceResetModes.ReinitializeHardware));

            builder.SetValue(
                node,
                DiscoverySymbols.SupportedSelfTestModes,
                (int)NationalInstruments.SystemApi.SelfTestModes.Basic);

            // Every module item passes this same shared sequence, so changing the constant changes
            // all of them.
            builder.SetValue(
                node,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                CatalogItemConstants.SupportedSoftFrontPanels);
        }

        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

        // Combined with the shared namespace in Name; each item shown uses a distinct local name.
        private const string LocalName = "JalmeTec4113";
    }
}
