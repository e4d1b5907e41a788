/*
 * Adds a family of switch modules to the system-design catalog, with one exported class per module
 * model. Each class is found through its ExportItemToCatalog attribute and describes itself
 * through attribute metadata and a static XName in a shared namespace. Build applies the same
 * steps to the builder it is given: it creates a PXI module definition of the
 * SwitchPxiModuleDAQmxKind kind with a localized description and a key string, adds diagnostic
 * support to that definition, and then passes the definition to a new SwitchTopologyHelper
 * together with the topology options the model offers. Only the 2576 class also adds an accessory
 * slot, and it does so before its topologies. Apart from the builder passed into each Build call,
 * the classes share no state.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// Catalog entry for a relay module that offers two topologies. Its four attributes follow the
    /// pattern every class below uses: export registration, hardware identifier values, a
    /// NotDetectable detection setting and hybrid-connector module metadata.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2569CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2569", 1, 4243, 28813)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2569CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The catalog key for this entry, with the local name NIPXI2569. Nothing in the code ties
        /// it to the third argument of BuildPxi1Module, so renaming one of them leaves the other
        /// unchanged.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2569", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// The catalog calls this method with the builder. Every later step works on the
        /// moduleDefinition object returned by the first call.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The kind name, the localized relay-module description and the key string together
            // define the module. The same three-part call appears in every class; only the
            // description and key change.
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_Relay_Module,
                                                           "NIPXI2569");
            // Must follow BuildPxi1Module because it needs the definition that call returns.
            builder.AddDiagnosticSupport(moduleDefinition);

            // A new helper is created on each Build call and wraps the same builder, so its
            // additions go into the same catalog item as the definition.
            var topologyHelper = new SwitchTopologyHelper(builder);
            // The order of the array decides the order in which the options are passed to the
            // helper. Here the relay is offered as either an SPST set or a DPST set.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new[] { PXI2569Topology.X100SPST, PXI2569Topology.X50DPST });
        }
    }

    /// <summary>
    /// Relay module entry that follows the same build sequence as the 2569 class but offers SPDT
    /// and DPDT topology options.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2570CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2570", 1, 4243, 28880)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2570CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2570, placed in the same namespace string used by
        /// every entry in this file.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2570", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the definition, adds diagnostics to it and then attaches the topologies, in the
        /// same order as the other entries.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_Relay_Module,
                                                           "NIPXI2570");
            // Diagnostics are added to the definition just created, not to the builder in general.
            builder.AddDiagnosticSupport(moduleDefinition);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Two topology options. The implicitly typed new[] compiles only because both elements
            // share a common type.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new[] { PXI2570Topology.X40SPDT, PXI2570Topology.X20DPDT });
        }
    }

    /// <summary>
    /// Relay module entry that offers a single topology.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2571CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2571", 1, 4243, 30104)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2571CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2571.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2571", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Same three-step build. The topology list has one element, so the helper receives no
        /// alternative topologies.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_Relay_Module,
                                                           "NIPXI2571");
            builder.AddDiagnosticSupport(moduleDefinition);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // A one-element array. The helper still receives an array, never a single value.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new[] { PXI2571Topology.X66SPDT });
        }
    }

    /// <summary>
    /// Multiplexer module entry with three topology options, using the multiplexer description
    /// instead of the relay one.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2575CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2575", 1, 4243, 28983)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2575CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2575.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2575", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the module definition, then adds diagnostics and topologies to it.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Uses the multiplexer-switch description, which sets it apart from the relay entries
            // above.
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_Multiplexer_Switch_Module,
                                                           "NIPXI2575");
            builder.AddDiagnosticSupport(moduleDefinition);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Declared as TopologyOption[] rather than new[], so the compiler accepts the list
            // whatever the static types of its elements. The trailing comma after the last option
            // is legal in C#.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new TopologyOption[]
                {
                    PXI2575Topology.OneWire196x1Multiplexer,
                    PXI2575Topology.TwoWire98x1Multiplexer,
                    PXI2575Topology.TwoWire95x1Multiplexer,
                });
        }
    }

    /// <summary>
    /// Multiplexer module entry and the only class in the file that declares an accessory slot in
    /// addition to its topologies.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2576CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2576", 1, 4243, 29126)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2576CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2576.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2576", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// This Build first obtains a module helper, then builds the definition and adds
        /// diagnostics, adds the accessory slot, and attaches topologies last.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {

            // Gets the high-level module helper from the builder before the definition exists. It
            // is used only later, once the definition can be passed to it.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Creates the definition that both the accessory slot and the topology helper need, so
            // this call must come before them.
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                           LocalizedStrings.PXI_Multiplexer_Switch_Module,
                                           "NIPXI2576");
            builder.AddDiagnosticSupport(moduleDefinition);


            // Adds a slot named TerminalBlock to the definition. Its arguments are the slot name,
            // the value 0, a list of allowed entries holding only NITB2676, and a localized label.
            // Adding another accepted accessory means extending that array.
            moduleHelper.AddAccessorySlot(moduleDefinition,
                                        "TerminalBlock",
                                        0,
                                        new[] { "NITB2676" },
                                        LocalizedStrings.Terminal_Block);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Six options, including Independent alongside the multiplexer arrangements. The
            // explicit TopologyOption[] element type is used here as well.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new TopologyOption[]
                {
                    PXI2576Topology.TwoWire64x1Multiplexer,
                    PXI2576Topology.TwoWireDual32x1Multiplexer,
                    PXI2576Topology.TwoWireOctal8x1Multiplexer,
                    PXI2576Topology.TwoWireQuad16x1Multiplexer,
                    PXI2576Topology.TwoWireSixteen4x1Multiplexer,
                    PXI2576Topology.Independent,
                });
        }
    }
    
    /// <summary>
    /// Multiplexer module entry with four topology options, both one-wire and two-wire, plus
    /// Independent.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2584CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2584", 1, 4243, 29115)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2584CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2584.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2584", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Follows the standard sequence; nothing is added between diagnostics and topologies.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_Multiplexer_Switch_Module,
                                                           "NIPXI2584");
            builder.AddDiagnosticSupport(moduleDefinition);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Mixes one-wire and two-wire multiplexer options in one list, typed as
            // TopologyOption[].
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new TopologyOption[]
                {
                    PXI2584Topology.OneWire12x1Multiplexer,
                    PXI2584Topology.OneWireDual6x1Multiplexer,
                    PXI2584Topology.TwoWire6x1Multiplexer,
                    PXI2584Topology.Independent,
                });
        }
    }
    
    /// <summary>
    /// Multiplexer module entry with a single one-wire topology.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2585CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2585", 1, 4243, 28988)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2585CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2585.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2585", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Standard three-step build.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_Multiplexer_Switch_Module,
                                                           "NIPXI2585");
            builder.AddDiagnosticSupport(moduleDefinition);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // A single topology option, given as an implicitly typed one-element array.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new[] { PXI2585Topology.OneWire10x1Multiplexer });
        }
    }

    /// <summary>
    /// Relay module entry with SPST and DPST options, in the same shape as the 2569 class.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2586CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2586", 1, 4243, 28989)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2586CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2586.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2586", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Standard three-step build that uses the relay description.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_Relay_Module,
                                                           "NIPXI2586");
            builder.AddDiagnosticSupport(moduleDefinition);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Offers the relay as either an SPST set or a DPST set.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new[] { PXI2586Topology.X10SPST, PXI2586Topology.X5DPST });
        }
    }
     
    /// <summary>
    /// Entry in the RF multiplexer group, the first class here that uses the RF multiplexer
    /// description.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2590CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2590", 1, 4243, 36960)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2590CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2590.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2590", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Standard three-step build.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Same kind name as every other entry; only the description and the key string change.
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_RF_Multiplexer_Switch_Module,
                                                          "NIPXI2590");
            builder.AddDiagnosticSupport(moduleDefinition);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // A single one-wire multiplexer option.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new[] { PXI2590Topology.OneWire4x1Multiplexer });
         }
    }

    /// <summary>
    /// RF multiplexer entry built the same way as the 2590 class, but with its own topology type.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2591CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2591", 1, 4243, 36976)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2591CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2591.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2591", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Standard three-step build.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_RF_Multiplexer_Switch_Module,
                                                          "NIPXI2591");
            builder.AddDiagnosticSupport(moduleDefinition);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // One option, taken from this model's own topology type rather than reused from the
            // 2590 class.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new[] { PXI2591Topology.OneWire4x1Multiplexer });
        }
    }
    
    /// <summary>
    /// RF multiplexer entry with five topology options, including terminated variants and
    /// Independent.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2593CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2593", 1, 4243, 28707)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2593CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2593.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2593", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Standard three-step build with the longest RF topology list in the file.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_RF_Multiplexer_Switch_Module,
                                                          "NIPXI2593");
            builder.AddDiagnosticSupport(moduleDefinition);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Typed as TopologyOption[]. Unlike the 2575 and 2576 lists, it has no trailing comma,
            // which makes no difference to the compiled result.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new TopologyOption[]
                {
                    PXI2593Topology.OneWire16x1Multiplexer,
                    PXI2593Topology.OneWireDual8x1Multiplexer,
                    PXI2593Topology.OneWire8x1TerminatedMultiplexer,
                    PXI2593Topology.OneWireDual4x1TerminatedMultiplexer,
                    PXI2593Topology.Independent
                });
          }
    }

    /// <summary>
    /// RF multiplexer entry with a single topology.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2594CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2594", 1, 4243, 29093)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2594CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2594.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2594", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Standard three-step build.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_RF_Multiplexer_Switch_Module,
                                                           "NIPXI2594");
            builder.AddDiagnosticSupport(moduleDefinition);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // One option, named Single4x1Multiplexer in this model's topology type.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new[] { PXI2594Topology.Single4x1Multiplexer });
        }
    }
    
    /// <summary>
    /// RF multiplexer entry built the same way as the 2594 class.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2595CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2595", 1, 4243, 29095)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2595CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2595.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2595", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Standard three-step build.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_RF_Multiplexer_Switch_Module,
                                                          "NIPXI2595");
            builder.AddDiagnosticSupport(moduleDefinition);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // One option from this model's own topology type.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new[] { PXI2595Topology.Single4x1Multiplexer });
        }
    }

    /// <summary>
    /// RF multiplexer entry whose module metadata passes 2 rather than the 1 used by most entries.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2596CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2596", 1, 4243, 29097)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 2, 0)]
    public class NIPXI2596CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2596.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2596", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Standard three-step build, written without a blank line between diagnostics and
        /// topologies.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_RF_Multiplexer_Switch_Module,
                                                          "NIPXI2596");
            builder.AddDiagnosticSupport(moduleDefinition);
            var topologyHelper = new SwitchTopologyHelper(builder);
            // A single dual-multiplexer option.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new[] { PXI2596Topology.Dual6x1Multiplexer });
        }
    }
    
    /// <summary>
    /// RF multiplexer entry whose module metadata passes 3, the largest first value in this file.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2597CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2597", 1, 4243, 29098)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 3, 0)]
    public class NIPXI2597CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2597.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2597", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Standard three-step build.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_RF_Multiplexer_Switch_Module,
                                                          "NIPXI2597");
            builder.AddDiagnosticSupport(moduleDefinition);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // A single terminated-multiplexer option.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new[] { PXI2597Topology.Single6x1TerminatedMultiplexer });
        }
    }

    /// <summary>
    /// Entry that uses the transfer-switch description and, like the 2596 class, passes 2 in its
    /// module metadata.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2598CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2598", 1, 4243, 29099)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 2, 0)]
    public class NIPXI2598CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Catalog key with the local name NIPXI2598.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2598", "http://www.catalog.example/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Standard three-step build and the last entry in the file.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The only call in the file that uses the transfer-switch description.
            var moduleDefinition = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name,
                                                           LocalizedStrings.PXI_Transfer_Switch_Module,
                                                          "NIPXI2598");
            builder.AddDiagnosticSupport(moduleDefinition);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // A single DualTransfer option.
            topologyHelper.AddTopologyPropertiesForDevice(moduleDefinition, new[] { PXI2598Topology.DualTransfer });
         }
    }


}
