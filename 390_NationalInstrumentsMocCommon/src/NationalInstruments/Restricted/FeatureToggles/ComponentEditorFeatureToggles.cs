/*
 * Declares the component editor's feature toggles and exposes each one as a static boolean. Every
 * toggle has an identifier made from a shared prefix, a description, and a UI category. The class
 * attributes register each toggle with its category and description, some with a code-readiness
 * level and a list of other toggle identifiers. Each identifier also gets one static
 * FeatureToggleValueCache, created through the inherited CreateFeatureToggleValueCache, and one
 * property that returns that cache's IsEnabled. Adding a toggle therefore takes five coordinated
 * pieces: identifier constant, description constant, attribute, cache field and property. Leaving
 * out the attribute while keeping the cache still compiles.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>
    /// Contains a set of feature toggles used by Component Editor
    /// </summary>
    [ExportFeatureToggles]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    [ExposeFeatureToggle(AppLibEditorCategory, ToolBarFilterButtonDescription, ToolBarFilterButton)]
    [ExposeFeatureToggle(AppLibEditorCategory, ConditionalCompileSymbolEditingDescription, ConditionalCompileSymbolEditing)]
    [ExposeFeatureToggle(AppLibEditorCategory, ComponentLevelConditionalCompileSymbolEditingDescription, ComponentLevelConditionalCompileSymbolEditing)]
    [ExposeFeatureToggle(AppLibEditorCategory, NewEmbeddedComponentDefinitionSourceModelDescription, NewEmbeddedComponentDefinitionSourceModel)]
    [ExposeFeatureToggle(AppLibEditorCategory, DoNotAutoReferencePackagesDescription, DoNotAutoReferencePackages)]
    [ExposeFeatureToggle(AppLibEditorCategory, PreserveUninstalledReferencedPackagesDescription, PreserveUninstalledReferencedPackages, CodeReadiness.Alpha)]
    [ExposeFeatureToggle(AppLibEditorCategory, DeleteActiveConfigurationsDescription, DeleteActiveConfigurations)]
    [ExposeFeatureToggle(AppLibEditorCategory, MultipleComponentConfigurationsDescription, MultipleComponentConfigurations)]
    [ExposeFeatureToggle(AppLibEditorCategory, DragDropFromWindowsExplorerDescription, DragDropFromWindowsExplorer)]
    [ExposeFeatureToggle(AppLibEditorCategory, WeakDependencyToConfigurationDescription, WeakDependencyFromConfigurationReferenceToForEditConfiguration, CodeReadiness.GA)]
    [ExposeFeatureToggle(AppLibEditorCategory, EnableCLibraryComponentSubtypeDescription, CLibraryComponentSubtype, CodeReadiness.Alpha)]
    [ExposeFeatureToggle(DistributionDocumentFeatureCategory, DistributionDocumentAnchorLinkPanelDescription, DistributionDocumentAnchorLinkPanel)]
    [ExposeFeatureToggle(AppLibExecutionCategory, AllowGllPatchingDescription, AllowGllPatching, CodeReadiness.GA)]
    [ExposeFeatureToggle(BuiltAppDebuggingCategory, RemoteBuiltAppAttachDebuggingDescription, RemoteBuiltAppAttachDebugging, CodeReadiness.Alpha)]
    [ExposeFeatureToggle(ApplicationBuildCategory, BuiltApplicationsUseDevelopmentRuntimeEngineDescription, BuiltApplicationsUseDevelopmentRuntimeEngine)]
    [ExposeFeatureToggle(ApplicationBuildCategory, BuiltApplicationDiagnosticLoggingDescription, BuiltApplicationDiagnosticLogging)]
    [ExposeFeatureToggle(DistributionDocumentFeatureCategory, DistributionDocumentSaveBeforeBuildDescription, DistributionDocumentSaveBeforeBuild)]
    [ExposeFeatureToggle(AppLibExecutionCategory, DynamicComponentApiDescription, DynamicComponentApi, CodeReadiness.GA)]
    [ExposeFeatureToggle(AppLibExecutionCategory, AdditionalBinaryLoadingLocationsDescription, AdditionalBinaryLoadingLocations, CodeReadiness.GA)]
    [ExposeFeatureToggle(DistributionDocumentFeatureCategory, DirectoryDistributionDescription, DirectoryDistribution, CodeReadiness.Beta)]
    [ExposeFeatureToggle(DistributionDocumentFeatureCategory, TargetSpecificComponentRuntimePackageDependenciesCalculationDescription, TargetSpecificComponentRuntimePackageDependenciesCalculation, CodeReadiness.GA)]
    // Hide from the UI until it's on by default
    [ExposeFeatureToggle(ReportMalformedPackageFiles)]
    [ExposeFeatureToggle(AppLibEditorCategory, GllsDescription, Glls)]
    [ExposeFeatureToggle(AppLibEditorCategory, TreatSourceLibrariesAsGllsDescription, TreatSourceLibrariesAsGlls, new string[] { Glls })]
    [ExposeFeatureToggle(DistributionDocumentFeatureCategory, DistributionDocumentAutopopulateDescription, DistributionDocumentAutopopulate, CodeReadiness.Release, new string[] { })]
    [ExposeFeatureToggle(DistributionDocumentFeatureCategory, DistributionDocumentUxImprovementsDescription, DistributionDocumentUxImprovements, CodeReadiness.Release, new string[] { })]
    [ExposeFeatureToggle(DistributionDocumentFeatureCategory, CombinationSourceAndBinaryDistributionsDescription, CombinationSourceAndBinaryDistributions, CodeReadiness.Incomplete, new string[] { })]
    public sealed class ComponentEditorFeatureToggles : FeatureTogglesProvider<ComponentEditorFeatureToggles>
    {
        #region Constants

        // Supplied as the ExportIdentifier part metadata on this class. Its value is an opaque
        // identifier, so compare it only as a whole string.
        public const string ExportIdentifierKey = "{DA299CFD-B54F-4161-903F-3BA6A118E379}";
        // Every toggle identifier begins with this prefix. For example, ToolBarFilterButton
        // becomes "ComponentEditor.FeatureToggle.ToolBarFilterButton".
        private const string FeaturePrefix = "ComponentEditor.FeatureToggle.";
        // The category constants are the first argument of most ExposeFeatureToggle attributes and
        // group the toggles by these strings. ReportMalformedPackageFiles uses the one-argument
        // form and has no category.
        private const string AppLibEditorCategory = "Application/Library editor";
        // Shared by the anchor link, save-before-build, directory distribution, target-specific
        // dependency, autopopulate, UX and combination toggles.
        private const string DistributionDocumentFeatureCategory = "Distribution Document";
        // Used by the GLL patching, dynamic component API and additional binary loading toggles.
        private const string AppLibExecutionCategory = "Application/Library execution";
        // Used by the two built-application toggles, development runtime engine and diagnostic
        // logging.
        private const string ApplicationBuildCategory = "Application/Build";
        // Used only by the remote built-app debugging toggle.
        private const string BuiltAppDebuggingCategory = "Application/Debugging";

        // Each description constant is the second argument of its toggle's attribute. The
        // constants are not linked to the identifiers by name, so pair them by reading the
        // attribute list.
        private const string ToolBarFilterButtonDescription = "Enable the filter button on the tool bar";
        private const string ConditionalCompileSymbolEditingDescription = "Conditional compile symbols editing";
        private const string ComponentLevelConditionalCompileSymbolEditingDescription = "Application/Library-level conditional compile symbols editing";
        private const string NewEmbeddedComponentDefinitionSourceModelDescription = "Use new embedded component definition source model";
        private const string DoNotAutoReferencePackagesDescription = "Do not automatically reference any installed packages on load";
        // Paired with the PreserveUninstalledReferencedPackages identifier, whose property is
        // named IsPreserveUninstalledPackageReferencesEnabled.
        private const string PreserveUninstalledReferencedPackagesDescription = "Do not automatically clean any un-installed package references on project load";
        private const string DeleteActiveConfigurationsDescription = "Enable deleting Component configurations that are set active on some target";
        private const string MultipleComponentConfigurationsDescription = "Enable multiple component configurations";
        private const string DragDropFromWindowsExplorerDescription = "Enable drag/drop from Windows Explorer to Application/Library document";
        // Despite its shorter name, this is the description for the
        // WeakDependencyFromConfigurationReferenceToForEditConfiguration toggle.
        private const string WeakDependencyToConfigurationDescription = "Enable weak dependency from CCR to for-edit Configuration which doesn't run resolve handlers on registration";
        // The attribute pairs this with DistributionDocumentAnchorLinkPanel, whose cache and
        // property leave "Link" out of their names.
        private const string DistributionDocumentAnchorLinkPanelDescription = "Enable Distribution Document anchor links";
        private const string AllowGllPatchingDescription = "Allow patching of GLLs from different build.";
        private const string RemoteBuiltAppAttachDebuggingDescription = "Enable attaching to and debugging remote built applications";
        // Describes the BuiltApplicationsUseDevelopmentRuntimeEngine toggle, which the attribute
        // lists with no readiness level.
        private const string BuiltApplicationsUseDevelopmentRuntimeEngineDescription = "Enable auto injecting DllPath ini token during application building to use development runtime engine.";
        private const string BuiltApplicationDiagnosticLoggingDescription = "Enable built application diagnostic logging.";
        private const string DistributionDocumentSaveBeforeBuildDescription = "Enable save changes before distribution build";
        private const string DynamicComponentApiDescription = "Enable G APIs which can be used to dynamically invoke the functionalities in components.";
        private const string AdditionalBinaryLoadingLocationsDescription = "Enable additional binary loading locations for built application launching and opening component reference.";
        // The directory distribution toggle is the one attribute here registered at Beta
        // readiness.
        private const string DirectoryDistributionDescription = "Enable Directory Distribution";
        private const string TargetSpecificComponentRuntimePackageDependenciesCalculationDescription = "Allow targets to contribute custom runtime package dependencies during dependency calculation for distribution";
        // Paired with the CLibraryComponentSubtype identifier even though this constant's name
        // starts with "Enable".
        private const string EnableCLibraryComponentSubtypeDescription = "Enable creation of C Library(DLL) component subtype";
        // The older version's toggles (259's copy of this class), which its distribution document and source library
        // build still read.
        private const string GllsDescription = "Enable GLLs";
        // Its attribute passes a string array holding the Glls identifier, which matches the
        // requirement the text states.
        private const string TreatSourceLibrariesAsGllsDescription = "Treat source libraries as GLLs on desktop (Must enable the Enable GLLs toggle)";
        // This toggle and the UX improvements toggle are registered at Release readiness with an
        // empty string array.
        private const string DistributionDocumentAutopopulateDescription = "Default Distribution Document Information";
        private const string DistributionDocumentUxImprovementsDescription = "Use new Distribution Document UX";
        // Registered at Incomplete readiness with an empty string array.
        private const string CombinationSourceAndBinaryDistributionsDescription = "Enable combination of source and binary distributions";

        // The identifiers from here through CLibraryComponentSubtype use nameof. Renaming one of
        // these constants therefore also changes the identifier string that its attribute and
        // cache use.
        public const string ToolBarFilterButton = FeaturePrefix + nameof(ToolBarFilterButton);
        public const string ConditionalCompileSymbolEditing = FeaturePrefix + nameof(ConditionalCompileSymbolEditing);
        public const string ComponentLevelConditionalCompileSymbolEditing = FeaturePrefix + nameof(ComponentLevelConditionalCompileSymbolEditing);
        public const string NewEmbeddedComponentDefinitionSourceModel = FeaturePrefix + nameof(NewEmbeddedComponentDefinitionSourceModel);
        public const string DoNotAutoReferencePackages = FeaturePrefix + nameof(DoNotAutoReferencePackages);
        // The identifier comes out as
        // "ComponentEditor.FeatureToggle.PreserveUninstalledReferencedPackages", which is not the
        // word order of its property name.
        public const string PreserveUninstalledReferencedPackages = FeaturePrefix + nameof(PreserveUninstalledReferencedPackages);
        public const string DeleteActiveConfigurations = FeaturePrefix + nameof(DeleteActiveConfigurations);
        public const string MultipleComponentConfigurations = FeaturePrefix + nameof(MultipleComponentConfigurations);
        public const string DragDropFromWindowsExplorer = FeaturePrefix + nameof(DragDropFromWindowsExplorer);
        // The attribute, the cache, and the nested metadata class's Value all share this
        // identifier.
        public const string WeakDependencyFromConfigurationReferenceToForEditConfiguration = FeaturePrefix + nameof(WeakDependencyFromConfigurationReferenceToForEditConfiguration);
        public const string DistributionDocumentAnchorLinkPanel = FeaturePrefix + nameof(DistributionDocumentAnchorLinkPanel);
        public const string AllowGllPatching = FeaturePrefix + nameof(AllowGllPatching);
        public const string RemoteBuiltAppAttachDebugging = FeaturePrefix + nameof(RemoteBuiltAppAttachDebugging);
        public const string BuiltApplicationsUseDevelopmentRuntimeEngine = FeaturePrefix + nameof(BuiltApplicationsUseDevelopmentRuntimeEngine);
        public const string BuiltApplicationDiagnosticLogging = FeaturePrefix + nameof(BuiltApplicationDiagnosticLogging);
        public const string DistributionDocumentSaveBeforeBuild = FeaturePrefix + nameof(DistributionDocumentSaveBeforeBuild);
        public const string DynamicComponentApi = FeaturePrefix + nameof(DynamicComponentApi);
        public const string AdditionalBinaryLoadingLocations = FeaturePrefix + nameof(AdditionalBinaryLoadingLocations);
        // Read through IsDirectoryDistributionEnabled.
        public const string DirectoryDistribution = FeaturePrefix + nameof(DirectoryDistribution);
        // Its property is named IsTargetSpecificComponentRuntimePackageDependenciesCalculation,
        // without an "Enabled" suffix.
        public const string TargetSpecificComponentRuntimePackageDependenciesCalculation = FeaturePrefix + nameof(TargetSpecificComponentRuntimePackageDependenciesCalculation);
        // This identifier is registered without a category or description, using the one-argument
        // attribute.
        public const string ReportMalformedPackageFiles = FeaturePrefix + nameof(ReportMalformedPackageFiles);
        public const string CLibraryComponentSubtype = FeaturePrefix + nameof(CLibraryComponentSubtype);
        // The identifiers from here to the end of the list are spelled as literals. Renaming one
        // of these constants leaves its identifier string unchanged, which keeps it equal to the
        // string that the existing comment says other code reads. Here the result is
        // "ComponentEditor.FeatureToggle.Glls".
        public const string Glls = FeaturePrefix + "Glls";
        // The attribute lists Glls as a related toggle, but this identifier is independent:
        // "ComponentEditor.FeatureToggle.TreatSourceLibrariesAsGlls".
        public const string TreatSourceLibrariesAsGlls = FeaturePrefix + "TreatSourceLibrariesAsGlls";
        public const string DistributionDocumentAutopopulate = FeaturePrefix + "DistributionDocumentAutopopulate";
        public const string DistributionDocumentUxImprovements = FeaturePrefix + "DistributionDocumentUxImprovements";
        // The literal equals the constant's own name, so the identifier matches what nameof would
        // produce.
        public const string CombinationSourceAndBinaryDistributions = FeaturePrefix + "CombinationSourceAndBinaryDistributions";

        /// <summary>
        /// The part metadata (key and value) of a part that exists only while the weak dependency from a configuration
        /// reference to the for-edit configuration is enabled: the composition leaves out a part whose required feature
        /// toggle is off.
        /// </summary>
        public static class WeakDependencyFromConfigurationReferenceToForEditConfigurationFeatureToggleMetadata
        {
            /// <summary>
            /// Both members are compile-time constants, so they can be used as attribute arguments,
            /// such as a PartMetadata key and value on a part that depends on this toggle.
            /// </summary>
            public const string Key = FeatureToggleSupport.RequiredFeatureToggleKey;
            /// <summary>
            /// This is the toggle identifier itself, not its description, so it changes whenever
            /// the nameof-based identifier constant is renamed.
            /// </summary>
            public const string Value = WeakDependencyFromConfigurationReferenceToForEditConfiguration;
        }
        #endregion

        #region Setting Caches

        // Each cache is a static readonly field created during type initialization from its
        // identifier constant. The constants are compile-time values, so the order of these fields
        // does not matter.
        private static readonly FeatureToggleValueCache _toolBarFilterButton = CreateFeatureToggleValueCache(ToolBarFilterButton);
        private static readonly FeatureToggleValueCache _conditionalCompileSymbolEditing = CreateFeatureToggleValueCache(ConditionalCompileSymbolEditing);
        private static readonly FeatureToggleValueCache _componentLevelConditionalCompileSymbolEditing = CreateFeatureToggleValueCache(ComponentLevelConditionalCompileSymbolEditing);
        private static readonly FeatureToggleValueCache _newEmbeddedComponentDefinitionSourceModel = CreateFeatureToggleValueCache(NewEmbeddedComponentDefinitionSourceModel);
        private static readonly FeatureToggleValueCache _doNotAutoReferencePackages = CreateFeatureToggleValueCache(DoNotAutoReferencePackages);
        private static readonly FeatureToggleValueCache _preserveUninstalledReferencedPackages = CreateFeatureToggleValueCache(PreserveUninstalledReferencedPackages);
        private static readonly FeatureToggleValueCache _deleteActiveConfigurations = CreateFeatureToggleValueCache(DeleteActiveConfigurations);
        private static readonly FeatureToggleValueCache _multipleComponentConfigurations = CreateFeatureToggleValueCache(MultipleComponentConfigurations);
        private static readonly FeatureToggleValueCache _dragDropFromWindowsExplorer = CreateFeatureToggleValueCache(DragDropFromWindowsExplorer);
        // Built from DistributionDocumentAnchorLinkPanel even though the field name leaves out
        // "Link".
        private static readonly FeatureToggleValueCache _distributionDocumentAnchorPanel = CreateFeatureToggleValueCache(DistributionDocumentAnchorLinkPanel);
        // Built from the same identifier that the nested metadata class exposes as Value.
        private static readonly FeatureToggleValueCache _weakDependencyFromConfigurationReferenceToForEditConfiguration = CreateFeatureToggleValueCache(WeakDependencyFromConfigurationReferenceToForEditConfiguration);
        private static readonly FeatureToggleValueCache _allowGllPatching = CreateFeatureToggleValueCache(AllowGllPatching);
        private static readonly FeatureToggleValueCache _remoteBuiltAppAttachDebugging = CreateFeatureToggleValueCache(RemoteBuiltAppAttachDebugging);
        private static readonly FeatureToggleValueCache _builtApplicationsUseDevelopmentRuntimeEngine = CreateFeatureToggleValueCache(BuiltApplicationsUseDevelopmentRuntimeEngine);
        private static readonly FeatureToggleValueCache _builtApplicationDiagnosticLogging = CreateFeatureToggleValueCache(BuiltApplicationDiagnosticLogging);
        // Built from DistributionDocumentSaveBeforeBuild and read by
        // IsDistributionDocumentSaveBeforeBuildEnabled.
        private static readonly FeatureToggleValueCache _distributionSaveBeforeBuild = CreateFeatureToggleValueCache(DistributionDocumentSaveBeforeBuild);
        private static readonly FeatureToggleValueCache _dynamicComponentApi = CreateFeatureToggleValueCache(DynamicComponentApi);
        private static readonly FeatureToggleValueCache _additionalBinaryLoadingLocations = CreateFeatureToggleValueCache(AdditionalBinaryLoadingLocations);
        private static readonly FeatureToggleValueCache _directoryDistribution = CreateFeatureToggleValueCache(DirectoryDistribution);
        // Read by the property that has no "Enabled" suffix.
        private static readonly FeatureToggleValueCache _targetSpecificComponentRuntimePackageDependenciesCalculation = CreateFeatureToggleValueCache(TargetSpecificComponentRuntimePackageDependenciesCalculation);
        // Has a cache and a property like the rest, even though its attribute gives it no
        // category.
        private static readonly FeatureToggleValueCache _reportMalformedPackageFiles = CreateFeatureToggleValueCache(ReportMalformedPackageFiles);
        private static readonly FeatureToggleValueCache _cLibraryComponentSubtype = CreateFeatureToggleValueCache(CLibraryComponentSubtype);
        // The caches from here down use the literal-spelled identifiers, so their lookup strings
        // stay fixed when the constants are renamed.
        private static readonly FeatureToggleValueCache _glls = CreateFeatureToggleValueCache(Glls);
        private static readonly FeatureToggleValueCache _treatSourceLibrariesAsGlls = CreateFeatureToggleValueCache(TreatSourceLibrariesAsGlls);
        // Note the capital P in the field name, unlike the "Autopopulate" spelling in the
        // identifier.
        private static readonly FeatureToggleValueCache _distributionDocumentAutoPopulate = CreateFeatureToggleValueCache(DistributionDocumentAutopopulate);
        private static readonly FeatureToggleValueCache _distributionDocumentUxImprovements = CreateFeatureToggleValueCache(DistributionDocumentUxImprovements);
        // The last cache, matching the last identifier constant, so every identifier has exactly
        // one cache.
        private static readonly FeatureToggleValueCache _combinationSourceAndBinaryDistributions = CreateFeatureToggleValueCache(CombinationSourceAndBinaryDistributions);
        #endregion

        #region Setting Properties 

        /// <summary>
        /// Gets a value indicating whether the filter button is enabled
        /// </summary>
        public static bool IsToolBarFilterButtonEnabled => _toolBarFilterButton.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether this feature toggle is enabled or not
        /// </summary>
        public static bool IsConditionalCompileSymbolEditingEnabled => _conditionalCompileSymbolEditing.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether this feature toggle is enabled or not
        /// </summary>
        public static bool IsComponentLevelConditionalCompileSymbolEditingEnabled => _componentLevelConditionalCompileSymbolEditing.IsEnabled;

        /// <summary>
        /// Determines if the new SourceModel based implementation of embedded component definitions
        /// </summary>
        public static bool IsNewEmbeddedComponentDefinitionSourceModelEnabled => _newEmbeddedComponentDefinitionSourceModel.IsEnabled;

        /// <summary>
        /// Controls whether each project will automatically add references to each package that is installed
        /// </summary>
        public static bool IsDoNotAutoReferencePackagesEnabled => _doNotAutoReferencePackages.IsEnabled;

        /// <summary>
        /// Controls whether each project will automatically clean any package references that do not have a corresponding installed package
        /// </summary>
        public static bool IsPreserveUninstalledPackageReferencesEnabled => _preserveUninstalledReferencedPackages.IsEnabled;

        /// <summary>
        /// Enables deleting component configurations that are set active on some target
        /// </summary>
        public static bool IsDeleteActiveConfigurationsEnabled => _deleteActiveConfigurations.IsEnabled;

        /// <summary>
        /// Enables using multiple configuration at the same time in a document
        /// </summary>
        public static bool IsMultipleComponentConfigurationsEnabled => _multipleComponentConfigurations.IsEnabled;

        /// <summary>
        /// Enables the drag/drop from the windows explorer into the component editor
        /// </summary>
        public static bool IsDragDropFromWindowsExplorerEnabled => _dragDropFromWindowsExplorer.IsEnabled;

        /// <summary>
        /// Enable weak dependency from CCR to for-edit Configuration which doesn't run resolve handlers on registration
        /// </summary>
        public static bool IsWeakDependencyFromConfigurationReferenceToForEditConfigurationEnabled => _weakDependencyFromConfigurationReferenceToForEditConfiguration.IsEnabled;

        /// <summary>
        /// Enables the distribution document anchor link panel
        /// </summary>
        public static bool IsDistributionDocumentAnchorPanelEnabled => _distributionDocumentAnchorPanel.IsEnabled;

        /// <summary>
        /// Allow AB GLLs to patch AF GLLs if there is patch order and patch order bitness is compatible with the GLL bitness.
        /// </summary>
        public static bool IsAllowGllPatchingEnabled => _allowGllPatching.IsEnabled;

        /// <summary>
        /// Enables attaching and debugging remote built applications
        /// </summary>
        public static bool IsRemoteBuiltAppAttachDebuggingEnabled => _remoteBuiltAppAttachDebugging.IsEnabled;

        /// <summary>
        /// Controls whether built applications use development runtime engine.
        /// </summary>
        public static bool IsBuiltApplicationsUseDevelopmentRuntimeEngineEnabled => _builtApplicationsUseDevelopmentRuntimeEngine.IsEnabled;

        /// <summary>
        /// Controls whether built applications supports Diagnostic Logging.
        /// </summary>
        public static bool IsBuiltApplicationDiagnosticLoggingEnabled => _builtApplicationDiagnosticLogging.IsEnabled;

        /// <summary>
        /// Controls whether to save changes before distribution build.
        /// </summary>
        public static bool IsDistributionDocumentSaveBeforeBuildEnabled => _distributionSaveBeforeBuild.IsEnabled;

        /// <summary>
        /// Controls whether G API features for DCAD are enabled.
        /// </summary>
        public static bool IsDynamicComponentApiEnabled => _dynamicComponentApi.IsEnabled;

        /// <summary>
        /// Controls whether to use the additional binary loading locations.
        /// </summary>
        public static bool IsAdditionalBinaryLoadingLocationsEnabled => _additionalBinaryLoadingLocations.IsEnabled;

        /// <summary>
        /// Enables Directory Distribution.
        /// </summary>
        public static bool IsDirectoryDistributionEnabled => _directoryDistribution.IsEnabled;

        /// <summary>
        /// Enable targets to contribute custom runtime package dependencies during dependency calculation for distribution.
        /// </summary>
        public static bool IsTargetSpecificComponentRuntimePackageDependenciesCalculation => _targetSpecificComponentRuntimePackageDependenciesCalculation.IsEnabled;

        /// <summary>
        /// Enables making sure checkpoint for savetime checkpoints of the malformed file sets throws <see cref="NationalInstruments.Core.UnrecoverableError"/>.
        /// </summary>
        public static bool IsReportMalformedPackageFilesEnabled => _reportMalformedPackageFiles.IsEnabled;

        /// <summary>
        /// Enables creation of C Library(DLL) component subtype
        /// </summary>
        public static bool IsCLibraryComponentSubtypeEnabled => _cLibraryComponentSubtype.IsEnabled;

        // Returns the Glls cache's state without looking at any other toggle.
        public static bool AreGllsEnabled => _glls.IsEnabled;

        // Reads only its own cache and does not check the Glls cache itself, even though its
        // attribute names Glls.
        public static bool IsTreatSourceLibrariesAsGllsEnabled => _treatSourceLibrariesAsGlls.IsEnabled;

        // Reads the autopopulate cache, the only place that cache is used here.
        public static bool IsDistributionDocumentAutopopulateFeatureEnabled => _distributionDocumentAutoPopulate.IsEnabled;

        // Reads the UX improvements cache for the distribution document.
        public static bool IsDistributionDocumentUxImprovementsFeatureEnabled => _distributionDocumentUxImprovements.IsEnabled;

        /// <summary>Gets whether source and binary distributions may be combined (the real-time target's distribution support names it).</summary>
        public static bool IsCombinationSourceAndBinaryDistributionsEnabled => _combinationSourceAndBinaryDistributions.IsEnabled;

        #endregion
    }
}
