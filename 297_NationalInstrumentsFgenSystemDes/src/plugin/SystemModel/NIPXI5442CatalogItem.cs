/*
 * Exports a public catalog item, with a hardware identifier ending in 28947, whose Build creates
 * an FgenPxiModuleDAQmxKind root named NIPXI5442. Besides self-test and self-calibration support,
 * Build also declares a reset mode. It attaches a PXI hybrid connector matching the
 * PxiHybridConnectorCatalogItem in its module metadata.
 */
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
    /// Represents the CatalogItem of the PXI-5442.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI5442CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-5442", 1, 4243, 28947)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI5442CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI5442", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The class has no fields, so the builder and this helper are Build's only inputs.
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is created first because each later call targets it; the third argument
            // repeats the local part of Name.
            IProcess nipxi5442Root = moduleHighLevelHelper.CreateRoot(
                FgenPxiModuleDAQmxKind.Name,
                LocalizedStrings.PXI_Waveform_Generator,
                "NIPXI5442");
            // ReinitializeHardware is the only reset mode declared, stored as its integer value.
            builder.SetValue(
                nipxi5442Root,
                DiscoverySymbols.SupportedResetModes,
                (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(
                nipxi5442Root,
                DiscoverySymbols.SupportedSelfTestModes,
                (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(
                nipxi5442Root,
                DiscoverySymbols.SupportsSelfCalibration,
                true);
            // The short name and the braced qualified name refer to the hybrid connector, not the
            // PXIe peripheral one.
            moduleHighLevelHelper.AddModuleConnector(
                nipxi5442Root,
                new SlotConnectorInfo(
                    "PxiHybridConnector",
                    "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
        }
    }
}
