/*
 * Exports a public catalog item, with a hardware identifier ending in 30938, whose Build creates
 * an FgenPxiModule5433Kind root named after the item. On that root it sets the Basic self-test
 * mode and self-calibration support. It then adds one PXIe peripheral connector matching the
 * connector type in the class's module metadata.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
    /// <summary>
    /// Represents the CatalogItem of the PXIe-5433 (2CH)
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec54332CHCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5433 (2CH)", 1, 4243, 30938)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec54332CHCatalogItem : ICatalogItemExport<FgenPxiModule5433Kind>
    {
        /// <summary>
        /// The name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec54332CH".ToString(), "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");


        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // No fields are kept, so the helper is asked for again on every Build call.
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later step writes to this root, so it is created first; "JalmeTec54332CH"
            // repeats the local part of Name.
            IProcess processRoot = moduleHighLevelHelper.CreateRoot(
            FgenPxiModule5433Kind.Name,
            LocalizedStrings.PXI_Waveform_Generator,
            "JalmeTec54332CH");
            // The cast stores the Basic mode as its numeric code; no reset modes are declared on
            // this root.
            builder.SetValue(
                processRoot,
                DiscoverySymbols.SupportedSelfTestModes,
                (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(
                    processRoot,
                    DiscoverySymbols.SupportsSelfCalibration,
                    true);
            // This call depends on processRoot, so it must follow CreateRoot; the qualified
            // connector name puts the namespace in braces ahead of the same short name.
            moduleHighLevelHelper.AddModuleConnector(
                processRoot,
                new SlotConnectorInfo(
                    "PxiePeripheralConnector",
                    "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
    }
}
