/*
 * Describes, as literal data, the exports of a set of composable parts for the
 * System.ComponentModel.Composition (MEF) catalog machinery. Each static method takes the
 * ComposablePartDefinition being described and passes it, with nested string keys and values, to
 * CachingStub0.CreateExportDefinition, returning the resulting ExportDefinition objects in a new
 * array. The keys follow MEF conventions: ContractName selects the contract, ExportTypeIdentity is
 * the type identity that imports match on, and the CreationPolicy entry, wherever it appears, is
 * Shared. The methods share no state and need no call order; the Accessors number each one passes
 * is opaque data carried next to the metadata.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Holds no fields; every member is a static method that builds a fresh ExportDefinition array on
/// each call, so nothing computed by one method is seen by another.
/// </summary>
internal static class ExportsDefinitions0
{
	/// <summary>
	/// Exports IEnvoyServiceFactory for a service bound to the root: BindsToModelDefinitionType
	/// names EnvoyManagerRootEnvoy and ImmediateBind is true. cj, cr and cw use the same shape.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bg(ComposablePartDefinition @as)
	{
		// The first ProvidedInterface element is one string joining two type names with a comma,
		// while the second element is one name, so the array has two elements but names three
		// types. Metadata values are arrays (string[], bool[]) even when they hold a single item,
		// and Accessors is boxed to object like the other values.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.MultiTargetTarget.Compiler.MultiTargetCompilerService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IImmediateBindService" }, "BindsToModelDefinitionType", new string[] { "EnvoyManagerRootEnvoy" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554435)) };
	}
	/// <summary>
	/// Exports IFeatureTogglesProvider; its metadata describes a table of seventeen toggles as
	/// parallel arrays, plus a scalar Weight boxed as the double 0.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bh(ComposablePartDefinition @as)
	{
		// Each per-toggle array has seventeen entries, and entry i of every array belongs to the
		// same toggle. For example, index 16 pairs category Compiler, the name about compiling
		// external files, preference ExternalFileCompile, EnabledAtReadiness 2 and
		// UserVisibleAtReadiness 2. Index 0 (ClassDottedProperties) has a null category and name,
		// every LearnMoreLink is null, and every RequiredFeatureToggles entry is an empty string
		// array. Adding or removing a toggle means editing all seven arrays at the same index, or
		// later entries shift onto the wrong toggles.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.j("Weight", (object)0d, "FeatureCategory", new string[] { null, "Compiler", "Compiler", "Compiler", "Compiler", "Compiler", "Compiler", "Compiler", "Compiler", "Application/Library editor", "Compiler", "Compiler", "Compiler", "Compiler", "Compiler", "Compiler", "Compiler" }, "FeatureName", new string[] { null, "Enable flexible scheduling of reflection work", "Enable transacted reflections on background threads", "Enable non-transacted reflections on background threads", "Enable feature that kicks off a Semantic Analysis when a document is opened", "Enable feature that skips linking checks until all the resolve-status of all dependencies are known.", "Enable compiling Placeholder Nodes as passthroughs", "Sanity check typedef signature dependencies", "Optimize serialization of SolvaNia using custom type serializers", "Enable component eager compile and member dependencies", "Enable component name lookup", "Treats compile time errors for missing libraries as warnings instead", "Enable progress updates in the compile/run progress dialog", "Enable to only show unique updates in the compile/run progress dialog", "Enable to stop enqueuing compile for HasStale cache entries", "Enable optimized compile for hierarchies using classes", "Enable compile for external files" }, "LearnMoreLink", new string[] { null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null }, "FeatureTogglePreferenceName", new string[] { "NI.Compiler.FeatureToggles.ClassDottedProperties", "NI.Compiler.FeatureToggles.FlexibleReflectionScheduling", "NI.Compiler.FeatureToggles.TransactedReflectionsOnBackgroundThread", "NI.Compiler.FeatureToggles.NonTransactedReflectionsOnBackgroundThread", "NI.Compiler.FeatureToggles.SemanticAnalysisOnPriorityChanged", "NI.Compiler.FeatureToggles.SkipLinkingCheckUntilDependenciesEvaluated", "NI.Compiler.FeatureToggles.PlaceholderNodeCompile", "NI.Compiler.FeatureToggles.SanityCheckTypeDefinitionDependenciesTransform", "NI.Compiler.FeatureToggles.CustomDataTypeSerialization", "NI.Compiler.FeatureToggles.ComponentEagerCompileAndMemberDependencies", "NI.Compiler.FeatureToggles.ComponentNameCache", "NI.Compiler.FeatureToggles.TreatNativeLibraryLoadErrorsAsWarnings", "NI.Compiler.FeatureToggles.UpdateCompileProgressDialog", "NI.Compiler.FeatureToggles.UniqueCompileProgressUpdates", "NI.Compiler.FeatureToggles.DoNotEnqueueCompileForHasStale", "NI.Compiler.FeatureToggles.OptimizedClassCompile", "NI.Compiler.FeatureToggles.ExternalFileCompile" }, "RequiredFeatureToggles", new IEnumerable<string>[] { new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0] }, "EnabledAtReadiness", new int[] { -1, 0, -1, -1, 0, 0, -1, -1, 0, -1, -1, -1, 0, 0, 0, 0, 2 }, "UserVisibleAtReadiness", new int[] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 }, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", (object)33554452)) };
	}
	/// <summary>
	/// Exports a method, not a type, under the DfirDependencyFactoryMethod contract. MembertType is
	/// MemberTypes.Method, so ExportTypeIdentity is a signature string, returning DfirDependency
	/// and taking DfirDependencyCreationArguments, rather than a type name. Here DependencyType is
	/// ClassFriendDependency.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bi(ComposablePartDefinition @as)
	{
		// The outer call carries four key/value pairs where the type exports carry three. Across
		// this factory-method group, DependencyType and Accessors are the only values that differ
		// from one method to the next.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.ClassFriendDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663454)) };
	}
	/// <summary>
	/// Same factory-method shape as bi; it registers InlinedCodeDependency.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bj(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.InlinedCodeDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663536)) };
	}
	/// <summary>
	/// Registers the factory for DisallowsCyclesLinkingDependency; br also registers a
	/// linking-related kind.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bk(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.DisallowsCyclesLinkingDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663576)) };
	}
	/// <summary>
	/// Registers the factory for IntermediateTypeComputationDependency.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bl(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.IntermediateTypeComputationDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663597)) };
	}
	/// <summary>
	/// Registers MethodCallCompileSignatureDependency, one of three compile-signature kinds here,
	/// alongside bp and bs.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bm(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.MethodCallCompileSignatureDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663606)) };
	}
	/// <summary>
	/// Registers the factory for PropertyNodeTypedefDependency.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bn(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.PropertyNodeTypedefDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663634)) };
	}
	/// <summary>
	/// Registers MethodCallSignatureDependency, a separate DependencyType string from bm's
	/// compile-signature variant and bx's plain SignatureDependency.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bo(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.MethodCallSignatureDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663644)) };
	}
	/// <summary>
	/// Registers UserDefinedClassIdentityCompileSignatureDependency; bq registers a related
	/// identity kind under a different prefix.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bp(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.UserDefinedClassIdentityCompileSignatureDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663655)) };
	}
	/// <summary>
	/// The DependencyType string starts with NI.TypeDefinitions.Compiler instead of NI.Dfir, while
	/// the contract and identity are unchanged. The full string, prefix included, is what separates
	/// it from bp's entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bq(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.TypeDefinitions.Compiler.UserDefinedClassIdentityDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663665)) };
	}
	/// <summary>
	/// Registers the factory for MethodCallLinkingDependency.
	/// </summary>
	internal static IEnumerable<ExportDefinition> br(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.MethodCallLinkingDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663676)) };
	}
	/// <summary>
	/// Registers the factory for the plain CompileSignatureDependency kind.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bs(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.CompileSignatureDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663801)) };
	}
	/// <summary>
	/// Exports a System.ComponentModel.TypeConverter. ConvertedType holds the full name of the
	/// converted type and ConvertedTypeTag holds its short name, ThrallMapAttributeValue. There is
	/// no creation-policy entry, and MEF's contract-based matching reads a missing entry as
	/// CreationPolicy.Any.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bt(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Dfir.ThrallMapAttributeValue", "ConvertedTypeTag", "ThrallMapAttributeValue", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", (object)33554540)) };
	}
	/// <summary>
	/// Resumes the DfirDependencyFactoryMethod group with CodeDependency; its Accessors value sits
	/// in a higher range than bi through bs.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bu(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.CodeDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665256)) };
	}
	/// <summary>
	/// Registers the factory for ExistenceDependency; bw registers a runnable variant.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bv(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.ExistenceDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665318)) };
	}
	/// <summary>
	/// Registers RunnableExistenceDependency, a separate DependencyType string from bv's
	/// ExistenceDependency.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bw(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.RunnableExistenceDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665396)) };
	}
	/// <summary>
	/// Registers the factory for SignatureDependency, the last of the factory-method group before
	/// the type exports resume.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bx(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.SignatureDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665455)) };
	}
	/// <summary>
	/// Exports PropertyNodeDecompositionManager with its own class name as both contract and
	/// identity. CreationPolicy is Shared, so MEF gives every importer the one instance the
	/// container holds.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bz(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Dfir.Transforms.PropertyNodeDecompositionManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Dfir.Transforms.PropertyNodeDecompositionManager", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555008)) };
	}
	/// <summary>
	/// Same shared, self-named export shape as bz, for
	/// NativeMethodCallPreambleDfirTransformManager.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ca(ComposablePartDefinition @as)
	{
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Dfir.Transforms.NativeMethodCallPreambleDfirTransformManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Dfir.Transforms.NativeMethodCallPreambleDfirTransformManager", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555042)) };
	}
	internal static IEnumerable<ExportDefinition> cb(ComposablePartDefinition @as)
	{
		// Exports IStringResourceProvider with ResourceDictionary ComponentModelOfComputation. cn,
		// co, cu, cv, cz and da export the same contract, each with a different dictionary name.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "ComponentModelOfComputation", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555120)) };
	}
	internal static IEnumerable<ExportDefinition> cc(ComposablePartDefinition @as)
	{
		// Returns three definitions that pass the same Accessors value, so one part is offered
		// under the AnyMocCompiler class, the IAnyMocCompiler interface and
		// IActiveProjectListener. All three are Shared, so within one container they resolve to
		// one instance.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.AnyMocCompiler", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Compiler.AnyMocCompiler", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555128)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.IAnyMocCompiler", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Compiler.IAnyMocCompiler", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555128)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IActiveProjectListener", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IActiveProjectListener", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555128)) };
	}
	internal static IEnumerable<ExportDefinition> cd(ComposablePartDefinition @as)
	{
		// Exports CompilerServiceRegistry with only ExportTypeIdentity in its metadata. Without a
		// creation-policy entry, imports that require Shared or NonShared do not constrain on this
		// export's metadata.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.CompilerServiceRegistry", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Compiler.CompilerServiceRegistry"), "Accessors", (object)33555139)) };
	}
	internal static IEnumerable<ExportDefinition> ce(ComposablePartDefinition @as)
	{
		// Exports a method under the XmlParserFactoryMethod contract, keyed by XmlLocalName
		// CompileProperties and an XmlNamespace string. Its identity is a signature string that
		// takes IElementCreateInfo and returns CompileProperties.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "CompileProperties" }, "XmlNamespace", new string[] { "http://www.ni.com/Compiler" }, "ExportTypeIdentity", "NationalInstruments.Compiler.CompileProperties(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100672732)) };
	}
	internal static IEnumerable<ExportDefinition> cf(ComposablePartDefinition @as)
	{
		// Shared export of IEventSourceProvider, with contract and identity equal.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IEventSourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.IEventSourceProvider", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555171)) };
	}
	internal static IEnumerable<ExportDefinition> cg(ComposablePartDefinition @as)
	{
		// Exports a shared INamespaceSchema whose NamespaceName is the same string used as
		// XmlNamespace in ce. SchemaVersion is kept as a string, not a parsed version.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/Compiler", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555172)) };
	}
	internal static IEnumerable<ExportDefinition> ch(ComposablePartDefinition @as)
	{
		// Exports an IEnvoyServiceFactory bound to the ExternalFile model definition type, written
		// in {namespace}name form. Its single ProvidedInterface string joins seven type names with
		// commas. Unlike bg, it has no ImmediateBind key.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService" }, "BindsToModelDefinitionType", new string[] { "{http://www.ni.com/PlatformFramework}ExternalFile" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555178)) };
	}
	internal static IEnumerable<ExportDefinition> ci(ComposablePartDefinition @as)
	{
		// Returns two IDiagramTypeIdResolver definitions; each lists the TypeIdentifier values
		// FrontPanelCanvasProxy_MenuProperty and FrontPanelCanvasProxy_WindowProperty and passes
		// the same Accessors value.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver", "Metadata", StandardDictionaryGeneratorStub.c("TypeIdentifier", new string[] { "FrontPanelCanvasProxy_MenuProperty", "FrontPanelCanvasProxy_WindowProperty" }, "ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"), "Accessors", (object)33555198)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver", "Metadata", StandardDictionaryGeneratorStub.c("TypeIdentifier", new string[] { "FrontPanelCanvasProxy_MenuProperty", "FrontPanelCanvasProxy_WindowProperty" }, "ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"), "Accessors", (object)33555198)) };
	}
	internal static IEnumerable<ExportDefinition> cj(ComposablePartDefinition @as)
	{
		// Root-bound, immediately bound IEnvoyServiceFactory whose ProvidedInterface lists
		// ISemanticAnalysisScheduler and IImmediateBindService as separate elements.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Compiler.ISemanticAnalysisScheduler", "NationalInstruments.SourceModel.Envoys.IImmediateBindService" }, "BindsToModelDefinitionType", new string[] { "EnvoyManagerRootEnvoy" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555228)) };
	}
	internal static IEnumerable<ExportDefinition> ck(ComposablePartDefinition @as)
	{
		// Shared ILinkingMessageHandler export. cq exports the same contract with a different
		// Accessors value, so a catalog holding both offers two exports for it.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.ILinkingMessageHandler", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Compiler.ILinkingMessageHandler", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555232)) };
	}
	internal static IEnumerable<ExportDefinition> cl(ComposablePartDefinition @as)
	{
		// An IEnvoyServiceFactory that binds by keyword (BindsToKeywords ComponentMoC) instead of
		// by model definition type. Its ProvidedInterface string joins
		// ComponentSymbolTableAggregationService and EnvoyService.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.Compiler.ComponentSymbolTableAggregationService,NationalInstruments.SourceModel.Envoys.EnvoyService" }, "BindsToKeywords", new string[] { "ComponentMoC" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555248)) };
	}
	internal static IEnumerable<ExportDefinition> cm(ComposablePartDefinition @as)
	{
		// Exports IProvideSettings with only its type identity as metadata.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IProvideSettings", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Core.IProvideSettings"), "Accessors", (object)33555261)) };
	}
	internal static IEnumerable<ExportDefinition> cn(ComposablePartDefinition @as)
	{
		// String resources from the FixedPointCommon dictionary.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "FixedPointCommon", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555271)) };
	}
	internal static IEnumerable<ExportDefinition> co(ComposablePartDefinition @as)
	{
		// Here the ResourceDictionary value is a namespace-qualified type name, not a short name
		// as in cb or cn.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "NationalInstruments.Compiler.CompilerService", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555284)) };
	}
	internal static IEnumerable<ExportDefinition> cp(ComposablePartDefinition @as)
	{
		// TypeConverter export like bt. ConvertedType uses '+', the .NET reflection separator for
		// a nested type, and ConvertedTypeTag is the nested name after it.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Compiler.ParameterCallIndex+ParameterCallIndexFields", "ConvertedTypeTag", "ParameterCallIndexFields", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", (object)33555297)) };
	}
	internal static IEnumerable<ExportDefinition> cq(ComposablePartDefinition @as)
	{
		// A second shared ILinkingMessageHandler export, separate from ck's by its Accessors
		// value.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.ILinkingMessageHandler", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Compiler.ILinkingMessageHandler", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555303)) };
	}
	internal static IEnumerable<ExportDefinition> cr(ComposablePartDefinition @as)
	{
		// Root-bound, immediately bound envoy service factory providing ITargetCompilerLookup.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Compiler.ITargetCompilerLookup", "NationalInstruments.SourceModel.Envoys.IImmediateBindService" }, "BindsToModelDefinitionType", new string[] { "EnvoyManagerRootEnvoy" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555313)) };
	}
	internal static IEnumerable<ExportDefinition> cs(ComposablePartDefinition @as)
	{
		// Shared ITypeServiceProvider whose ProvidedInterface names ICustomDataValueSerializer,
		// with the metadata array holding a single element.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ITypeServiceProvider", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Persistence.ICustomDataValueSerializer" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.ITypeServiceProvider", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555318)) };
	}
	internal static IEnumerable<ExportDefinition> ct(ComposablePartDefinition @as)
	{
		// Shared ISourceModelLoader export, with contract and identity equal.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.ISourceModelLoader", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Compiler.ISourceModelLoader", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555335)) };
	}
	internal static IEnumerable<ExportDefinition> cu(ComposablePartDefinition @as)
	{
		// String resources from GeneralBackEndCompileError; cv exports the front-end counterpart.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "GeneralBackEndCompileError", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555359)) };
	}
	internal static IEnumerable<ExportDefinition> cv(ComposablePartDefinition @as)
	{
		// String resources from GeneralFrontEndCompileError.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "GeneralFrontEndCompileError", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555362)) };
	}
	internal static IEnumerable<ExportDefinition> cw(ComposablePartDefinition @as)
	{
		// Root-bound, immediately bound envoy service factory; its ProvidedInterface holds three
		// separate elements, IPersistentCache, ISemanticCacheService and IImmediateBindService.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Compiler.IPersistentCache", "NationalInstruments.Compiler.ISemanticCacheService", "NationalInstruments.SourceModel.Envoys.IImmediateBindService" }, "BindsToModelDefinitionType", new string[] { "EnvoyManagerRootEnvoy" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555421)) };
	}
	internal static IEnumerable<ExportDefinition> cx(ComposablePartDefinition @as)
	{
		// Exports IProvideProjectInformation with only its type identity as metadata.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProvideProjectInformation", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProvideProjectInformation"), "Accessors", (object)33555422)) };
	}
	internal static IEnumerable<ExportDefinition> cy(ComposablePartDefinition @as)
	{
		// Weight is boxed as the float 0.1, not as a double like bh's Weight. In .NET, unboxing a
		// boxed float straight to double throws InvalidCastException, so a reader of this key must
		// unbox it as float.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", (object)0.1f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"), "Accessors", (object)33555423)) };
	}
	internal static IEnumerable<ExportDefinition> cz(ComposablePartDefinition @as)
	{
		// String resources whose dictionary name is the qualified VIServer name under
		// SemanticAnalysis.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "NationalInstruments.Compiler.SemanticAnalysis.VIServer", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555492)) };
	}
	internal static IEnumerable<ExportDefinition> da(ComposablePartDefinition @as)
	{
		// String resources whose dictionary name is the qualified AllModelsOfComputation name
		// under SemanticAnalysis.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputation", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555559)) };
	}
	internal static IEnumerable<ExportDefinition> db(ComposablePartDefinition @as)
	{
		// The only export here whose MembertType is MemberTypes.NestedType. ProvidedInterface
		// joins CompilerResolvedNotificationService with EnvoyService and adds
		// IBindOnResolveService, and it carries no BindsTo or ImmediateBind keys.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.c("ProvidedInterface", new string[] { "NationalInstruments.Compiler.CompilerResolvedNotificationService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnResolveService" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "MembertType", (object)System.Reflection.MemberTypes.NestedType, "Accessors", (object)33556113)) };
	}
}
