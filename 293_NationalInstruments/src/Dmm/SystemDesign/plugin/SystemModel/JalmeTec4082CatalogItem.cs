/*
 * Describes a further PXI Express multimeter module as a public catalog entry sharing the 408x
 * module kind. Build creates the root element, records the supported reset and self-test modes,
 * sets the self-calibration flag to true and attaches a slot connector whose type string names the
 * PXI Express peripheral connector. The module metadata attribute references the same connector
 * item. The only differences from the other 408x entries are the item name and the hardware
 * identifier values.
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
    [ExportItemToCatalog(typeof(JalmeTec4082CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4082", 1, 4243, 30425)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    [WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4082CatalogItem : ICatalogItemExport<DMMPxiModule408xKind>
    {
        /// <summary>
        /// Qualified item name in the plugin namespace; its local part matches the string given to
        /// CreateRoot below.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec4082", DMMSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);
        public void Build(ICatalogItemBuilder builder)
        {
            var hlHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var pxiModule = hlHelper.CreateRoot(DMMPxiModule408xKind.Name, LocalizedStrings.PXI_Digital_Multimeter, "JalmeTec4082");
            builder.SetValue(pxiModule, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(pxiModule, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(pxiModule, DiscoverySymbols.SupportsSelfCalibration, true);
            hlHelper.AddModuleConnector(pxiModule, new SlotConnectorInfo("PxiePeripheralConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
    }
}
