/*
 * Builds, for a given composable part definition, a fixed list of MEF export definitions, one
 * static method per set of exports. Each method takes the part as @as (the @ lets the keyword as
 * serve as a parameter name), creates a new array and fills it with one or two entries. Each entry
 * comes from passing the part and an argument list to CachingStub0.CreateExportDefinition. Every
 * argument list alternates string keys and values: ContractName, a nested Metadata list, and an
 * Accessors number, plus MembertType in auu. The methods share no state, can be called in any
 * order, and each call returns a freshly built array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns one export under the envoy service factory contract. Its ProvidedInterface array
    /// holds two strings: the first is a single comma-joined list of seven type names, the second
    /// is one name. The list is kept as one element here and is not split. It binds by keyword to
    /// the outside-single-cycle-loop model and is the only method in this file with
    /// ExcludedIfKeywords, which names palette documents.
    /// </summary>
    internal static IEnumerable<ExportDefinition> auq(ComposablePartDefinition @as)
    {
        // Metadata goes through f with five key-value pairs, and the outer call goes through d
        // with three. Across this file, b, c, d, e and f are always called with one, two, three,
        // four and five pairs, so keep that match when a pair is added or removed. ImmediateBind
        // is passed as a one-element bool array, unlike the plain scalars in avf and avq.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new String[] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToKeywords", new String[] { "NationalInstruments.LabVIEW.FPGA.OutsideSingleCycleLoop.Moc" }, "ExcludedIfKeywords", new String[] { "NationalInstruments.SourceModel.PaletteDocument" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556922)) };
    }
    /// <summary>
    /// Returns one factory export whose metadata lists only the targeted envoy initialization
    /// interface. It binds to two target keywords, the in-process simulation target and the
    /// in-process target. It has no ImmediateBind pair, so its metadata has three pairs and uses d.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aur(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new String[] { "NationalInstruments.SourceModel.Envoys.ITargetedEnvoyInitialization" }, "BindsToKeywords", new String[] { "InProcessFPGASimulationTarget", "InProcessFPGATarget" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556923)) };
    }
    /// <summary>
    /// Carries the same two-string ProvidedInterface value as auq but binds to the
    /// inside-single-cycle-loop model keyword. With no exclusion keyword its metadata drops to four
    /// pairs, so it goes through e instead of f.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aus(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new String[] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToKeywords", new String[] { "NationalInstruments.LabVIEW.FPGA.InsideSingleCycleLoop.Moc" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556931)) };
    }
    /// <summary>
    /// Returns a plain export whose contract name and ExportTypeIdentity are the same type name,
    /// the target syntax node checker. Nothing else is in the metadata, hence the one-pair b call.
    /// auv, auw, avc and avg follow the same pattern.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aut(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Compiler.TargetSyntaxNodeChecker", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Compiler.TargetSyntaxNodeChecker"), "Accessors", 33556940)) };
    }
    /// <summary>
    /// The only method whose outer list adds a MembertType key, set to MemberTypes.Method, which is
    /// why System.Reflection is imported. Its ExportTypeIdentity is a method signature taking an
    /// element-create-info argument rather than a type name. Both entries share the same metadata
    /// and Accessors number and differ only in ContractName. That makes one member available under
    /// an export definition factory contract and under an XML parser factory contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> auu(ComposablePartDefinition @as)
    {
        // Both entries repeat ModelDefinitionType, XmlLocalName and XmlNamespace by hand. Changing
        // the local name or namespace in one entry without the other would leave the two contracts
        // describing different XML elements.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("ModelDefinitionType", "InProcessFPGATarget", "XmlLocalName", new String[] { "InProcessFPGATarget" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100689013)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("ModelDefinitionType", "InProcessFPGATarget", "XmlLocalName", new String[] { "InProcessFPGATarget" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100689013)) };
    }
    /// <summary>
    /// Plain export for the hardware syntax node checker type named in the string, with matching
    /// contract name and type identity and no other metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> auv(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Compiler.Hardware.AndromedaSyntaxNodeChecker", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Compiler.Hardware.AndromedaSyntaxNodeChecker"), "Accessors", 33556984)) };
    }
    /// <summary>
    /// Plain export for the data comms simulation plugin contract, built the same way as aut with a
    /// single ExportTypeIdentity pair.
    /// </summary>
    internal static IEnumerable<ExportDefinition> auw(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataComms.Compiler.IDataCommsSimulationPlugin", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataComms.Compiler.IDataCommsSimulationPlugin"), "Accessors", 33557078)) };
    }
    /// <summary>
    /// Returns two entries with the same Accessors number but different contracts, property node
    /// decomposition and property node type propagation. One member is thus reachable by either
    /// contract, and the array lists decomposition first.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aux(ComposablePartDefinition @as)
    {
        // Each entry carries its own ExportTypeIdentity equal to its own contract name, so the two
        // metadata lists differ even though the Accessors value is shared.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition"), "Accessors", 33557137)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.SemanticAnalysis.IPropertyNodeTypePropagation", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Compiler.SemanticAnalysis.IPropertyNodeTypePropagation"), "Accessors", 33557137)) };
    }
    /// <summary>
    /// Binds with ImmediateBind to the HLS model keyword. It provides function execution, execution
    /// and document locking interfaces, again as one comma-joined string followed by the separate
    /// targeted-binding interface name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> auy(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new String[] { "NationalInstruments.Compiler.IFunctionExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToKeywords", new String[] { "NationalInstruments.LabVIEW.FPGA.HLS.Moc" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33557190)) };
    }
    /// <summary>
    /// Export for the linking message handler contract, with CreationPolicy.Shared under the key
    /// MEF reads as the part creation policy, which asks for one shared instance per container.
    /// </summary>
    internal static IEnumerable<ExportDefinition> auz(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.ILinkingMessageHandler", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Compiler.ILinkingMessageHandler", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33557223)) };
    }
    /// <summary>
    /// Uses the same keyword and ImmediateBind flag as auy but provides the compiler-service list
    /// seen in auq and aus. The two remain separate exports with distinct Accessors numbers, so
    /// each can be changed alone.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ava(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new String[] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToKeywords", new String[] { "NationalInstruments.LabVIEW.FPGA.HLS.Moc" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33557333)) };
    }
    /// <summary>
    /// Provides targeted envoy initialization like aur, but binds by keyword to the algorithm
    /// integration model definition instead of the two in-process targets.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avb(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new String[] { "NationalInstruments.SourceModel.Envoys.ITargetedEnvoyInitialization" }, "BindsToKeywords", new String[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.AlgorithmIntegrationModelDefinition" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33557334)) };
    }
    /// <summary>
    /// Plain export for the HLS cache manager contract, with the same single-pair metadata as aut.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avc(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Compiler.Hls.IHlsCacheManager", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Compiler.Hls.IHlsCacheManager"), "Accessors", 33557347)) };
    }
    /// <summary>
    /// Here the contract name is a short plain word, while ExportTypeIdentity names the third-party
    /// IP license manager interface. An import must match by that contract name, not by the
    /// interface's full name. Shared asks for one instance per container.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avd(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "VivadoIPLicenseManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Compiler.Simulation.IThirdPartyIPLicenseManager", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33557920)) };
    }
    /// <summary>
    /// Provides the debug target interface to the two in-process target keywords, the same pair
    /// used by aur. avf below is the export of a debug target itself.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ave(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new String[] { "NationalInstruments.ExecutionFramework.IDebugTarget" }, "BindsToKeywords", new String[] { "InProcessFPGASimulationTarget", "InProcessFPGATarget" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33557921)) };
    }
    /// <summary>
    /// Debug target export for the simulation target model, with UserFriendlyName FPGA and
    /// DefaultDefaultWeighting passed as a plain int zero. NonShared asks MEF for a new instance
    /// each time the export is requested, so no state carries over between requests.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avf(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ExecutionFramework.IDebugTarget", "Metadata", StandardDictionaryGeneratorStub.f("TargetModel", "InProcessFPGASimulationTarget", "UserFriendlyName", "FPGA", "DefaultDefaultWeighting", 0, "ExportTypeIdentity", "NationalInstruments.ExecutionFramework.IDebugTarget", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33557922)) };
    }
    /// <summary>
    /// Plain export for the simulation DLL cache manager contract, with matching contract name and
    /// type identity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avg(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Compiler.Simulation.ISimulationDllCacheManager", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Compiler.Simulation.ISimulationDllCacheManager"), "Accessors", 33557929)) };
    }
    /// <summary>
    /// Build-queue job factory tagged with JobTypeIdentifier "Bitfile". avr exports the matching
    /// view-model factory with the same identifier, so a change to one string should be mirrored in
    /// the other.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avh(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory", "Metadata", StandardDictionaryGeneratorStub.c("JobTypeIdentifier", "Bitfile", "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory"), "Accessors", 33558158)) };
    }
    /// <summary>
    /// Immediate-bind envoy service that binds by model definition type to ProjectSettings rather
    /// than by keyword. Its ProvidedInterface lists two separate names with no comma-joined entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avi(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new String[] { "NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IImmediateBindService" }, "BindsToModelDefinitionType", new String[] { "ProjectSettings" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33558161)) };
    }
    /// <summary>
    /// Shared export for the bitfile job factory. The contract name equals the type identity, and
    /// one instance per container is requested.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avj(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.CompileClient.Modeling.IBitfileJobFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.CompileClient.Modeling.IBitfileJobFactory", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33558179)) };
    }
    /// <summary>
    /// Shared export for the bitfile manager, built exactly like avj apart from the type name and
    /// Accessors number.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avk(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.CompileClient.Modeling.IFpgaBitfileManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.CompileClient.Modeling.IFpgaBitfileManager", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33558181)) };
    }
    /// <summary>
    /// Shared export for the compilation result manager, following the same two-pair c pattern as
    /// avj and avk.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avl(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.CompileClient.Modeling.ICompilationResultManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.CompileClient.Modeling.ICompilationResultManager", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33558208)) };
    }
    /// <summary>
    /// Binds by model definition type to the bitfile model definition and provides three
    /// project-explorer interfaces. These are written as three separate array elements, not one
    /// comma-joined string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avm(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new String[] { "NationalInstruments.ProjectExplorer.IProjectItemInfo", "NationalInstruments.ProjectExplorer.IProjectItemFileSupport", "NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems" }, "BindsToModelDefinitionType", new String[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33558236)) };
    }
    /// <summary>
    /// Metadata is identical to avi pair for pair, including ImmediateBind and ProjectSettings.
    /// Only the Accessors number differs, and that number is what keeps the two exports distinct.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avn(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new String[] { "NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IImmediateBindService" }, "BindsToModelDefinitionType", new String[] { "ProjectSettings" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33558238)) };
    }
    /// <summary>
    /// The timing violation window envoy service is NonShared, so each request yields a new
    /// instance. The window model exported by avp is Shared, so the two have different lifetimes.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avo(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.CompileClient.Modeling.TimingViolationWindowEnvoyService", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.CompileClient.Modeling.TimingViolationWindowEnvoyService", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33558239)) };
    }
    /// <summary>
    /// Shared export for the timing violation window model. It is one instance per container, in
    /// contrast to the NonShared service in avo.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avp(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.CompileClient.Modeling.ITimingViolationWindowModel", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.CompileClient.Modeling.ITimingViolationWindowModel", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33558241)) };
    }
    /// <summary>
    /// User preferences provider whose metadata passes Image as null, Weight as the double 0.6 and
    /// HasIncompleteFeatureToggles as a plain false. These scalars are not wrapped in arrays the
    /// way ImmediateBind is elsewhere.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avq(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IUserPreferencesProvider", "Metadata", StandardDictionaryGeneratorStub.e("Image", null, "Weight", 0.6, "HasIncompleteFeatureToggles", false, "ExportTypeIdentity", "NationalInstruments.Shell.IUserPreferencesProvider"), "Accessors", 33558294)) };
    }
    /// <summary>
    /// View-model counterpart of avh, keyed by the same "Bitfile" JobTypeIdentifier, with no
    /// creation policy pair, so its metadata has two pairs and uses c.
    /// </summary>
    internal static IEnumerable<ExportDefinition> avr(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.Components.BuildQueue.ViewModel.IBuildQueueJobViewModelFactory", "Metadata", StandardDictionaryGeneratorStub.c("JobTypeIdentifier", "Bitfile", "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.BuildQueue.ViewModel.IBuildQueueJobViewModelFactory"), "Accessors", 33558296)) };
    }
}
