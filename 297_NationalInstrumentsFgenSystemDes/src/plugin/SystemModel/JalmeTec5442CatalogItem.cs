using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
    /// <summary>
    /// Represents the CatalogItem of the PXIE-5442
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec5442CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5442", 1, 4243, 1921762500)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec5442CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec5442", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later step writes to this root, so it is created first. "JalmeTec5442" repeats
            // the local part of Name, and the root uses the DAQmx module kind named on the class.
            IProcess jalmetec5442Root = moduleHighLevelHelper.CreateRoot(
                FgenPxiModuleDAQmxKind.Name,
                LocalizedStrings.PXI_Waveform_Generator,
                "JalmeTec5442");
            // The enum member is stored as its int value, so renumbering DriverResetMode changes
            // what this entry records.
            builder.SetValue(
                jalmetec5442Root,
                DiscoverySymbols.SupportedResetModes,
                (int)SupportedDeviceResetModes.ReinitializeHardware);
            // Also stored as an int; the stored number follows DriverSelfTestControls' numbering.
            builder.SetValue(
                jalmetec5442Root,
                DiscoverySymbols.SupportedSelfTestModes,
                (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(
                jalmetec5442Root,
                DiscoverySymbols.SupportsSelfCalibration,
                true);
            // Both strings name PxiePeripheralConnector, the type in WithModuleMetadata; the
            // second is in "{namespace}local" XName form.
            moduleHighLevelHelper.AddModuleConnector(
                jalmetec5442Root,
                new SlotConnectorInfo(
                    "PxiePeripheralConnector",
                    "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
    }
}
