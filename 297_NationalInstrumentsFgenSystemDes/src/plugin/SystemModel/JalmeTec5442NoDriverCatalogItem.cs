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
    /// Represents the CatalogItem of the PXIE-5442 without driver
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec5442NoDriverCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5442 No Driver", 1, 4243, 29323)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec5442NoDriverCatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec5442NoDriver", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later step writes to this root, so it is created first. "JalmeTec5442NoDriver"
            // repeats the local part of Name and stays distinct from the JalmeTec5442 root name,
            // although both items declare the same features.
            IProcess jalmetec5442NoDriverRoot = moduleHighLevelHelper.CreateRoot(
                FgenPxiModuleDAQmxKind.Name,
                LocalizedStrings.PXI_Waveform_Generator,
                "JalmeTec5442NoDriver");
            // The enum member is stored as its int value, so renumbering DriverResetMode changes
            // what this entry records.
            builder.SetValue(
                jalmetec5442NoDriverRoot,
                DiscoverySymbols.SupportedResetModes,
                (int)SupportedDeviceResetModes.ReinitializeHardware);
            // Also stored as an int; the stored number follows DriverSelfTestControls' numbering.
            builder.SetValue(
                jalmetec5442NoDriverRoot,
                DiscoverySymbols.SupportedSelfTestModes,
                (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(
                jalmetec5442NoDriverRoot,
                DiscoverySymbols.SupportsSelfCalibration,
                true);
            // Both strings name PxiePeripheralConnector, the type in WithModuleMetadata; the
            // second is in "{namespace}local" XName form.
            moduleHighLevelHelper.AddModuleConnector(
                jalmetec5442NoDriverRoot,
                new SlotConnectorInfo(
                    "PxiePeripheralConnector",
                    "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
    }
}
