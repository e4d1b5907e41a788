using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// The feature toggles specific to the user interface of the platform application.
    /// </summary>
    /// <remarks>
    /// To create the toggles in VI Server, create a toggle entry in the json file named 'PlatformFrameworkFeatureToggles.json' located under the Data subdirectory of VI Server.
    /// </remarks>
    [ExportFeatureToggles]
    #region Palette categories

    #region Editor

    // Project Cache Manager
    [ExposeFeatureToggle(ProjectCacheManager, enabledAtReadiness: CodeReadiness.Internal)]
    [ExposeFeatureToggle(ProjectResolveCache, enabledAtReadiness: CodeReadiness.Internal)]
    // Warm up the shell's HTML editor with the configuration pane's controls
    [ExposeFeatureToggle(ShellHtmlEditorWarmUpActivity, enabledAtReadiness: CodeReadiness.Internal)]
    // Collapse palette categories when it grows too wide
    [ExposeFeatureToggle(EditorCategory, CollapseThePaletteWhenTooWideDescription,
        CollapseThePaletteWhenTooWide)]
    // The editors' docked palette is the palette control (PaletteControlViewModel) rather than the docked palette
    [ExposeFeatureToggle(EditorCategory, NewPaletteDescription,
        NewPalette, CodeReadiness.Development)]
    [ExposeFeatureToggle(EditorCategory, NewTargetSelectorDescription,
        NewTargetSelector, CodeReadiness.Development)]
    // Enable user-modifiable type appearance
    [ExposeFeatureToggle(EditorCategory, TypeAppearanceEditorDescription,
        TypeAppearanceEditor, CodeReadiness.NeedsReview)]
    // Enable one-click licensing actions from the evaluation banner notification
    [ExposeFeatureToggle(EditorCategory, OneClickEvaluationBannerLicensingActionsDescription,
        OneClickEvaluationBannerLicensingActions, CodeReadiness.NeedsReview)]
    // Show conpane preview in palette item info tip
    [ExposeFeatureToggle(EditorCategory, PaletteConpanePreviewDescription,
        PaletteConpanePreview, CodeReadiness.NeedsReview)]
    // Provide convenient ability to override editor hash-addition algorithm
    [ExposeFeatureToggle(EditorCategory, MergeScriptProviderAddsTerminalNamesDescription,
        MergeScriptProviderAddsTerminalNames, CodeReadiness.NeedsReview)]
    // Enable user-defined patterns for related block diagram wires.
    [ExposeFeatureToggle(EditorCategory, WirePatternDescription,
        WirePattern, CodeReadiness.Development)]
    // Improve UI responsiveness of opening a document.
    [ExposeFeatureToggle(EditorCategory, ImproveDocumentOpeningResponsivenessDescription,
        ImproveDocumentOpeningResponsiveness)]
    #endregion
    #endregion

    #region Transactions

    // Transactions
    [ExposeFeatureToggle(TransactionsCategory, MultithreadedTransactionsDescription,
        MultithreadedTransactions)]
    // Disable write lock hammer on UI thread
    [ExposeFeatureToggle(DisableUIThreadWriteLockHammer)]
    // Disable loose file target restriction on tests that haven't been fixed to run with the change.
    [ExposeFeatureToggle(DisableLooseFilesOnTargetRestrictionForTestsThatNeedToBeFixed)]
    #endregion

    #region Localization

    // Localization
    [ExposeFeatureToggle(LocalizationCategory, LocalizationFeaturesDescription,
        LocalizationFeaturesEnabled)]
    // Always show localized document strings
    [ExposeFeatureToggle(LocalizationCategory, AlwaysShowLocalizedDocumentStringsDescription,
        AlwaysShowLocalizedDocumentStrings)]
    #endregion

    #region Files Pane

    // Add items from addons directory to files pane
    [ExposeFeatureToggle(FilesPaneCategory, UserAddByReferenceAddonsDescription,
        UserAddByReferenceAddons, CodeReadiness.NeedsReview)]
    #endregion

    #region Project

    // Create Project with non-empty directory
    [ExposeFeatureToggle(ProjectCategory, CreateNewProjectWithNonEmptyStoragePathDescription,
        CreateNewProjectWithNonEmptyStoragePath)]
    // Cache files in project for all files, regardless of reference mode
    [ExposeFeatureToggle(ProjectCategory, CacheAllFilesDescription, CacheAllFiles)]
    // Allow managing files outside the shadow copy file cache from the Repository Manager
    [ExposeFeatureToggle(ProjectCategory, RepositoryManagerDescription, RepositoryManager,
        CodeReadiness.NeedsReview)]
    // Improve how single directory projects are handled by applications
    [ExposeFeatureToggle(ProjectCategory, ImproveSingleDirectoryProjectsDescription,
        ImproveSingleDirectoryProjects, CodeReadiness.NeedsReview)]
    // Enable Save Project As
    [ExposeFeatureToggle(ProjectCategory, SaveProjectAsDescription,
        SaveProjectAs, CodeReadiness.NeedsReview)]
    #endregion

    #region Block Diagram Category

    // Allow user to drag VIs from disk to diagram
    [ExposeFeatureToggle(BlockDiagramCategory, DragFromDiskToDiagramDescription,
        DragFromDiskToDiagram, CodeReadiness.NeedsReview)]
    // Allow the user to fix broken methods in clone outs.
    [ExposeFeatureToggle(BlockDiagramCategory, FixBrokenMethodCallUIDescription,
        FixBrokenMethodCallUI, CodeReadiness.NeedsReview)]
    #endregion

    #region Palette Editor

    // Allow the user to edit palette item attributes and import the palette files.
    [ExposeFeatureToggle(PaletteEditorCategory, EditPaletteItemAttributesDescription,
        EditPaletteItemAttributes)]
    #endregion

    #region Caching Category

    // If enabled, skip validating shipping addon caches
    [ExposeFeatureToggle(CachingCategory, SkipShippingAddonCacheValidationDescription,
        SkipShippingAddonCacheValidation)]
    #endregion

    #region Envoy Category

    // Enables forced loading of linked envoys and internal envoy reference counting.
    [ExposeFeatureToggle(EnvoyCategory, LoadLinkedEnvoysWhenInitializedDescription,
        LoadLinkedEnvoysWhenInitialized, CodeReadiness.NeedsReview)]

    // Run resolve handlers only if the compiler reports a resolve failure.
    [ExposeFeatureToggle(RunResolveHandlersOnlyOnResolveFailed)]

    // Run resolve handlers on any thread.
    // Should only used while doing testing and debugging even after this feature is enabled.
    // The resource manager blocks running resolve handlers on any thread, so this cannot ship until it can handle this.
    [ExposeFeatureToggle(RunResolveHandlersOnAnyThread)]

    // Compiler loads unattached shared-libraries rather than the non-shared dev build.
    [ExposeFeatureToggle(UnattachedLoad)]
    // A palette item places the contents of its source's diagram (351's inline VI merge script service requires it)
    [ExposeFeatureToggle(PaletteItemPlaceDiagramContents)]

    // Linked contexts are synchronized by hand (the panel's control definitions don't signal their linked copies).
    [ExposeFeatureToggle(ManualLinkedContextSynchronization)]
    #endregion

    #region Web Server Category

    // WebVI JavaScript Logging
    [ExposeFeatureToggle(WebServerCategory, JavaScriptVerboseLoggingDescription,
        JavaScriptVerboseLogging)]
    #endregion

    #region Panel Category

    // FrontPanel Resize with Guidelines
    [ExposeFeatureToggle(PanelCategory, UserDefinedPanelLayoutAndSizeDescription,
        UserDefinedPanelLayoutAndSize)]
    #endregion

    #region Workbook Category

    // Enable workbook exporting
    [ExposeFeatureToggle(WorkbookCategory, WorkbookExportDescription, WorkbookExport,
        CodeReadiness.Development)]
    #endregion

    #region Diagnostics

    // Verifies ownership and transaction identity for write locks
    [ExposeFeatureToggle(DiagnosticsCategory, WriteLockLifetimeVerificationDescription,
        WriteLockLifetimeVerification)]
    #endregion

    #region API Development Category

    [ExposeUserVisibleFeatureToggle(typeof(PlatformFrameworkFeatureToggles),
        PlatformFrameworkFeatureToggles.CreatingModesAndOverloads,
        userVisibleAtReadiness: CodeReadiness.NeedsReview,
        learnMoreLink: CreatingModesAndOverloadsLearnMoreLink)]
    [ExposeFeatureToggle(ApiDevelopmentCategory, ClosedOverloadGroupsDescription, ClosedOverloadGroups,
        CodeReadiness.NeedsReview)]
    #endregion

    #region .NET Category

    // Persist the project assemblies a .NET type depends on with its data type
    [ExposeFeatureToggle(DotNetCategory, PersistTypeDependencyInformationDescription,
        PersistTypeDependencyInformation)]
    // Convert the events of .NET types
    [ExposeFeatureToggle(DotNetCategory, DotNetEventsSupportDescription,
        DotNetEventsSupport)]
    #endregion
    public class PlatformFrameworkFeatureToggles : FeatureTogglesProvider<PlatformFrameworkFeatureToggles>
    {
        // Every public toggle name is this prefix plus the constant's own nameof, e.g.
        // "PlatformFramework.FeatureToggle.WirePattern". Renaming a constant therefore renames the
        // toggle key, so stored settings or json entries under the old name stop matching.
        private const string FeaturePrefix = "PlatformFramework.FeatureToggle.";

        #region Editor

        // Category strings are only referenced from the class attributes; toggles declared with a
        // name alone, such as ProjectCacheManager or UnattachedLoad, carry no category or
        // description.
        private const string EditorCategory = "Editor";

        // Collapse palette categories when it grows too wide
        /// <summary>
        /// The feature toggle
        /// </summary>
        public const string CollapseThePaletteWhenTooWide = FeaturePrefix + nameof(CollapseThePaletteWhenTooWide);

        // Each cache is a static readonly field created from the toggle name, so the static field
        // initializer must reference a name constant that is already defined; constants are
        // compile-time values, so declaration order does not matter here.
        private static readonly FeatureToggleValueCache _collapseThePaletteWhenTooWide =
            CreateFeatureToggleValueCache(CollapseThePaletteWhenTooWide);

        private const string CollapseThePaletteWhenTooWideDescription =
            "Collapse palette categories when palette grows too wide";

        /// <summary>
        /// Gets a value indicating whether this instance is collapse palettes mode on when too wide.
        /// </summary>
        public static bool IsCollapseThePaletteWhenTooWideEnabled => _collapseThePaletteWhenTooWide.IsEnabled;

        // The palette control as the editors' docked palette
        /// <summary>
        /// The feature toggle
        /// </summary>
        public const string NewPalette = FeaturePrefix + nameof(NewPalette);

        private static readonly FeatureToggleValueCache _newPalette =
            CreateFeatureToggleValueCache(NewPalette);

        private const string NewPaletteDescription =
            "Show the palette control (with its top shelf and collapsing columns) as the editors' docked palette";

        /// <summary>
        /// Gets a value indicating whether the editors' docked palette is the palette control.
        /// </summary>
        public static bool IsNewPaletteEnabled => _newPalette.IsEnabled;

        // The configuration pane's target selector (written new: 259's distribution document asks for it)
        /// <summary>
        /// The feature toggle
        /// </summary>
        public const string NewTargetSelector = FeaturePrefix + nameof(NewTargetSelector);

        private static readonly FeatureToggleValueCache _newTargetSelector =
            CreateFeatureToggleValueCache(NewTargetSelector);

        private const string NewTargetSelectorDescription =
            "Choose a document's build target with the target selector in its configuration pane";

        /// <summary>
        /// Gets a value indicating whether documents choose their build target with the configuration pane's target selector.
        /// </summary>
        public static bool IsNewTargetSelectorEnabled => _newTargetSelector.IsEnabled;

        // Enable type appearance editor
        /// <summary>
        /// The feature toggle
        /// </summary>
        public const string TypeAppearanceEditor = FeaturePrefix + nameof(TypeAppearanceEditor);

        private static readonly FeatureToggleValueCache _typeAppearanceEditor =
            CreateFeatureToggleValueCache(TypeAppearanceEditor);

        private const string TypeAppearanceEditorDescription =
            "Allow the user to customize the appearance of user-defined types";

        /// <summary>
        /// Gets a value indicating whether the type appearance editor is enabled.
        /// </summary>
        public static bool IsTypeAppearanceEditorEnabled => _typeAppearanceEditor.IsEnabled;

        // Enable one-click licensing actions out of the evaluation banner notification
        /// <summary>
        /// The feature toggle.
        /// </summary>
        public const string OneClickEvaluationBannerLicensingActions =
            FeaturePrefix + nameof(OneClickEvaluationBannerLicensingActions);

        private static readonly FeatureToggleValueCache _oneClickEvaluationBannerLicensingActions =
            CreateFeatureToggleValueCache(OneClickEvaluationBannerLicensingActions);

        private const string OneClickEvaluationBannerLicensingActionsDescription =
            "Allow one-click licensing actions from the evaluation banner";

        /// <summary>
        /// Gets a value indicating whether one-click licensing actions out of the
        /// evaluation banner notification are enabled.
        /// </summary>
        public static bool IsOneClickEvaluationBannerLicensingActionsEnabled =>
            _oneClickEvaluationBannerLicensingActions.IsEnabled;

        // Show conpane preview in palette item info tip
        /// <summary>
        /// The feature toggle.
        /// </summary>
        public const string PaletteConpanePreview = FeaturePrefix + nameof(PaletteConpanePreview);

        private static readonly FeatureToggleValueCache _paletteConpanePreview =
            CreateFeatureToggleValueCache(PaletteConpanePreview);

        private const string PaletteConpanePreviewDescription =
            "Show conpane preview in info tip for palette items";

        /// <summary>
        /// Gets a value indicating whether conpane preview in palette item
        /// info tip is enabled.
        /// </summary>
        public static bool IsPaletteConpanePreviewEnabled => _paletteConpanePreview.IsEnabled;


        // Override MergeScript addition algorithm
        /// <summary>
        /// The feature toggle
        /// </summary>
        public const string MergeScriptProviderAddsTerminalNames =
            FeaturePrefix + nameof(MergeScriptProviderAddsTerminalNames);

        private static readonly FeatureToggleValueCache _mergeScriptProviderAddsTerminalNames =
            CreateFeatureToggleValueCache(MergeScriptProviderAddsTerminalNames);

        private const string MergeScriptProviderAddsTerminalNamesDescription =
            "MergeScript providers should add MethodCall terminal names to MergeScript";

        /// <summary>
        /// Gets a value indicating whether call MergeScriptProvider and LVMergeScript addition functions passing in
        /// compiler generated terminal names should be included.
        /// </summary>
        public static bool IsMergeScriptProviderAddsTerminalNamesEnabled =>
            _mergeScriptProviderAddsTerminalNames.IsEnabled;


        // Wire Pattern
        /// <summary>
        /// The feature toggle.
        /// </summary>
        public const string WirePattern = FeaturePrefix + nameof(WirePattern);

        private static readonly FeatureToggleValueCache _wirePattern =
            CreateFeatureToggleValueCache(WirePattern);

        private const string WirePatternDescription =
            "Allow the user to customize the pattern of wires for user-defined types";

        /// <summary>
        /// Gets a value indicating whether wire pattern editor is enabled.
        /// </summary>
        public static bool IsWirePatternEnabled => _wirePattern.IsEnabled;


        // Improve DocumentOpening responsiveness
        /// <summary>
        /// The feature toggle.
        /// </summary>
        public const string ImproveDocumentOpeningResponsiveness =
            FeaturePrefix + nameof(ImproveDocumentOpeningResponsiveness);

        private static readonly FeatureToggleValueCache _improveDocumentOpeningResponsiveness =
            CreateFeatureToggleValueCache(ImproveDocumentOpeningResponsiveness);

        private const string ImproveDocumentOpeningResponsivenessDescription =
            "Improve the UI responsiveness of opening a document.";

        /// <summary>
        /// Gets a value indicating whether call improving document opening responsiveness is enabled.
        /// </summary>
        public static bool IsImproveDocumentOpeningResponsivenessEnabled =>
            _improveDocumentOpeningResponsiveness.IsEnabled;
        #endregion Editor

        #region API Development

        private const string ApiDevelopmentCategory = "API Development";

        /// <summary>
        /// Enable creating modes and overloads.
        /// </summary>
        public const string CreatingModesAndOverloads = FeaturePrefix + nameof(CreatingModesAndOverloads);
        // Passed to the user-visible toggle attribute on the class so the toggle can offer a
        // learn-more reference; it is internal so only this assembly's attribute usage reads it.
        internal const string CreatingModesAndOverloadsLearnMoreLink = "http://docs.example/documentation/en/latest/g-prog/enable-multi-mode-elements-and-overload-groups";

        // CreatingModesAndOverloads is exposed through ExposeUserVisibleFeatureToggle rather than
        // ExposeFeatureToggle, and it has no description or category constant of its own.
        private static readonly FeatureToggleValueCache _creatingModesAndOverloads =
            CreateFeatureToggleValueCache(CreatingModesAndOverloads);

        /// <summary>
        /// Gets a value indicating whether creating modes and overloads is enabled.
        /// </summary>
        public static bool IsCreatingModesAndOverloadsEnabled => _creatingModesAndOverloads.IsEnabled;

        /// <summary>
        /// Closed overload groups.
        /// </summary>
        public const string ClosedOverloadGroups = FeaturePrefix + nameof(ClosedOverloadGroups);

        // Declared after its toggle name unlike the other sections; being a const, its position
        // has no effect on initialization.
        private const string ClosedOverloadGroupsDescription = "Allow closing an overload group to prevent additional members from joining";

        private static readonly FeatureToggleValueCache _closedOverloadGroups =
            CreateFeatureToggleValueCache(ClosedOverloadGroups);

        /// <summary>
        /// Gets a value indicating whether closed overload groups is enabled.
        /// </summary>
        public static bool IsClosedOverloadGroupsEnabled => _closedOverloadGroups.IsEnabled;
        #endregion

        #region .NET

        private const string DotNetCategory = ".NET";

        /// <summary>
        /// Persist the project assemblies a .NET type depends on with its data type.
        /// </summary>
        public const string PersistTypeDependencyInformation = FeaturePrefix + nameof(PersistTypeDependencyInformation);

        private static readonly FeatureToggleValueCache _persistTypeDependencyInformation =
            CreateFeatureToggleValueCache(PersistTypeDependencyInformation);

        private const string PersistTypeDependencyInformationDescription =
            "Persist the project assemblies a .NET type depends on";

        /// <summary>
        /// Gets a value indicating whether the project assemblies a .NET type depends on are persisted with its data type.
        /// </summary>
        public static bool IsPersistTypeDependencyInformationEnabled => _persistTypeDependencyInformation.IsEnabled;

        /// <summary>
        /// Convert the events of .NET types.
        /// </summary>
        public const string DotNetEventsSupport = FeaturePrefix + nameof(DotNetEventsSupport);

        private static readonly FeatureToggleValueCache _dotNetEventsSupport =
            CreateFeatureToggleValueCache(DotNetEventsSupport);

        private const string DotNetEventsSupportDescription = "Convert the events of .NET types";

        /// <summary>
        /// Gets a value indicating whether the events of .NET types are converted.
        /// </summary>
        public static bool IsDotNetEventsSupportEnabled => _dotNetEventsSupport.IsEnabled;
        #endregion

        #region Transactions

        private const string TransactionsCategory = "Transactions";

        /// <summary>
        /// Multithreaded transactions are enabled.
        /// </summary>
        public const string MultithreadedTransactions = FeaturePrefix + nameof(MultithreadedTransactions);

        private static readonly FeatureToggleValueCache _multithreadedTransactions =
            CreateFeatureToggleValueCache(MultithreadedTransactions);

        private const string MultithreadedTransactionsDescription = "Multi-Threaded Transactions";

        /// <summary>
        /// Gets a value indicating whether multi-threaded transactions are enabled.
        /// </summary>
        public static bool AreMultithreadedTransactionsEnabled => _multithreadedTransactions.IsEnabled;

        /// <summary>
        /// Disable write lock hammer on UI thread.
        /// </summary>
        public const string DisableUIThreadWriteLockHammer = FeaturePrefix + nameof(DisableUIThreadWriteLockHammer);

        // The toggle is named as a "Disable" switch, so turning it on means the hammer is off; the
        // property below returns IsEnabled unchanged under the name
        // IsUIThreadWriteLockHammerDisabled.
        private static readonly FeatureToggleValueCache _disableUIThreadWriteLockHammer =
            CreateFeatureToggleValueCache(DisableUIThreadWriteLockHammer);

        /// <summary>
        /// Get a value indicating whether write lock hammer on UI thread is disabled.
        /// </summary>
        public static bool IsUIThreadWriteLockHammerDisabled => _disableUIThreadWriteLockHammer.IsEnabled;

        /// <summary>
        /// Disable loose file target restriction on tests that haven't been fixed to run with the change.
        /// </summary>
        public const string DisableLooseFilesOnTargetRestrictionForTestsThatNeedToBeFixed =
            FeaturePrefix + nameof(DisableLooseFilesOnTargetRestrictionForTestsThatNeedToBeFixed);

        // Same inverted sense as the write lock hammer toggle: enabling this toggle is what
        // disables the restriction, and the property reports IsEnabled as "Disabled".
        private static readonly FeatureToggleValueCache _disableLooseFilesOnTargetRestrictionForTestsThatNeedToBeFixed =
            CreateFeatureToggleValueCache(DisableLooseFilesOnTargetRestrictionForTestsThatNeedToBeFixed);

        /// <summary>
        /// Gets a value indicating whether loose file target restriction on tests that haven't been fixed and
        /// need to be disabled.
        /// </summary>
        public static bool IsLooseFilesOnTargetRestrictionForTestsThatNeedToBeFixedDisabled =>
            _disableLooseFilesOnTargetRestrictionForTestsThatNeedToBeFixed.IsEnabled;
        #endregion Transactions

        #region Localization

        private const string LocalizationCategory = "Localization";

        /// <summary>
        /// Show Localization Features
        /// </summary>
        public const string LocalizationFeaturesEnabled = FeaturePrefix + nameof(LocalizationFeaturesEnabled);

        private static readonly FeatureToggleValueCache _localizationFeaturesEnabled =
            CreateFeatureToggleValueCache(LocalizationFeaturesEnabled);

        private const string LocalizationFeaturesDescription = "Enable Additional Localization Features";

        /// <summary>
        /// Gets a value indicating whether localization features are enabled.
        /// </summary>
        public static bool AreLocalizationFeaturesEnabled => _localizationFeaturesEnabled.IsEnabled;

        /// <summary>
        /// Always Show Localized Document Strings
        /// </summary>
        public const string AlwaysShowLocalizedDocumentStrings = FeaturePrefix + nameof(AlwaysShowLocalizedDocumentStrings);

        private static readonly FeatureToggleValueCache _alwaysShowLocalizedDocumentStrings =
            CreateFeatureToggleValueCache(AlwaysShowLocalizedDocumentStrings);

        private const string AlwaysShowLocalizedDocumentStringsDescription = "Always Show Localized Document Strings";

        /// <summary>
        /// Gets a value indicating whether localized document strings should always be shown.
        /// </summary>
        public static bool IsAlwaysShowLocalizedDocumentStringsEnabled => _alwaysShowLocalizedDocumentStrings.IsEnabled;

        #endregion

        #region Files Pane

        private const string FilesPaneCategory = "Files Pane";

        /// <summary>
        /// Add items from addons directory to files pane
        /// </summary>
        public const string UserAddByReferenceAddons = FeaturePrefix + nameof(UserAddByReferenceAddons);

        private static readonly FeatureToggleValueCache _userAddByReferenceAddons =
            CreateFeatureToggleValueCache(UserAddByReferenceAddons);

        private const string UserAddByReferenceAddonsDescription = "Add items from addons directory directly to file explorer";

        /// <summary>
        /// Gets a value indicating whether adding items from the addons directory to the files pane is enabled.
        /// </summary>
        public static bool IsUserAddByReferenceAddonsEnabled => _userAddByReferenceAddons.IsEnabled;
        #endregion

        #region Project

        private const string ProjectCategory = "Project";

        /// <summary>
        /// Create New Project with non-empty storage path
        /// </summary>
        public const string CreateNewProjectWithNonEmptyStoragePath =
            FeaturePrefix + nameof(CreateNewProjectWithNonEmptyStoragePath);

        private static readonly FeatureToggleValueCache _createNewProjectWithNonEmptyStoragePath =
            CreateFeatureToggleValueCache(CreateNewProjectWithNonEmptyStoragePath);

        private const string CreateNewProjectWithNonEmptyStoragePathDescription =
            "Create new and unsaved project with non-empty storage path";

        /// <summary>
        /// Gets a value indicating whether creating new project with a non empty storage path is enabled
        /// </summary>
        public static bool IsCreateNewProjectWithNonEmptyStoragePathEnabled => _createNewProjectWithNonEmptyStoragePath.IsEnabled;

        /// <summary>
        /// Cache all files in the project, regardless of whether there are references to files outside the shadow copy file cache
        /// </summary>
        public const string CacheAllFiles =
            FeaturePrefix + nameof(CacheAllFiles);

        private static readonly FeatureToggleValueCache _cacheAllFiles =
            CreateFeatureToggleValueCache(CacheAllFiles);

        private const string CacheAllFilesDescription =
            "Enable shadow copy file caching for all files in the project, including by reference files";

        /// <summary>
        /// Gets a value indicating whether the shadow copy file cache management should cache all files
        /// </summary>
        public static bool IsCacheAllFilesEnabled => _cacheAllFiles.IsEnabled;

        /// <summary>
        /// Allow managing files outside the shadow copy file cache from the Repository Manager
        /// </summary>
        public const string RepositoryManager =
            FeaturePrefix + nameof(RepositoryManager);

        private static readonly FeatureToggleValueCache _repositoryManager =
            CreateFeatureToggleValueCache(RepositoryManager);

        private const string RepositoryManagerDescription =
            "Enable Repository Manager";

        /// <summary>
        /// Gets a value indicating whether the Repository Manager is enabled
        /// </summary>
        public static bool IsRepositoryManagerEnabled => _repositoryManager.IsEnabled;

        /// <summary>
        /// Verify that the Repository Manager is enabled
        /// </summary>
        public static void VerifyRepositoryManagerIsEnabled()
            => VerifyToggleIsEnabled(_repositoryManager);

        /// <summary>
        /// Project cache manager which allows dlls from shadowcopy to be freed on unprive unload.
        /// </summary>
        public const string ProjectCacheManager = FeaturePrefix + nameof(ProjectCacheManager);

        // ProjectCacheManager and ProjectResolveCache are declared on the class with only a name
        // and Internal readiness, so they have no description constants in this file.
        private static readonly FeatureToggleValueCache _projectCacheManager =
            CreateFeatureToggleValueCache(ProjectCacheManager);

        /// <summary>
        /// Gets a value indicating whether project cache manager is enabled.
        /// </summary>
        public static bool IsProjectCacheManagerEnabled => _projectCacheManager.IsEnabled;

        // Written new (405's configuration pane warm-up asks for it): declared with a name only, as ProjectCacheManager.
        /// <summary>
        /// Whether the configuration pane's warm-up also makes the shell's HTML editor.
        /// </summary>
        public const string ShellHtmlEditorWarmUpActivity = FeaturePrefix + nameof(ShellHtmlEditorWarmUpActivity);

        private static readonly FeatureToggleValueCache _shellHtmlEditorWarmUpActivity =
            CreateFeatureToggleValueCache(ShellHtmlEditorWarmUpActivity);

        /// <summary>
        /// Gets a value indicating whether the configuration pane's warm-up makes the shell's HTML editor.
        /// </summary>
        public static bool IsShellHtmlEditorWarmUpActivityEnabled => _shellHtmlEditorWarmUpActivity.IsEnabled;

        /// <summary>
        /// Verify that project cache manager is enabled.
        /// </summary>
        public static void VerifyProjectCacheManagerIsEnabled()
            => VerifyToggleIsEnabled(_projectCacheManager);

        /// <summary>
        /// Project resolve cache speeds up app starting time.
        /// </summary>
        public const string ProjectResolveCache = FeaturePrefix + nameof(ProjectResolveCache);

        private static readonly FeatureToggleValueCache _projectResolveCache =
            CreateFeatureToggleValueCache(ProjectResolveCache);

        /// <summary>
        /// Gets a value indicating whether project resolve cache is enabled.
        /// </summary>
        public static bool IsProjectResolveCacheEnabled => _projectResolveCache.IsEnabled;

        /// <summary>
        /// Improve how single directory projects are handled by applications
        /// </summary>
        public const string ImproveSingleDirectoryProjects =
            FeaturePrefix + nameof(ImproveSingleDirectoryProjects);

        private static readonly FeatureToggleValueCache _improveSingleDirectoryProjects =
            CreateFeatureToggleValueCache(ImproveSingleDirectoryProjects);

        private const string ImproveSingleDirectoryProjectsDescription =
            "Improve how single directory projects are handled by applications";

        /// <summary>
        /// Gets a value indicating whether improved handling of single directory projects is enabled
        /// </summary>
        public static bool IsImproveSingleDirectoryProjectsEnabled => _improveSingleDirectoryProjects.IsEnabled;

        /// <summary>
        /// Enable Save Project As
        /// </summary>
        public const string SaveProjectAs =
            FeaturePrefix + nameof(SaveProjectAs);

        private static readonly FeatureToggleValueCache _saveProjectAs =
            CreateFeatureToggleValueCache(SaveProjectAs);

        private const string SaveProjectAsDescription =
            "Enable Save Project As";

        /// <summary>
        /// Gets a value indicating whether Save Project As is enabled
        /// </summary>
        public static bool IsSaveProjectAsEnabled => _saveProjectAs.IsEnabled;

        #endregion

        #region Palette Editor Category

        private const string PaletteEditorCategory = "Palette Editor";

        /// <summary>
        /// Allow the user to edit palette item attributes and import the palette files.
        /// </summary>
        public const string EditPaletteItemAttributes =
            FeaturePrefix + nameof(EditPaletteItemAttributes);

        private static readonly FeatureToggleValueCache _editPaletteItemAttributes =
            CreateFeatureToggleValueCache(EditPaletteItemAttributes);

        private const string EditPaletteItemAttributesDescription =
            "Enable editing palette item attributes";

        /// <summary>
        /// Gets a value indicating whether the palette item attributes can be edited
        /// </summary>
        public static bool IsEditingPaletteItemAttributesEnabled => _editPaletteItemAttributes.IsEnabled;

        #endregion

        #region Caching Category

        private const string CachingCategory = "Caching";

        /// <summary>
        /// Gets a value indicating whether package artifact validation should be skipped
        /// </summary>
        public const string SkipShippingAddonCacheValidation = FeaturePrefix + nameof(SkipShippingAddonCacheValidation);

        // The public property for this toggle is named SkipShippingAddonCacheValidationIsEnabled,
        // breaking the Is...Enabled pattern used elsewhere; callers must use that exact name.
        private static readonly FeatureToggleValueCache _skipShippingAddonCacheValidation =
            CreateFeatureToggleValueCache(SkipShippingAddonCacheValidation);

        private const string SkipShippingAddonCacheValidationDescription =
            "Skip validation of shipping addon caches";

        /// <summary>
        /// Gets a value indicating whether package artifact validation should be skipped
        /// </summary>
        public static bool SkipShippingAddonCacheValidationIsEnabled => _skipShippingAddonCacheValidation.IsEnabled;

        #endregion

        #region Envoy Category

        // The category text is "Envoys" while the region and constant say Envoy; only the string
        // value is shown to users.
        private const string EnvoyCategory = "Envoys";

        /// <summary>
        /// Enables code paths that force loading of linked envoys and internal envoy reference counting.
        /// </summary>
        public const string LoadLinkedEnvoysWhenInitialized =
            FeaturePrefix + nameof(LoadLinkedEnvoysWhenInitialized);

        private static readonly FeatureToggleValueCache _loadLinkedEnvoysWhenInitialized =
            CreateFeatureToggleValueCache(LoadLinkedEnvoysWhenInitialized);

        private const string LoadLinkedEnvoysWhenInitializedDescription =
            "Force load linked envoys. Keep links loaded until all links are ready to unload.";

        /// <summary>
        /// Gets a value indicating whether linked envoys are forced to load at initialization.
        /// </summary>
        public static bool IsLoadLinkedEnvoysWhenInitializedEnabled => _loadLinkedEnvoysWhenInitialized.IsEnabled;

        /// <summary>
        /// Enables run resolve handlers only when compiler reports a resolve failure.
        /// </summary>
        public const string RunResolveHandlersOnlyOnResolveFailed =
            FeaturePrefix + nameof(RunResolveHandlersOnlyOnResolveFailed);

        // This toggle, RunResolveHandlersOnAnyThread and UnattachedLoad are declared with a name
        // only, so they appear without category or description.
        private static readonly FeatureToggleValueCache _runResolveHandlersOnlyOnResolveFailed =
            CreateFeatureToggleValueCache(RunResolveHandlersOnlyOnResolveFailed);

        /// <summary>
        /// Gets a value indicating whether resolve handlers are run only when compiler reports a resolve failure.
        /// </summary>
        public static bool IsRunResolveHandlersOnlyOnResolveFailedEnabled => _runResolveHandlersOnlyOnResolveFailed.IsEnabled;

        /// <summary>
        /// Enables run resolve handlers on any thread.
        /// </summary>
        public const string RunResolveHandlersOnAnyThread =
            FeaturePrefix + nameof(RunResolveHandlersOnAnyThread);

        // The class attribute notes this is for testing and debugging only, because the resource
        // manager blocks running resolve handlers on any thread.
        private static readonly FeatureToggleValueCache _runResolveHandlersOnAnyThread =
            CreateFeatureToggleValueCache(RunResolveHandlersOnAnyThread);

        /// <summary>
        /// Gets a value indicating whether resolve handlers should be run on any thread.
        /// </summary>
        public static bool IsRunResolveHandlersOnAnyThreadEnabled => _runResolveHandlersOnAnyThread.IsEnabled;

        /// <summary>
        /// Enables compiler loading unattached shared-libraries rather than the non-shared dev build (debug dir).
        /// </summary>
        public const string UnattachedLoad =
            FeaturePrefix + nameof(UnattachedLoad);

        private static readonly FeatureToggleValueCache _unattachedLoad =
            CreateFeatureToggleValueCache(UnattachedLoad);

        /// <summary>
        /// Gets a value indicating whether loading unattached shared-libraries is enabled.
        /// </summary>
        public static bool IsUnattachedLoadEnabled => _unattachedLoad.IsEnabled;

        /// <summary>
        /// The feature toggle: a palette item places the contents of its source's diagram, not a call of the source.
        /// </summary>
        public const string PaletteItemPlaceDiagramContents = FeaturePrefix + nameof(PaletteItemPlaceDiagramContents);

        private static readonly FeatureToggleValueCache _paletteItemPlaceDiagramContents =
            CreateFeatureToggleValueCache(PaletteItemPlaceDiagramContents);

        /// <summary>
        /// Gets a value indicating whether palette items place the contents of their sources' diagrams.
        /// </summary>
        public static bool IsPaletteItemPlaceDiagramContentsEnabled => _paletteItemPlaceDiagramContents.IsEnabled;

        /// <summary>
        /// Linked contexts are synchronized by hand: a control updated from its control definition neither checks nor
        /// signals its copies in the linked contexts.
        /// </summary>
        public const string ManualLinkedContextSynchronization =
            FeaturePrefix + nameof(ManualLinkedContextSynchronization);

        private static readonly FeatureToggleValueCache _manualLinkedContextSynchronization =
            CreateFeatureToggleValueCache(ManualLinkedContextSynchronization);

        /// <summary>
        /// Gets a value indicating whether linked contexts are synchronized by hand.
        /// </summary>
        public static bool IsManualLinkedContextSynchronizationEnabled => _manualLinkedContextSynchronization.IsEnabled;

        #endregion

        #region Web Server Category

        private const string WebServerCategory = "Web Server";

        /// <summary>
        ///JavaScript Logging
        /// </summary>
        public const string JavaScriptVerboseLogging = FeaturePrefix + nameof(JavaScriptVerboseLogging);

        private static readonly FeatureToggleValueCache _javaScriptVerboseLogging =
            CreateFeatureToggleValueCache(JavaScriptVerboseLogging);

        private const string JavaScriptVerboseLoggingDescription = "Verbose Logging of WebVI JavaScript";

        /// <summary>
        /// Gets a value indicating whether verbose JavaScript logging is enabled.
        /// </summary>
        public static bool IsJavaScriptVerboseLoggingEnabled => _javaScriptVerboseLogging.IsEnabled;
        #endregion

        #region Panel

        // The constant is PanelCategory but the displayed category is "Front Panel".
        private const string PanelCategory = "Front Panel";

        /// <summary>
        /// User Defined Panel Size
        /// </summary>
        public const string UserDefinedPanelLayoutAndSize = FeaturePrefix + nameof(UserDefinedPanelLayoutAndSize);

        private static readonly FeatureToggleValueCache _userDefinedPanelLayoutAndSize =
            CreateFeatureToggleValueCache(UserDefinedPanelLayoutAndSize);

        private const string UserDefinedPanelLayoutAndSizeDescription = "Enable FrontPanel Resize with Guidelines";

        /// <summary>
        /// Gets a value indicating whether user defined panel layout is enabled.
        /// </summary>
        public static bool IsUserDefinedPanelLayoutAndSizeEnabled => _userDefinedPanelLayoutAndSize.IsEnabled;
        #endregion

        #region Workbook

        private const string WorkbookCategory = "Workbook";

        /// <summary>
        ///Workbook Export
        /// </summary>
        public const string WorkbookExport = FeaturePrefix + nameof(WorkbookExport);

        // The field carries a "Cache" suffix unlike the other cache fields; it is read only by
        // IsWorkbookExportEnabled.
        private static readonly FeatureToggleValueCache _workbookExportCache =
            CreateFeatureToggleValueCache(WorkbookExport);

        private const string WorkbookExportDescription = "Enable the export functionality for workbooks";

        /// <summary>
        /// Gets a value indicating whether workbook export is enabled.
        /// </summary>
        public static bool IsWorkbookExportEnabled => _workbookExportCache.IsEnabled;

        #endregion

        #region Block Diagram

        private const string BlockDiagramCategory = "Block Diagram";

        /// <summary>
        /// Allow the user to drag VIs from disk to the diagram.
        /// </summary>
        public const string DragFromDiskToDiagram = FeaturePrefix + nameof(DragFromDiskToDiagram);

        private static readonly FeatureToggleValueCache _dragFromDiskToDiagram =
            CreateFeatureToggleValueCache(DragFromDiskToDiagram);

        private const string DragFromDiskToDiagramDescription =
            "Drag items from addons directory to a diagram";

        /// <summary>
        /// Gets a value indicating whether the user can drag VIs from disk to the diagram.
        /// </summary>
        public static bool IsDragFromDiskToDiagramEnabled => _dragFromDiskToDiagram.IsEnabled;

        /// <summary>
        /// Allow the user to fix broken methods in clone outs.
        /// </summary>
        public const string FixBrokenMethodCallUI = FeaturePrefix + nameof(FixBrokenMethodCallUI);

        // The public property for this cache is IsFixBrokenmethodCallUIEnabled, with a lower-case
        // "m"; callers must match that spelling.
        private static readonly FeatureToggleValueCache _fixBrokenMethodCallUI =
            CreateFeatureToggleValueCache(FixBrokenMethodCallUI);

        private const string FixBrokenMethodCallUIDescription =
            "Provide options for fixing broken method calls.";

        /// <summary>
        /// Gets a value indicating whether the user has been given options when handling
        /// fixing broken methodcalls in the LabVIEW backend.
        /// </summary>
        public static bool IsFixBrokenmethodCallUIEnabled => _fixBrokenMethodCallUI.IsEnabled;
        #endregion

        #region Diagnostics

        private const string DiagnosticsCategory = "Diagnostics";

        /// <summary>
        /// Verifies ownership and transaction identity for write locks.
        /// </summary>
        public const string WriteLockLifetimeVerification = FeaturePrefix + nameof(WriteLockLifetimeVerification);

        private static readonly FeatureToggleValueCache _writeLockLifetimeVerification =
            CreateFeatureToggleValueCache(WriteLockLifetimeVerification);

        private const string WriteLockLifetimeVerificationDescription =
            "Enable write lock lifetime verification";

        /// <summary>
        /// Gets a value indicating whether write lock lifetime verification is enabled.
        /// </summary>
        public static bool IsWriteLockLifetimeVerificationEnabled => _writeLockLifetimeVerification.IsEnabled;

        #endregion

        /// <summary>
        /// Specifies those feature toggle items to exclude from being a feature toggle.
        /// </summary>
        /// <param name="featureName">The name of the feature toggle item under consideration.</param>
        /// <returns>
        /// <c>True</c>, if the feature toggle is to be included; <c>false</c> if, the feature toggle is to be excluded.
        /// </returns>
        protected override bool IncludeFeatureToggleItem(string featureName)
        {
            // EditPaletteItemAttributes is the only toggle filtered here; it is offered only when
            // the current readiness support allows Incomplete code, regardless of how its
            // attribute is declared. Every other name falls through to the base rule.
            if (featureName == EditPaletteItemAttributes)
                return CodeReadinessSupport.AllowReadiness(CodeReadiness.Incomplete);
            // Names other than EditPaletteItemAttributes keep whatever inclusion rule the base
            // provider applies, so adding a new toggle needs no change here unless it needs its
            // own readiness gate.
            return base.IncludeFeatureToggleItem(featureName);
        }
    }
}
