/*
 * Supplies MEF export definitions for composable parts. Each method takes a
 * ComposablePartDefinition and returns an array of ExportDefinition objects, each built by
 * CachingStub0.CreateExportDefinition from three name/value pairs: a contract name, a metadata set
 * and an integer Accessors value. The methods share no state and need no call order. Every call
 * builds a new array, and partDefinition is passed through unchanged to each export. In every
 * metadata set, ExportTypeIdentity repeats the contract name; MEF compares that key with an
 * import's required type when matching.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns two exports, the only method here with more than one. Both describe the same FPGA IP
    /// component subtype: one under the IComponentSubtype interface contract and one under the
    /// HlsComponentSubtype contract, so importers of either type can find it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ComponentSubtypeExports(ComposablePartDefinition partDefinition)
    {
        // The two metadata sets match pair for pair except for ExportTypeIdentity, and both
        // exports carry Accessors 33555858, so an edit to Identifier, ComponentType or
        // HideFromExplicitComponents must be made in both. CreationPolicy.Shared tells MEF to keep
        // one instance per container rather than create one per import.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", "Metadata", StandardDictionaryGeneratorStub.f("Identifier", "FPGA IP", "ComponentType", NationalInstruments.MocCommon.Components.SourceModel.ComponentType.FpgaIp, "HideFromExplicitComponents", true, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555858)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.SourceModel.HlsComponentSubtype", "Metadata", StandardDictionaryGeneratorStub.f("Identifier", "FPGA IP", "ComponentType", NationalInstruments.MocCommon.Components.SourceModel.ComponentType.FpgaIp, "HideFromExplicitComponents", true, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.HlsComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555858)) };
    }
    /// <summary>
    /// Registers an envoy service factory bound to the IP integration model definition.
    /// IPIntegrationProjectItemInfoExports binds the same model type but provides a different
    /// interface.
    /// </summary>
    internal static IEnumerable<ExportDefinition> IPIntegrationFileServiceExports(ComposablePartDefinition partDefinition)
    {
        // ProvidedInterface holds a single string in which IReferencedFileService and
        // IDirtyStateNotificationService are joined by a comma, so that array has one element, not
        // two. SharedResourceCollectionExports instead lists its two names as separate elements.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555859)) };
    }
    /// <summary>
    /// Provides IProjectItemInfo for the same IP integration model definition used two methods
    /// above. Its Accessors value, 33555862, differs from that export's 33555859.
    /// </summary>
    internal static IEnumerable<ExportDefinition> IPIntegrationProjectItemInfoExports(ComposablePartDefinition partDefinition)
    {
        // The metadata has three pairs, like the file service export: ProvidedInterface and
        // BindsToModelDefinitionType as one-element string arrays, then ExportTypeIdentity as a
        // plain string.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.ProjectExplorer.IProjectItemInfo" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555862)) };
    }
    /// <summary>
    /// The only envoy factory here with two model definition types, the virtual instrument and its
    /// protected form; both names sit in one BindsToModelDefinitionType array of this single
    /// export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> MirroringEnvoysExports(ComposablePartDefinition partDefinition)
    {
        // IInitializeMirroringEnvoys is the sole provided interface. Adding another model type
        // means adding a string to the second array, while the contract and Accessors 33555864
        // stay as they are.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IInitializeMirroringEnvoys" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", "NationalInstruments.LabVIEW.VI.Modeling.ProtectedVirtualInstrument" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555864)) };
    }
    /// <summary>
    /// Exports an envoy service factory for the clock-driven logic model definition that provides a
    /// palette content generator.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ClockDrivenLogicPaletteExports(ComposablePartDefinition partDefinition)
    {
        // As in IPIntegrationFileServiceExports, the two provided type names share one
        // comma-joined string inside a one-element array; here they are
        // ComponentItemPaletteContentGenerator and EnvoyService.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.MocCommon.SourceModel.ComponentItemPaletteContentGenerator,NationalInstruments.SourceModel.Envoys.EnvoyService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555866)) };
    }
    /// <summary>
    /// Registers an IProcessServiceBuilder export, keyed by an associated namespace string rather
    /// than by a model definition type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> SystemModelProcessServiceExports(ComposablePartDefinition partDefinition)
    {
        // AssociatedNamespaces holds one namespace string, and IsRestrictedToInternalNamespaces is
        // false. This method and ComponentSubtypeExports are the only ones here that set
        // CreationPolicy.Shared.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555869)) };
    }
    /// <summary>
    /// Binds an envoy service factory to SharedResourceCollection, the only binding type in this
    /// file given as a bare name rather than a dotted, fully qualified one.
    /// </summary>
    internal static IEnumerable<ExportDefinition> SharedResourceCollectionExports(ComposablePartDefinition partDefinition)
    {
        // The only metadata here with ImmediateBind; its bool array has one entry, true, the same
        // length as the one-element binding type array. It is also the only envoy export that
        // lists two provided interfaces, EnvoyService and IBindOnTargetedService, as separate
        // elements.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToModelDefinitionType", new string[] { "SharedResourceCollection" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555870)) };
    }
    /// <summary>
    /// One of four string resource provider exports in this file, each naming the resource
    /// dictionary it supplies; this one names ExternalIPModelDefinition_Messages.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExternalIPMessagesExports(ComposablePartDefinition partDefinition)
    {
        // The metadata has just two pairs, ResourceDictionary and ExportTypeIdentity, the same
        // shape as FpgaTargetErrorsExports and HlsErrorsExports.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "ExternalIPModelDefinition_Messages", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", 33555891)) };
    }
    /// <summary>
    /// String resource provider for the persisted error codes dictionary, the only one of the four
    /// providers that adds a third metadata pair.
    /// </summary>
    internal static IEnumerable<ExportDefinition> PersistedErrorCodesExports(ComposablePartDefinition partDefinition)
    {
        // SupportsCompileAssertNode set to true is the extra pair. In this file, calls pass b, c,
        // d, e and f one to five name/value pairs respectively, so this three-pair set goes
        // through d where the two-pair providers use c.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.d("ResourceDictionary", "NationalInstruments.Fpga.Dfir.PersistedErrorCodes", "SupportsCompileAssertNode", true, "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", 33555894)) };
    }
    /// <summary>
    /// Supplies the FpgaTargetErrors string dictionary with the two-pair metadata shape.
    /// </summary>
    internal static IEnumerable<ExportDefinition> FpgaTargetErrorsExports(ComposablePartDefinition partDefinition)
    {
        // Only the ResourceDictionary name and the Accessors value, 33555994, set this export
        // apart from HlsErrorsExports.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "FpgaTargetErrors", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", 33555994)) };
    }
    /// <summary>
    /// First of thirty decomposition plugin factory exports. Every one uses the same contract,
    /// carries ExportTypeIdentity as its only metadata, and differs from the rest only in its
    /// Accessors value, here 33556107.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports1(ComposablePartDefinition partDefinition)
    {
        // With a single metadata pair the call uses b. An importer on this contract that requires
        // any other metadata key finds nothing to match here.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556107)) };
    }
    /// <summary>
    /// Placed between the first and second decomposition factories, this is the fourth string
    /// resource provider, supplying the HlsErrors dictionary.
    /// </summary>
    internal static IEnumerable<ExportDefinition> HlsErrorsExports(ComposablePartDefinition partDefinition)
    {
        // Same two-pair metadata as FpgaTargetErrorsExports; Accessors is 33556145.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "HlsErrors", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", 33556145)) };
    }
    /// <summary>
    /// Second decomposition factory, Accessors 33556194; everything else is identical to
    /// DecompositionPluginFactoryExports1.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports2(ComposablePartDefinition partDefinition)
    {
        // Because these bodies are otherwise identical, the Accessors integer is the only place to
        // look when telling two of these exports apart.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556194)) };
    }
    /// <summary>
    /// Third decomposition factory, Accessors 33556196.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports3(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556196)) };
    }
    /// <summary>
    /// Fourth decomposition factory, Accessors 33556258, with the same single-pair metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports4(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556258)) };
    }
    /// <summary>
    /// Fifth decomposition factory, Accessors 33556260.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports5(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556260)) };
    }
    /// <summary>
    /// Sixth decomposition factory, Accessors 33556262.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports6(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556262)) };
    }
    /// <summary>
    /// Seventh decomposition factory, Accessors 33556264.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports7(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556264)) };
    }
    /// <summary>
    /// Eighth decomposition factory, Accessors 33556266.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports8(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556266)) };
    }
    /// <summary>
    /// Ninth decomposition factory, Accessors 33556268.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports9(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556268)) };
    }
    /// <summary>
    /// Tenth of the thirty decomposition factories, Accessors 33556270.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports10(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556270)) };
    }
    /// <summary>
    /// Eleventh decomposition factory, Accessors 33556272.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports11(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556272)) };
    }
    /// <summary>
    /// Twelfth decomposition factory, Accessors 33556274.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports12(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556274)) };
    }
    /// <summary>
    /// Thirteenth decomposition factory, Accessors 33556276.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports13(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556276)) };
    }
    /// <summary>
    /// Fourteenth decomposition factory, Accessors 33556278.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports14(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556278)) };
    }
    /// <summary>
    /// Fifteenth decomposition factory, Accessors 33556279.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports15(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556279)) };
    }
    /// <summary>
    /// Sixteenth decomposition factory, Accessors 33556281.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports16(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556281)) };
    }
    /// <summary>
    /// Seventeenth decomposition factory, Accessors 33556284.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports17(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556284)) };
    }
    /// <summary>
    /// Eighteenth decomposition factory, Accessors 33556288.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports18(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556288)) };
    }
    /// <summary>
    /// Nineteenth decomposition factory, Accessors 33556289.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports19(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556289)) };
    }
    /// <summary>
    /// Twentieth decomposition factory, Accessors 33556291.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports20(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556291)) };
    }
    /// <summary>
    /// Twenty-first decomposition factory, Accessors 33556293.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports21(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556293)) };
    }
    /// <summary>
    /// Twenty-second decomposition factory, Accessors 33556294.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports22(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556294)) };
    }
    /// <summary>
    /// Twenty-third decomposition factory, Accessors 33556296.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports23(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556296)) };
    }
    /// <summary>
    /// Twenty-fourth decomposition factory, Accessors 33556298.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports24(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556298)) };
    }
    /// <summary>
    /// Twenty-fifth decomposition factory, Accessors 33556300.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports25(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556300)) };
    }
    /// <summary>
    /// Twenty-sixth decomposition factory, Accessors 33556302.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports26(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556302)) };
    }
    /// <summary>
    /// Twenty-seventh decomposition factory, Accessors 33556304.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports27(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556304)) };
    }
    /// <summary>
    /// Twenty-eighth decomposition factory, Accessors 33556306.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports28(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556306)) };
    }
    /// <summary>
    /// Twenty-ninth decomposition factory, Accessors 33556308.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports29(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556308)) };
    }
    /// <summary>
    /// Last of the thirty decomposition factories, Accessors 33556310. Like every method here, it
    /// returns a newly allocated one-element array on each call.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DecompositionPluginFactoryExports30(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", 33556310)) };
    }
}
