/*
 * Describes a PCI Express multimeter card as a public catalog entry of the desktop DAQmx module
 * kind. Build creates the root element and records the supported reset and self-test modes, with
 * no self-calibration value set. It then adds a slot connector labelled PCIeConnector. Its type
 * string is the same desktop connector definition the PCI entries use, so the label differs but
 * the connector type is shared. The module metadata attribute references that definition's catalog
 * item.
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
    [ExportItemToCatalog(typeof(NIPCIe4065CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-4065", 1, 4243, 29348)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    [WithModuleMetadata(typeof(desktopConnectorDefinitionCatalogItem), 1, 0)]
    public class NIPCIe4065CatalogItem : ICatalogItemExport<DMMDesktopModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get("NIPCIe4065", DMMSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName);
        public void Build(ICatalogItemBuilder builder)
        {
            var hlHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var pxiModule = hlHelper.CreateRoot(DMMDesktopModuleDAQmxKind.Name, LocalizedStrings.Digital_Multimeter_Device, "NIPCIe4065");
            builder.SetValue(pxiModule, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(pxiModule, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // The first argument is only a label; the type string is the same one the PCI entries
            // pass.
            hlHelper.AddModuleConnector(pxiModule, new SlotConnectorInfo("PCIeConnector", "{http://www.ni.com/DMM.SystemDesign.plugin/SystemModel}desktopConnectorDefinition"));
        }
    }
}
