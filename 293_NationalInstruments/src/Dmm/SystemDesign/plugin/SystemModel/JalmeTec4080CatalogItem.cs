/*
 * Describes a PXI Express multimeter module as a public catalog entry built through the module
 * helper. Build creates a root element of the 408x PXI module kind, sets its supported reset and
 * self-test modes, and flags self-calibration support. It then adds a slot connector whose type
 * string names the PXI Express peripheral connector. The module metadata attribute refers to that
 * same peripheral connector catalog item, so the attribute and Build both describe the slot the
 * module fits.
 */
using Foundation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DMM.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(JalmeTec4080CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4080", 1, 4243, 30290)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    [WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4080CatalogItem : ICatalogItemExport<DMMPxiModule408xKind>
    {
        /// <summary>
        /// Qualified item name in the plugin namespace; its local part matches the string given to
        /// CreateRoot below.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec4080", DMMSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);
        public void Build(ICatalogItemBuilder builder)
        {
            var hlHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var pxiModule = hlHelper.CreateRoot(DMMPxiModule408xKind.Name, LocalizedStrings.PXI_Digital_Multimeter, "JalmeTec4080");
            builder.SetValue(pxiModule, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(pxiModule, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(pxiModule, DiscoverySymbols.SupportsSelfCalibration, true);
            hlHelper.AddModuleConnector(pxiModule, new SlotConnectorInfo("PxiePeripheralConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
    }
}
