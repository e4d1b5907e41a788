/*
 * Registers a catalog entry for a PXIe electronic-load module. Among these catalog items it is the
 * only module built with DCPowerPxiModuleAtomKind rather than the DAQmx kind. The attributes
 * export the item and carry its hardware identity and connector placement. Build creates the
 * module node and then stores discovery capabilities and soft front panels on it, so
 * BuildPxieModule must run before any SetValue call.
 */
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DCPower.SystemDesign.Resources;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;

namespace NationalInstruments.DCPower.SystemDesign.SystemModel
{
    /// <summary>
    /// HardwareDetection.None is declared, and WithModuleMetadata ties the item to the PXIe
    /// peripheral connector type.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4051CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4051", 1, 4243, 31434)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)] 
    public class JalmeTec4051CatalogItem : ICatalogItemExport<DCPowerPxiModuleAtomKind>
    {   
        public void Build(ICatalogItemBuilder builder)
        {
            IProcess node = builder.BuildPxieModule(
                DCPowerPxiModuleAtomKind.Name,
                LocalizedStrings.PxiElectronicLoad,
                LocalName);

            // The same reset mode as the other modules: the hardware is reinitialized.
            builder.SetValue(
                node,
                DiscoverySymbols.SupportedResetModes,
                (int)(SupportedDeviceResetModes.ReinitializeHardware)
                );

            builder.SetValue(
                node,
                DiscoverySymbols.SupportedSelfTestModes,
                (int)NationalInstruments.SystemApi.SelfTestModes.Basic);

            // Self-calibration is advertised here, unlike on the 4112 and 4113 power supply items.
            builder.SetValue(
                node,
                DiscoverySymbols.SupportsSelfCalibration,
                true);

            builder.SetValue(
                node,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                CatalogItemConstants.SupportedSoftFrontPanels);
        }

        /// <summary>
        /// LocalName is a const, so its value is already in place when this static field is
        /// initialized, even though it is declared below.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

        private const string LocalName = "JalmeTec4051";
    }
}
