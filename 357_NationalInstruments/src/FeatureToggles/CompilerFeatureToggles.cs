using NationalInstruments.Core;
using System.ComponentModel.Composition;

#pragma warning disable SA1402 // File may only contain a single type
namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// FeatureToggleProvider for Compiler feature toggles.
    /// </summary>
    [ExportFeatureToggles]
    [PartMetadata("ExportIdentifier", "{AD56B4F8-C5F8-493C-B2DF-B9EC3942946F}")]
    [ExposeFeatureToggle(ClassDottedProperties)]
    [ExposeFeatureToggle(GraphDataCopyPerformanceImprovementForArrays, CodeReadiness.Release)]
    [ExposeFeatureToggle(GraphDataCopyPerformanceImprovementForWaveforms, CodeReadiness.Release, new[] { GraphDataCopyPerformanceImprovementForArrays })]
    [ExposeFeatureToggle("Compiler", "Enable built application debugging", BuiltApplicationDebugging)]
    [ExposeFeatureToggle("Compiler", "Enable flexible scheduling of reflection work", FlexibleReflectionScheduling)]
    [ExposeFeatureToggle("Compiler", "Enable transacted reflections on background threads", TransactedReflectionsOnBackgroundThread)]
    [ExposeFeatureToggle("Compiler", "Enable non-transacted reflections on background threads", NonTransactedReflectionsOnBackgroundThread)]
    [ExposeFeatureToggle("Compiler", "Enable feature that kicks off a Semantic Analysis when a document is opened", SemanticAnalysisOnPriorityChanged, CodeReadiness.Release, new string[] { })]
    [ExposeFeatureToggle("Compiler", "Enable feature using new dependencies for user defined classes", UserDefinedClassDependencies)]
    [ExposeFeatureToggle("Compiler", "Enable compiling Placeholder Nodes as passthroughs", PlaceholderNodeCompile)]
    [ExposeFeatureToggle("Compiler", "Sanity check typedef signature dependencies", SanityCheckTypeDefinitionDependenciesTransform)]
    [ExposeFeatureToggle("Application/Library editor", "Enable component eager compile and member dependencies", ComponentEagerCompileAndMemberDependencies)]
    [ExposeFeatureToggle("Application/Library editor", "Allow export of classes from Glls", ExportClassesFromGlls)]
    [ExposeFeatureToggle("Application/Library editor", "Enable icon for Windows built executable", IconForWindowsBuiltExecutable, CodeReadiness.Release, new string[] { })]
    [ExposeFeatureToggle("Application/Library editor", "Enable configurable application splash screen visibility", ConfigurableApplicationSplashScreenVisibility, CodeReadiness.Release, new string[] { })]
    public sealed class CompilerFeatureToggles : FeatureTogglesProvider<CompilerFeatureToggles>
    {
        /// <summary>
        /// Export identifier key string for metadata users
        /// </summary>
        public const string ExportIdentifierKey = "{AD56B4F8-C5F8-493C-B2DF-B9EC3942946F}";
        // Every toggle name is this prefix plus the constant's own identifier, so renaming a
        // constant changes the stored toggle name.
        private const string FeaturePrefix = "NI.Compiler.FeatureToggles.";
        private const string CompilerFeatureCategory = "Compiler";
        private const string AppLibEditorCategory = "Application/Library editor";
        private const string FlexibleReflectionSchedulingDescription = "Enable flexible scheduling of reflection work";
        private const string TransactedReflectionsOnBackgroundThreadDescription = "Enable transacted reflections on background threads";
        private const string NonTransactedReflectionsOnBackgroundThreadDescription = "Enable non-transacted reflections on background threads";
        // These description strings repeat the literal text used in the attributes on the class.
        // The attributes hold their own copies, so changing only a constant here does not change
        // what is shown.
        private const string SemanticAnalysisOnPriorityChangedDescription = "Enable feature that kicks off a Semantic Analysis when a document is opened";
        private const string UserDefinedClassDependenciesDescription = "Enable feature using new dependencies for user defined classes";
        private const string ComponentEagerCompileAndMemberDependenciesDescription = "Enable component eager compile and member dependencies";
        private const string IconForWindowsBuiltExecutableDescription = "Enable icon for Windows built executable";
        private const string ConfigurableApplicationSplashScreenVisibilityDescription = "Enable configurable application splash screen visibility";
        private const string BuiltApplicationDebuggingDescription = "Enable built application debugging";
        private const string PlaceholderNodeCompileDescription = "Enable compiling Placeholder Nodes as passthroughs";
        private const string SanityCheckTypeDefinitionDependenciesTransformDescription = "Sanity check typedef signature dependencies";

        // The caches are static readonly fields that are initialised from the const names. Each
        // one is created once per process, when the type is initialised.
        private static readonly FeatureToggleValueCache _flexibleReflectionScheduling = CreateFeatureToggleValueCache(FlexibleReflectionScheduling);

        private static readonly FeatureToggleValueCache _transactedReflectionsOnBackgroundThread =
            CreateFeatureToggleValueCache(TransactedReflectionsOnBackgroundThread);

        private static readonly FeatureToggleValueCache _nonTransactedReflectionsOnBackgroundThread =
            CreateFeatureToggleValueCache(NonTransactedReflectionsOnBackgroundThread);

        private static readonly FeatureToggleValueCache _semanticAnalysisOnPriorityChanged =
            CreateFeatureToggleValueCache(SemanticAnalysisOnPriorityChanged);

        private static readonly FeatureToggleValueCache _userDefinedClassDependencies =
            CreateFeatureToggleValueCache(UserDefinedClassDependencies);

        private static readonly FeatureToggleValueCache _componentEagerCompileAndMemberDependencies =
            CreateFeatureToggleValueCache(ComponentEagerCompileAndMemberDependencies);

        private static readonly FeatureToggleValueCache _iconForWindowsBuiltExecutable =
            CreateFeatureToggleValueCache(IconForWindowsBuiltExecutable);

        private static readonly FeatureToggleValueCache _configurableApplicationSplashScreenVisibility =
            CreateFeatureToggleValueCache(ConfigurableApplicationSplashScreenVisibility);

        private static readonly FeatureToggleValueCache _classDottedProperties =
            CreateFeatureToggleValueCache(ClassDottedProperties);

        private static readonly FeatureToggleValueCache _builtApplicationDebugging =
            CreateFeatureToggleValueCache(BuiltApplicationDebugging);

        private static readonly FeatureToggleValueCache _placeholderNodeCompile =
            CreateFeatureToggleValueCache(PlaceholderNodeCompile);

        private static readonly FeatureToggleValueCache _sanityCheckTypeDefinitionDependenciesTransform =
            CreateFeatureToggleValueCache(SanityCheckTypeDefinitionDependenciesTransform);

        // This cache is created, but the array property below does not read it.
        private static readonly FeatureToggleValueCache _graphDataCopyPerformanceImprovementForArrays =
            CreateFeatureToggleValueCache(GraphDataCopyPerformanceImprovementForArrays);

        private static readonly FeatureToggleValueCache _graphDataCopyPerformanceImprovementForWaveforms =
            CreateFeatureToggleValueCache(GraphDataCopyPerformanceImprovementForWaveforms);

        private static readonly FeatureToggleValueCache _exportClassesFromGlls =
            CreateFeatureToggleValueCache(ExportClassesFromGlls);

        /// <summary>
        /// The flexible reflections scheduling feature
        /// </summary>
        public const string FlexibleReflectionScheduling = FeaturePrefix + nameof(FlexibleReflectionScheduling);

        /// <summary>
        /// The transacted background reflection processing feature
        /// </summary>
        public const string TransactedReflectionsOnBackgroundThread = FeaturePrefix + nameof(TransactedReflectionsOnBackgroundThread);

        /// <summary>
        /// The non-transacted background reflection processing feature
        /// </summary>
        public const string NonTransactedReflectionsOnBackgroundThread = FeaturePrefix + nameof(NonTransactedReflectionsOnBackgroundThread);

        /// <summary>
        /// The kick off semantic analysis when making a document priority feature.
        /// </summary>
        public const string SemanticAnalysisOnPriorityChanged = FeaturePrefix + nameof(SemanticAnalysisOnPriorityChanged);

        /// <summary>
        /// The user defined class dependencies feature
        /// </summary>
        public const string UserDefinedClassDependencies = FeaturePrefix + nameof(UserDefinedClassDependencies);

        /// <summary>
        /// The component eager compile and member dependencies feature.
        /// </summary>
        public const string ComponentEagerCompileAndMemberDependencies = FeaturePrefix + nameof(ComponentEagerCompileAndMemberDependencies);

        /// <summary>
        /// The icon for windows built executable feature.
        /// </summary>
        public const string IconForWindowsBuiltExecutable = FeaturePrefix + nameof(IconForWindowsBuiltExecutable);

        /// <summary>
        /// The configurable application splash screen visibility feature.
        /// </summary>
        public const string ConfigurableApplicationSplashScreenVisibility = FeaturePrefix + nameof(ConfigurableApplicationSplashScreenVisibility);

        /// <summary>
        /// The class dotted properties value toggle
        /// </summary>
        public const string ClassDottedProperties = FeaturePrefix + nameof(ClassDottedProperties);

        /// <summary>
        /// The built application debugging value toggle
        /// </summary>
        public const string BuiltApplicationDebugging = FeaturePrefix + nameof(BuiltApplicationDebugging);

        /// <summary>
        /// The toggle that allows classes to be exported from G libraries
        /// </summary>
        public const string ExportClassesFromGlls = FeaturePrefix + nameof(ExportClassesFromGlls);

        /// <summary>
        /// Toggle for compilation of placeholder nodes
        /// </summary>
        public const string PlaceholderNodeCompile = FeaturePrefix + nameof(PlaceholderNodeCompile);

        /// <summary>
        /// Feature toggle for the SanityCheckTypeDefinitionDependenciesTransform class.
        /// </summary>
        public const string SanityCheckTypeDefinitionDependenciesTransform = FeaturePrefix + nameof(SanityCheckTypeDefinitionDependenciesTransform);

        /// <summary>
        /// Enable performance improvement for graph data copying for arrays.
        /// </summary>
        public const string GraphDataCopyPerformanceImprovementForArrays = FeaturePrefix + nameof(GraphDataCopyPerformanceImprovementForArrays);

        /// <summary>
        /// Enable performance improvement for graph data copying for waveforms.
        /// </summary>
        public const string GraphDataCopyPerformanceImprovementForWaveforms = FeaturePrefix + nameof(GraphDataCopyPerformanceImprovementForWaveforms);

        /// <summary>
        /// Gets a value indicating whether flexible reflection scheduling is enabled.
        /// </summary>
        public static bool IsFlexibleReflectionSchedulingEnabled => _flexibleReflectionScheduling.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether transacted background reflection processing is enabled.
        /// </summary>
        public static bool IsTransactedReflectionsOnBackgroundThreadEnabled => _transactedReflectionsOnBackgroundThread.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether non-transacted background reflection processing is enabled.
        /// </summary>
        public static bool IsNonTransactedReflectionsOnBackgroundThreadEnabled => _nonTransactedReflectionsOnBackgroundThread.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether kicking off a semantic analysis when a document is priority is enabled.
        /// </summary>
        public static bool IsSemanticAnalysisOnPriorityChangedEnabled => _semanticAnalysisOnPriorityChanged.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether user defined class dependencies are enabled.
        /// </summary>
        public static bool AreUserDefinedClassDependenciesEnabled => _userDefinedClassDependencies.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether the component eager compile and member dependencies feature is enabled.
        /// </summary>
        public static bool IsComponentEagerCompileAndMemberDependenciesEnabled => _componentEagerCompileAndMemberDependencies.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether icon for windows built executable feature is enabled.
        /// </summary>
        public static bool IsIconForWindowsBuiltExecutableEnabled => _iconForWindowsBuiltExecutable.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether configurable application splash screen visibility feature is enabled.
        /// </summary>
        public static bool IsConfigurableApplicationSplashScreenVisibilityEnabled => _configurableApplicationSplashScreenVisibility.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether support for dotted properties is enabled.
        /// </summary>
        public static bool IsClassDottedPropertiesEnabled => _classDottedProperties.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether debugging support is enabled.
        /// </summary>
        public static bool IsBuiltApplicationDebuggingEnabled => _builtApplicationDebugging.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether classes may be exported from G libraries.
        /// </summary>
        public static bool IsExportClassesFromGllsEnabled => _exportClassesFromGlls.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether PlaceholderNodes should be compiled
        /// </summary>
        public static bool IsPlaceholderNodeCompileEnabled => _placeholderNodeCompile.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether the sanity check type definition dependencies transform is enabled.
        /// </summary>
        public static bool IsSanityCheckTypeDefinitionDependenciesTransformEnabled => _sanityCheckTypeDefinitionDependenciesTransform.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether performance improvement for graph data copying for arrays feature is enabled.
        /// </summary>
        public static bool IsGraphDataCopyPerformanceImprovementForArraysEnabled =>
            CodeReadinessSupport.AllowReadiness(CodeReadiness.Release);

        /// <summary>
        /// Gets a value indicating whether performance improvement for graph data copying for waveforms feature is enabled.
        /// </summary>
        public static bool IsGraphDataCopyPerformanceImprovementForWaveformsEnabled =>
            _graphDataCopyPerformanceImprovementForWaveforms.IsEnabled;

        /// <inheritdoc />
        protected override bool IncludeFeatureToggleItem(string featureName)
        {
            // This is evaluated per item, but the result does not depend on featureName. Either
            // every toggle in this provider is listed, or none is, depending on whether
            // InternalAdvanced readiness is allowed.
            return CodeReadinessSupport.AllowReadiness(CodeReadiness.InternalAdvanced);
        }
    }
}
#pragma warning restore SA1402 // File may only contain a single type
