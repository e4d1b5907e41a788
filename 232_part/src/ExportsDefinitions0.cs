/*
 * Supplies MEF export definitions, one static method per composable part, so a composition
 * container can learn each part's contracts and metadata. Each method receives the
 * ComposablePartDefinition that owns the exports. For each export it passes that part, plus a
 * key/value description, to CachingStub0.CreateExportDefinition. Every description carries
 * ContractName, Metadata and Accessors, and method and nested-type exports add MembertType. The
 * class has no fields, so the methods share no state, can be called in any order, and build a new
 * array and new definitions on every call.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
/// <summary>
/// Metadata and export descriptions are passed as alternating string keys and values. In every call
/// here, b receives one pair, c two, d three, e four and i eight. A key added to or removed from a
/// description therefore changes which of these helpers that call site uses. Accessors is always
/// cast to object, and Metadata is always the result of a nested helper call rather than a literal.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// Describes one envoy service factory that lists two ProvidedInterface strings, binds to the
    /// ProjectSettings model definition type and sets ImmediateBind. Keys that can hold several
    /// values are written as arrays even with one element, such as the single true in
    /// ImmediateBind. bx and ck use the same shape. In all three, IImmediateBindService sits in
    /// ProvidedInterface alongside ImmediateBind true, so keep the two together when editing any of
    /// them.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ba(ComposablePartDefinition part)
    {
        // The first ProvidedInterface element holds two type names joined by a comma inside a
        // single string. The array therefore has two elements, not three, and splitting that
        // string would change the count.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]
            {
                "NationalInstruments.MultiTargetTarget.Compiler.MultiTargetCompilerService,NationalInstruments.SourceModel.Envoys.EnvoyService",
                "NationalInstruments.SourceModel.Envoys.IImmediateBindService"
            }, "BindsToModelDefinitionType", new string[]
            {
                "ProjectSettings"
            }, "ImmediateBind", new bool[]
            {
                true
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554435))
        };
    }

    /// <summary>
    /// Describes one feature toggles provider whose metadata covers fourteen toggles as parallel
    /// arrays. The element at the same index in FeatureCategory, FeatureName,
    /// FeatureTogglePreferenceName, RequiredFeatureToggles, EnabledAtReadiness and
    /// UserVisibleAtReadiness belongs to the same toggle. Adding, removing or reordering a toggle
    /// means editing all six arrays at the same position, or every later toggle's values shift onto
    /// its neighbour.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bb(ComposablePartDefinition part)
    {
        // Index 1 traces to category Compiler, name "Enable built application debugging",
        // preference NI.Compiler.FeatureToggles.BuiltApplicationDebugging, no required toggles,
        // EnabledAtReadiness 0 and UserVisibleAtReadiness 2. Index 0 has a null category and name
        // but still has a preference name and readiness values. Only indices 1, 5, 6 and 9 have
        // EnabledAtReadiness 0; the other ten have -1. Every UserVisibleAtReadiness is 2, every
        // RequiredFeatureToggles entry is an empty string array, and Weight is the double 0d.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.i("Weight", 0d, "FeatureCategory", new string[]
            {
                null,
                "Compiler",
                "Compiler",
                "Compiler",
                "Compiler",
                "Compiler",
                "Compiler",
                "Compiler",
                "Compiler",
                "Compiler",
                "Application/Library editor",
                "Application/Library editor",
                "Compiler",
                "Compiler"
            }, "FeatureName", new string[]
            {
                null,
                "Enable built application debugging",
                "Enable flexible scheduling of reflection work",
                "Enable transacted reflections on background threads",
                "Enable non-transacted reflections on background threads",
                "Enable feature that kicks off a Semantic Analysis when a document is opened",
                "Enable feature using new dependencies for user defined classes",
                "Enable compiling Placeholder Nodes as passthroughs",
                "Sanity check typedef signature dependencies",
                "Optimize serialization of SolvaNia using custom type serializers",
                "Enable component eager compile and member dependencies",
                "Allow export of classes from Glls",
                "Enable component name lookup",
                "Treats compile time errors for missing libraries as warnings instead"
            }, "FeatureTogglePreferenceName", new string[]
            {
                "NI.Compiler.FeatureToggles.ClassDottedProperties",
                "NI.Compiler.FeatureToggles.BuiltApplicationDebugging",
                "NI.Compiler.FeatureToggles.FlexibleReflectionScheduling",
                "NI.Compiler.FeatureToggles.TransactedReflectionsOnBackgroundThread",
                "NI.Compiler.FeatureToggles.NonTransactedReflectionsOnBackgroundThread",
                "NI.Compiler.FeatureToggles.SemanticAnalysisOnPriorityChanged",
                "NI.Compiler.FeatureToggles.UserDefinedClassDependencies",
                "NI.Compiler.FeatureToggles.PlaceholderNodeCompile",
                "NI.Compiler.FeatureToggles.SanityCheckTypeDefinitionDependenciesTransform",
                "NI.Compiler.FeatureToggles.CustomDataTypeSerialization",
                "NI.Compiler.FeatureToggles.ComponentEagerCompileAndMemberDependencies",
                "NI.Compiler.FeatureToggles.ExportClassesFromGlls",
                "NI.Compiler.FeatureToggles.ComponentNameCache",
                "NI.Compiler.FeatureToggles.TreatNativeLibraryLoadErrorsAsWarnings"
            }, "RequiredFeatureToggles", new IEnumerable<string>[]
            {
                new string[0],
                new string[0],
                new string[0],
                new string[0],
                new string[0],
                new string[0],
                new string[0],
                new string[0],
                new string[0],
                new string[0],
                new string[0],
                new string[0],
                new string[0],
                new string[0]
            }, "EnabledAtReadiness", new int[]
            {
                -1,
                0,
                -1,
                -1,
                -1,
                0,
                0,
                -1,
                -1,
                0,
                -1,
                -1,
                -1,
                -1
            }, "UserVisibleAtReadiness", new int[]
            {
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2
            }, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", (object)33554441))
        };
    }

    /// <summary>
    /// Exports a method under the DfirDependencyFactoryMethod contract. bc through bo, apart from
    /// bk, share this contract, the same ExportTypeIdentity and MembertType Method. DependencyType
    /// is the only value that tells them apart; here it is
    /// NI.Dfir.IntermediateTypeComputationDependency.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bc(ComposablePartDefinition part)
    {
        // ExportTypeIdentity names the return type and then the parameter type in parentheses:
        // DfirDependency taking DfirDependencyCreationArgs, which is the form a method export's
        // identity takes. MemberTypes.Method marks the exported member as a method. That extra
        // MembertType pair is why the outer call passes four pairs to e instead of three to d.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.IntermediateTypeComputationDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), "MembertType", MemberTypes.Method, "Accessors", (object)100663462))
        };
    }

    /// <summary>
    /// Same shape as bc, with DependencyType NI.Dfir.MethodCallCompileSignatureDependency. Like
    /// most methods here, it returns an array of exactly one definition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bd(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.MethodCallCompileSignatureDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), "MembertType", MemberTypes.Method, "Accessors", (object)100663471))
        };
    }

    /// <summary>
    /// Same shape as bc, with DependencyType NI.Dfir.PropertyNodeTypedefDependency.
    /// </summary>
    internal static IEnumerable<ExportDefinition> be(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.PropertyNodeTypedefDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), "MembertType", MemberTypes.Method, "Accessors", (object)100663498))
        };
    }

    /// <summary>
    /// DependencyType NI.Dfir.MethodCallSignatureDependency differs from bd's value only by the
    /// missing "Compile" segment. The full strings must stay exact, because nothing else in these
    /// descriptions separates the two factories.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bf(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.MethodCallSignatureDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), "MembertType", MemberTypes.Method, "Accessors", (object)100663508))
        };
    }

    /// <summary>
    /// Same shape as bc, with DependencyType
    /// NI.Dfir.UserDefinedClassIdentityCompileSignatureDependency.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bg(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.UserDefinedClassIdentityCompileSignatureDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), "MembertType", MemberTypes.Method, "Accessors", (object)100663524))
        };
    }

    /// <summary>
    /// Here the DependencyType value starts with NI.TypeDefinitions.Compiler instead of NI.Dfir,
    /// while the contract name and ExportTypeIdentity match the other dependency factories. The
    /// prefix is part of the value, so it has to be kept as written.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bh(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.TypeDefinitions.Compiler.UserDefinedClassIdentityDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), "MembertType", MemberTypes.Method, "Accessors", (object)100663534))
        };
    }

    /// <summary>
    /// Same shape as bc, with DependencyType NI.Dfir.MethodCallLinkingDependency.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bi(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.MethodCallLinkingDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), "MembertType", MemberTypes.Method, "Accessors", (object)100663546))
        };
    }

    /// <summary>
    /// Same shape as bc, with DependencyType NI.Dfir.CompileSignatureDependency. This string is
    /// also the tail of bd's and bg's values, so only the whole string distinguishes them.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bj(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.CompileSignatureDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), "MembertType", MemberTypes.Method, "Accessors", (object)100663656))
        };
    }

    /// <summary>
    /// Exports a System.ComponentModel.TypeConverter. ConvertedType gives the full name of the
    /// converted type, and ConvertedTypeTag repeats only its last segment, ThrallMapAttributeValue.
    /// The three metadata pairs go through d, and, unlike the shared exports, there is no
    /// CreationPolicy entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bk(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Dfir.ThrallMapAttributeValue", "ConvertedTypeTag", "ThrallMapAttributeValue", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", (object)33554513))
        };
    }

    /// <summary>
    /// Same shape as bc, with DependencyType NI.Dfir.CodeDependency.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bl(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.CodeDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), "MembertType", MemberTypes.Method, "Accessors", (object)100665124))
        };
    }

    /// <summary>
    /// Same shape as bc, with DependencyType NI.Dfir.ExistenceDependency.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bm(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.ExistenceDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), "MembertType", MemberTypes.Method, "Accessors", (object)100665174))
        };
    }

    /// <summary>
    /// DependencyType NI.Dfir.RunnableExistenceDependency ends with bm's ExistenceDependency name.
    /// The two factories differ only by the "Runnable" segment of this string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bn(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.RunnableExistenceDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), "MembertType", MemberTypes.Method, "Accessors", (object)100665253))
        };
    }

    /// <summary>
    /// Same shape as bc, with DependencyType NI.Dfir.SignatureDependency, the shortest of the
    /// signature-related names in this class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bo(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.SignatureDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), "MembertType", MemberTypes.Method, "Accessors", (object)100665317))
        };
    }

    /// <summary>
    /// Exports a type under a contract name equal to its ExportTypeIdentity. The CreationPolicy
    /// value is stored under the full name of System.ComponentModel.Composition.CreationPolicy,
    /// which is the metadata key MEF reads for a part's creation policy. Shared means the container
    /// hands out one instance rather than a new one per import.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bp(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Dfir.Transforms.PropertyNodeDecompositionManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Dfir.Transforms.PropertyNodeDecompositionManager", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (object)33554992))
        };
    }

    /// <summary>
    /// Same shape as bp for NativeMethodCallPreambleDfirTransformManager: contract equals
    /// ExportTypeIdentity, and the part is marked Shared.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bq(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Dfir.Transforms.NativeMethodCallPreambleDfirTransformManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Dfir.Transforms.NativeMethodCallPreambleDfirTransformManager", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (object)33555026))
        };
    }

    /// <summary>
    /// Exports a string resource provider keyed by ResourceDictionary ComponentModelOfComputation.
    /// The same contract appears in br, cc, cd, ci, cj, cn and co, each with a different
    /// ResourceDictionary value. None of them has a CreationPolicy entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> br(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "ComponentModelOfComputation", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555113))
        };
    }

    /// <summary>
    /// One part exports three contracts: the concrete AnyMocCompiler, the IAnyMocCompiler interface
    /// and IActiveProjectListener. All three use the same Accessors value and CreationPolicy
    /// Shared, so under MEF's shared policy every one of these contracts is satisfied by one
    /// instance of the part.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bs(ComposablePartDefinition part)
    {
        // The order of the three definitions in the array only sets their enumeration order. Each
        // definition carries its own contract name and metadata.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.AnyMocCompiler", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Compiler.AnyMocCompiler", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (object)33555116)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.IAnyMocCompiler", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Compiler.IAnyMocCompiler", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (object)33555116)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IActiveProjectListener", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IActiveProjectListener", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (object)33555116))
        };
    }

    /// <summary>
    /// Exports a method as an XML parser factory. XmlLocalName and XmlNamespace are one-element
    /// arrays paired by index, so CompileProperties goes with the single namespace string, the same
    /// one bv registers as NamespaceName. ExportTypeIdentity reads as a method returning
    /// CompileProperties from an IElementCreateInfo.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bt(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "CompileProperties"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/Compiler"
            }, "ExportTypeIdentity", "NationalInstruments.Compiler.CompileProperties(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (object)100672070))
        };
    }

    /// <summary>
    /// Exports IEventSourceProvider as a shared part, with contract and ExportTypeIdentity equal.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bu(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IEventSourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.IEventSourceProvider", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (object)33555136))
        };
    }

    /// <summary>
    /// Namespace schema export. NamespaceName and SchemaVersion are plain strings rather than
    /// arrays, and together with ExportTypeIdentity and the shared CreationPolicy they make four
    /// metadata pairs, hence e.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bv(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/Compiler", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (object)33555137))
        };
    }

    /// <summary>
    /// Exports IDiagramTypeIdResolver. TypeIdentifier is a two-element string array naming
    /// FrontPanelCanvasProxy_MenuProperty and FrontPanelCanvasProxy_WindowProperty. This method
    /// returns two definitions instead of one.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bw(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver", "Metadata", StandardDictionaryGeneratorStub.c("TypeIdentifier", new string[]
            {
                "FrontPanelCanvasProxy_MenuProperty",
                "FrontPanelCanvasProxy_WindowProperty"
            }, "ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"), "Accessors", (object)33555156)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver", "Metadata", StandardDictionaryGeneratorStub.c("TypeIdentifier", new string[]
            {
                "FrontPanelCanvasProxy_MenuProperty",
                "FrontPanelCanvasProxy_WindowProperty"
            }, "ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"), "Accessors", (object)33555156))
        };
    }

    /// <summary>
    /// Envoy service factory with the same binding keys as ba (ProjectSettings and ImmediateBind
    /// true). Its ProvidedInterface list is ISemanticAnalysisScheduler and IImmediateBindService.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bx(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.ISemanticAnalysisScheduler",
                "NationalInstruments.SourceModel.Envoys.IImmediateBindService"
            }, "BindsToModelDefinitionType", new string[]
            {
                "ProjectSettings"
            }, "ImmediateBind", new bool[]
            {
                true
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555180))
        };
    }

    /// <summary>
    /// Exports ILinkingMessageHandler as shared. cf exports the same contract with identical
    /// metadata but its own Accessors value, so importers of this contract see both.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bz(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.ILinkingMessageHandler", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Compiler.ILinkingMessageHandler", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (object)33555184))
        };
    }

    /// <summary>
    /// This envoy service factory binds through BindsToKeywords ComponentMoC rather than
    /// BindsToModelDefinitionType. It has no ImmediateBind key and no IImmediateBindService entry,
    /// which brings its metadata down to three pairs passed to d.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ca(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.ComponentSymbolTableAggregationService,NationalInstruments.SourceModel.Envoys.EnvoyService"
            }, "BindsToKeywords", new string[]
            {
                "ComponentMoC"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555199))
        };
    }

    /// <summary>
    /// Exports IProvideSettings with ExportTypeIdentity as the only metadata pair, which is why b
    /// is used. No CreationPolicy is recorded.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cb(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IProvideSettings", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Core.IProvideSettings"), "Accessors", (object)33555212))
        };
    }

    /// <summary>
    /// String resource provider for ResourceDictionary FixedPointCommon.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cc(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "FixedPointCommon", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555221))
        };
    }

    /// <summary>
    /// ResourceDictionary here is a dotted name, NationalInstruments.Compiler.CompilerService, as
    /// in cn and co. To this code it is just a string value like the short keys in the other
    /// providers.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cd(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "NationalInstruments.Compiler.CompilerService", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555234))
        };
    }

    /// <summary>
    /// Type converter export for a nested type. In a reflection full name, the "+" separates the
    /// declaring type ParameterCallIndex from the nested ParameterCallIndexFields. ConvertedTypeTag
    /// repeats only the nested name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ce(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Compiler.ParameterCallIndex+ParameterCallIndexFields", "ConvertedTypeTag", "ParameterCallIndexFields", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", (object)33555247))
        };
    }

    /// <summary>
    /// Second ILinkingMessageHandler export. Its metadata matches bz; only the Accessors value
    /// differs.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cf(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.ILinkingMessageHandler", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Compiler.ILinkingMessageHandler", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (object)33555253))
        };
    }

    /// <summary>
    /// Exports ITypeServiceProvider as a shared part. Its ProvidedInterface array lists one
    /// interface, ICustomDataValueSerializer.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cg(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ITypeServiceProvider", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]
            {
                "NationalInstruments.SourceModel.Persistence.ICustomDataValueSerializer"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.ITypeServiceProvider", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (object)33555264))
        };
    }

    /// <summary>
    /// Exports ISourceModelLoader as a shared part, with contract and ExportTypeIdentity equal.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ch(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.ISourceModelLoader", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Compiler.ISourceModelLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (object)33555281))
        };
    }

    /// <summary>
    /// String resource provider for ResourceDictionary GeneralBackEndCompileError.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ci(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "GeneralBackEndCompileError", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555305))
        };
    }

    /// <summary>
    /// String resource provider for ResourceDictionary GeneralFrontEndCompileError, the counterpart
    /// of ci's back end dictionary.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cj(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "GeneralFrontEndCompileError", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555308))
        };
    }

    /// <summary>
    /// Envoy service factory with three ProvidedInterface entries: IPersistentCache,
    /// ISemanticCacheService and IImmediateBindService. It binds to ProjectSettings with
    /// ImmediateBind true, like ba and bx.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ck(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.IPersistentCache",
                "NationalInstruments.Compiler.ISemanticCacheService",
                "NationalInstruments.SourceModel.Envoys.IImmediateBindService"
            }, "BindsToModelDefinitionType", new string[]
            {
                "ProjectSettings"
            }, "ImmediateBind", new bool[]
            {
                true
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555369))
        };
    }

    /// <summary>
    /// Exports IProvideProjectInformation with ExportTypeIdentity as the only metadata pair, like
    /// cb.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cl(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProvideProjectInformation", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProvideProjectInformation"), "Accessors", (object)33555370))
        };
    }

    /// <summary>
    /// Exports IProjectInitialization with a Weight of 0.1f. This literal is a float, while bb's
    /// Weight is the double 0d, so the boxed Weight values in this class have different runtime
    /// types.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cm(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0.1f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"), "Accessors", (object)33555371))
        };
    }

    /// <summary>
    /// String resource provider for ResourceDictionary
    /// NationalInstruments.Compiler.SemanticAnalysis.VIServer.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cn(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "NationalInstruments.Compiler.SemanticAnalysis.VIServer", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555443))
        };
    }

    /// <summary>
    /// String resource provider for ResourceDictionary
    /// NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputation, the last of the seven
    /// string resource exports here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> co(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputation", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555509))
        };
    }

    /// <summary>
    /// Envoy service factory exported with MembertType NestedType, which is why the outer call
    /// takes four pairs through e. Its metadata has only ProvidedInterface and ExportTypeIdentity,
    /// with no BindsTo key and no ImmediateBind. Its list ends with IBindOnResolveService rather
    /// than IImmediateBindService.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cp(ComposablePartDefinition part)
    {
        // As in ba, the first ProvidedInterface element joins two type names with a comma inside
        // one string. The array therefore has two elements.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.c("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.CompilerResolvedNotificationService,NationalInstruments.SourceModel.Envoys.EnvoyService",
                "NationalInstruments.SourceModel.Envoys.IBindOnResolveService"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "MembertType", MemberTypes.NestedType, "Accessors", (object)33556014))
        };
    }
}
