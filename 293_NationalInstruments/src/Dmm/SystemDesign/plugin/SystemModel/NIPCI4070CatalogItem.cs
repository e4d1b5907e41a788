/*
 * Describes a PCI multimeter card as a public catalog entry of the desktop DAQmx module kind.
 * Build creates the root element, records the supported reset and self-test modes and marks
 * self-calibration as supported. It then adds a slot connector labelled DesktopConnector, typed by
 * the qualified name of the plugin's desktop connector definition. The module metadata attribute
 * references that definition's catalog item, so the module is tied to the same connector type in
 * both places.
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
    [ExportItemToCatalog(typeof(NIPCI4070CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-4070", 1, 4243, 11712)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    [WithModuleMetadata(typeof(desktopConnectorDefinitionCatalogItem), 1, 0)]
    public class NIPCI4070CatalogItem : ICatalogItemExport<DMMDesktopModuleDAQmxKind>
    {
        /// <summary>
        /// Qualified item name in the plugin namespace, matching the string passed to CreateRoot.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI4070", DMMSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);
        public void Build(ICatalogItemBuilder builder)
        {
            var hlHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var pxiModule = hlHelper.CreateRoot(DMMDesktopModuleDAQmxKind.Name, LocalizedStrings.Digital_Multimeter_Device, "NIPCI4070");
            builder.SetValue(pxiModule, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(pxiModule, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(pxiModule, DiscoverySymbols.SupportsSelfCalibration, true);
            hlHelper.AddModuleConnector(pxiModule, new SlotConnectorInfo("DesktopConnector", "{http://www.ni.com/DMM.SystemDesign.plugin/SystemModel}desktopConnectorDefinition"));
        }
    }
}
