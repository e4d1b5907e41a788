/*
 * Registers three PXI Express switch modules in the catalog. Each is a class whose attributes
 * carry hardware identity and module metadata, and whose Build method creates the module process,
 * adds diagnostic support and attaches a topology list. Every Build follows the same order: it
 * creates the module process first, because the later calls take it as their target.
 * SwitchTopologyHelper then stores the options on that process and makes the first listed option
 * the configured topology. The first two modules are built with the CA4 switch kind and the third
 * with the DAQmx kind.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// The hardware identifier pairs the vendor and model strings with numeric identifiers, and
    /// detection is set to None here, whereas the terminal block items use device enumeration.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec2747CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2747", 1, 0x1093, 0x7768)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2747CatalogItem : ICatalogItemExport<SwitchPxiModuleCA4Kind>
    {
        public static readonly XName Name = XName.Get("JalmeTec2747", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);

        //Dual8x1 Multiplexer
        public void Build(ICatalogItemBuilder builder)
        {
            IProcess device = builder.BuildPxieModule(SwitchPxiModuleCA4Kind.Name, LocalizedStrings.PXI_Multiplexer_Switch_Module, "JalmeTec2747");

            builder.AddDiagnosticSupport(device);

            SwitchTopologyHelper topologyPopulator = new SwitchTopologyHelper(builder);

            // With a single option passed, that option is both the whole option list and the
            // configured topology.
            topologyPopulator.AddTopologyPropertiesForDevice(device,
                PXI2747Topology.Dual8x1Multiplexer
            );
        }
    }
    [ExportItemToCatalog(typeof(JalmeTec2748CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2748", 1, 0x1093, 0x7769)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2748CatalogItem : ICatalogItemExport<SwitchPxiModuleCA4Kind>
    {
        public static readonly XName Name = XName.Get("JalmeTec2748", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);

        //Single16x1 Multiplexer
        public void Build(ICatalogItemBuilder builder)
        {
            IProcess device = builder.BuildPxieModule(SwitchPxiModuleCA4Kind.Name, LocalizedStrings.PXI_Multiplexer_Switch_Module, "JalmeTec2748");

            builder.AddDiagnosticSupport(device);

            SwitchTopologyHelper topologyPopulator = new SwitchTopologyHelper(builder);

            topologyPopulator.AddTopologyPropertiesForDevice(device,
                PXI2748Topology.Single16x1Multiplexer
            );
        }
    }

    [ExportItemToCatalog(typeof(JalmeTec2790CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2790", 1, 0x1093, 0x764B)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2790CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec2790", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);

        //Independent Switches
        public void Build(ICatalogItemBuilder builder)
        {
            // Unlike the two modules above, this one is built with the DAQmx kind and labelled
            // with the transfer-switch resource string.
            IProcess device = builder.BuildPxieModule(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Transfer_Switch_Module, "JalmeTec2790");

            builder.AddDiagnosticSupport(device);

            SwitchTopologyHelper topologyPopulator = new SwitchTopologyHelper(builder);

            topologyPopulator.AddTopologyPropertiesForDevice(device,
                PXI2790Topology.Independent
            );
        }
    }
}
