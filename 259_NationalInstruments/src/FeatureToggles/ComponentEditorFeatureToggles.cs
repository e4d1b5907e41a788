/*
 * Declares the named on/off switches for the application/library editor, its execution and the
 * distribution document, and exposes each one as a static boolean. Each toggle's full name is a
 * public constant built from a shared prefix. That same constant is passed both to an
 * ExposeFeatureToggle attribute on the class, with a category and a description, and to
 * CreateFeatureToggleValueCache, whose result is held in a static readonly field. Each Is or Are
 * property returns IsEnabled of its field. The class is exported through ExportFeatureToggles and
 * tagged with ExportIdentifierKey as part metadata, so a new toggle needs its description, name
 * constant, attribute, cache field and property added together.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Feature toggles for the application/library editor.
    /// </summary>
    [ExportFeatureToggles]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    [ExposeFeatureToggle(AppLibExecutionCategory, GetCommandLineArgumentsNodeDescription, GetCommandLineArgumentsNode, CodeReadiness.Release, new string[] { })]
    [ExposeFeatureToggle(AppLibExecutionCategory, NewGllDependencyLayoutDescription, NewGllDependencyLayout)]
    [ExposeFeatureToggle(AppLibEditorCategory, ToolBarFilterButtonDescription, ToolBarFilterButton)]
    [ExposeFeatureToggle(AppLibEditorCategory, ConditionalCompileSymbolEditingDescription, ConditionalCompileSymbolEditing)]
    [ExposeFeatureToggle(AppLibEditorCategory, ComponentLevelConditionalCompileSymbolEditingDescription, ComponentLevelConditionalCompileSymbolEditing)]
    [ExposeFeatureToggle(AppLibEditorCategory, NewEmbeddedComponentDefinitionSourceModelDescription, NewEmbeddedComponentDefinitionSourceModel)]
    [ExposeFeatureToggle(AppLibEditorCategory, DontAutoReferencePackagesDescription, DontAutoReferencePackages)]
    [ExposeFeatureToggle(AppLibEditorCategory, PreserveUninstalledReferencedPackagesDescription, PreserveUninstalledReferencedPackages, CodeReadiness.Incomplete, new string[] { })]
    [ExposeFeatureToggle(AppLibEditorCategory, DeleteActiveConfigurationsDescription, DeleteActiveConfigurations)]
    [ExposeFeatureToggle(AppLibEditorCategory, MultipleComponentConfigurationsDescription, MultipleComponentConfigurations)]
    [ExposeFeatureToggle(AppLibEditorCategory, DragDropFromWindowsExplorerDescription, DragDropFromWindowsExplorer)]
    [ExposeFeatureToggle(AppLibEditorCategory, GllsDescription, Glls)]
    [ExposeFeatureToggle(AppLibEditorCategory, TreatSourceLibrariesAsGllsDescription, TreatSourceLibrariesAsGlls, new string[] { Glls })]
    [ExposeFeatureToggle(AppLibEditorCategory, WeakDependencyToConfigurationDescription, WeakDependencyFromConfigReferenceToForEditConfig, CodeReadiness.NextRelease, new string[] { })]
    [ExposeFeatureToggle(DistributionDocumentFeatureCategory, DistributionDocumentAutopopulateDescription, DistributionDocumentAutopopulate, CodeReadiness.Release, new string[] { })]
    [ExposeFeatureToggle(DistributionDocumentFeatureCategory, DistributionDocumentUxImprovementsDescription, DistributionDocumentUxImprovements, CodeReadiness.Release, new string[] { })]
    [ExposeFeatureToggle(DistributionDocumentFeatureCategory, DistributionDocumentImprovedDependencyAlertDescription, DistributionDocumentImprovedDependencyAlert, CodeReadiness.Release, new string[] { DistributionDocumentUxImprovements })]
    [ExposeFeatureToggle(DistributionDocumentFeatureCategory, DistributionDocumentAnchorLinkPanelDescription, DistributionDocumentAnchorLinkPanel, new string[] { DistributionDocumentUxImprovements })]
    [ExposeFeatureToggle(DistributionDocumentFeatureCategory, DistributionDocumentAutoCalculateDependenciesOnAddDescription, DistributionDocumentAutoCalculateDependenciesOnAdd, CodeReadiness.Release, new string[] { DistributionDocumentUxImprovements })]
    [ExposeFeatureToggle(DistributionDocumentFeatureCategory, CombinationSourceAndBinaryDistributionsDescription, CombinationSourceAndBinaryDistributions, CodeReadiness.Incomplete, new string[] { })]
    public sealed class ComponentEditorFeatureToggles : FeatureTogglesProvider<ComponentEditorFeatureToggles>
    {
        /// <summary>
        /// The export identifier of this provider.
        /// </summary>
        public const string ExportIdentifierKey = "{DA299CFD-B54F-4161-903F-3BA6A118E379}";

        // Every toggle name below is a const built from this prefix, so the concatenation is
        // folded at compile time; for example, Glls becomes "ComponentEditor.FeatureToggle.Glls".
        // Changing the prefix renames every toggle at once.
        private const string FeaturePrefix = "ComponentEditor.FeatureToggle.";
        // Category strings are the first argument of each ExposeFeatureToggle attribute, and
        // toggles that pass the same string share a category; most toggles use this editor
        // category.
        private const string AppLibEditorCategory = "Application/Library editor";
        // Six toggles use this category: autopopulate, UX improvements, improved dependency alert,
        // anchor link panel, auto-calculated dependencies on add, and combined source and binary
        // distributions.
        private const string DistributionDocumentFeatureCategory = "Distribution Document";
        // Only GetCommandLineArgumentsNode and NewGllDependencyLayout are placed in this execution
        // category.
        private const string AppLibExecutionCategory = "Application/Library execution";

        // Descriptions are passed only as the second argument of the matching ExposeFeatureToggle
        // attribute, and nothing else in this class reads them, so their wording can change
        // without touching any toggle name.
        private const string ToolBarFilterButtonDescription = "Enable the filter button on the tool bar";
        private const string GetCommandLineArgumentsNodeDescription = "Enable the Command Line Arguments node on palette";
        private const string NewGllDependencyLayoutDescription = "Build GLL/EXE into its own self-named directory under the build output folder";
        private const string ConditionalCompileSymbolEditingDescription = "Conditional compile symbols editing";
        private const string ComponentLevelConditionalCompileSymbolEditingDescription = "Application/Library-level conditional compile symbols editing";
        private const string NewEmbeddedComponentDefinitionSourceModelDescription = "Use new embedded component definition source model";
        private const string DontAutoReferencePackagesDescription = "Do not automatically reference any installed packages on load";
        private const string PreserveUninstalledReferencedPackagesDescription = "Do not automatically clean any un-installed package references on project load";
        private const string DeleteActiveConfigurationsDescription = "Enable deleting Component configurations that are set active on some target";
        private const string MultipleComponentConfigurationsDescription = "Enable multiple component configurations";
        private const string DragDropFromWindowsExplorerDescription = "Enable drag/drop from Windows Explorer to Application/Library document";
        private const string GllsDescription = "Enable GLLs";
        // The requirement stated in this text is mirrored in the attribute for
        // TreatSourceLibrariesAsGlls, whose trailing array lists Glls. The cache and property for
        // this toggle do not check Glls themselves, so IsTreatSourceLibrariesAsGllsEnabled reports
        // this toggle alone.
        private const string TreatSourceLibrariesAsGllsDescription = "Treat source libraries as GLLs on desktop (Must enable the Enable GLLs toggle)";
        // This description belongs to the toggle named
        // WeakDependencyFromConfigReferenceToForEditConfig. The two constant names differ, so pair
        // them through the attribute rather than by name.
        private const string WeakDependencyToConfigurationDescription = "Enable weak dependency from CCR to for-edit Configuration which doesn't run resolve handlers on registration";
        private const string DistributionDocumentAutopopulateDescription = "Default Distribution Document Information";
        private const string DistributionDocumentUxImprovementsDescription = "Use new Distribution Document UX";
        // This toggle and the next two list DistributionDocumentUxImprovements in their attribute
        // arrays; apart from Glls, it is the only toggle named in any such array.
        private const string DistributionDocumentImprovedDependencyAlertDescription = "Use improved alerts for Distribution Dependencies";
        private const string DistributionDocumentAnchorLinkPanelDescription = "Enable Distribution Document anchor links";
        private const string DistributionDocumentAutoCalculateDependenciesOnAddDescription = "Enable auto-calculation of dependencies on adding members to Distribution Document";
        private const string CombinationSourceAndBinaryDistributionsDescription = "Enable combination of source and binary distributions";

        // These names are public const values, so other assemblies embed the string at compile
        // time and must be rebuilt to see a changed value. Each name is used in its
        // ExposeFeatureToggle attribute and in its cache field below. Glls and
        // DistributionDocumentUxImprovements also appear in other toggles' attribute arrays.
        public const string ToolBarFilterButton = FeaturePrefix + "ToolBarFilterButton";
        public const string GetCommandLineArgumentsNode = FeaturePrefix + "GetCommandLineArgumentsNode";
        public const string NewGllDependencyLayout = FeaturePrefix + "NewGllDependencyLayout";
        public const string ConditionalCompileSymbolEditing = FeaturePrefix + "ConditionalCompileSymbolEditing";
        public const string ComponentLevelConditionalCompileSymbolEditing = FeaturePrefix + "ComponentLevelConditionalCompileSymbolEditing";
        public const string NewEmbeddedComponentDefinitionSourceModel = FeaturePrefix + "NewEmbeddedComponentDefinitionSourceModel";
        public const string DontAutoReferencePackages = FeaturePrefix + "DontAutoReferencePackages";
        public const string PreserveUninstalledReferencedPackages = FeaturePrefix + "PreserveUninstalledReferencedPackages";
        public const string DeleteActiveConfigurations = FeaturePrefix + "DeleteActiveConfigurations";
        public const string MultipleComponentConfigurations = FeaturePrefix + "MultipleComponentConfigurations";
        public const string DragDropFromWindowsExplorer = FeaturePrefix + "DragDropFromWindowsExplorer";
        public const string Glls = FeaturePrefix + "Glls";
        public const string TreatSourceLibrariesAsGlls = FeaturePrefix + "TreatSourceLibrariesAsGlls";
        public const string WeakDependencyFromConfigReferenceToForEditConfig = FeaturePrefix + "WeakDependencyFromConfigReferenceToForEditConfig";
        public const string DistributionDocumentAutopopulate = FeaturePrefix + "DistributionDocumentAutopopulate";
        public const string DistributionDocumentUxImprovements = FeaturePrefix + "DistributionDocumentUxImprovements";
        public const string DistributionDocumentImprovedDependencyAlert = FeaturePrefix + "DistributionDocumentImprovedDependencyAlert";
        public const string DistributionDocumentAnchorLinkPanel = FeaturePrefix + "DistributionDocumentAnchorLinkPanel";
        public const string DistributionDocumentAutoCalculateDependenciesOnAdd = FeaturePrefix + "DistributionDocumentAutoCalculateDependenciesOnAdd";
        public const string CombinationSourceAndBinaryDistributions = FeaturePrefix + "CombinationSourceAndBinaryDistributions";

        // Static readonly fields are initialized once, in textual order, during type
        // initialization, so every CreateFeatureToggleValueCache call has run before any property
        // below can be read. The field order differs from the constant order, with the
        // distribution document fields placed before _glls; that changes only the order of these
        // calls.
        private static readonly FeatureToggleValueCache _toolBarFilterButton = CreateFeatureToggleValueCache(ToolBarFilterButton);
        private static readonly FeatureToggleValueCache _getCommandLineArgumentsNode = CreateFeatureToggleValueCache(GetCommandLineArgumentsNode);
        private static readonly FeatureToggleValueCache _newGllDependencyLayout = CreateFeatureToggleValueCache(NewGllDependencyLayout);
        private static readonly FeatureToggleValueCache _conditionalCompileSymbolEditing = CreateFeatureToggleValueCache(ConditionalCompileSymbolEditing);
        private static readonly FeatureToggleValueCache _componentLevelConditionalCompileSymbolEditing = CreateFeatureToggleValueCache(ComponentLevelConditionalCompileSymbolEditing);
        private static readonly FeatureToggleValueCache _newEmbeddedComponentDefinitionSourceModel = CreateFeatureToggleValueCache(NewEmbeddedComponentDefinitionSourceModel);
        private static readonly FeatureToggleValueCache _dontAutoReferencePackages = CreateFeatureToggleValueCache(DontAutoReferencePackages);
        private static readonly FeatureToggleValueCache _preserveUninstalledReferencedPackages = CreateFeatureToggleValueCache(PreserveUninstalledReferencedPackages);
        private static readonly FeatureToggleValueCache _deleteActiveConfigurations = CreateFeatureToggleValueCache(DeleteActiveConfigurations);
        private static readonly FeatureToggleValueCache _multipleComponentConfigurations = CreateFeatureToggleValueCache(MultipleComponentConfigurations);
        private static readonly FeatureToggleValueCache _dragDropFromWindowsExplorer = CreateFeatureToggleValueCache(DragDropFromWindowsExplorer);
        // The field name capitalizes AutoPopulate, while the constant and property use
        // Autopopulate; all three refer to the same toggle.
        private static readonly FeatureToggleValueCache _distributionDocumentAutoPopulate = CreateFeatureToggleValueCache(DistributionDocumentAutopopulate);
        private static readonly FeatureToggleValueCache _distributionDocumentUxImprovements = CreateFeatureToggleValueCache(DistributionDocumentUxImprovements);
        private static readonly FeatureToggleValueCache _distributionDocumentImprovedDependencyAlert = CreateFeatureToggleValueCache(DistributionDocumentImprovedDependencyAlert);
        // Despite the shorter field name, this cache holds the DistributionDocumentAnchorLinkPanel
        // toggle, and IsDistributionDocumentAnchorPanelEnabled reads it.
        private static readonly FeatureToggleValueCache _distributionDocumentAnchorPanel = CreateFeatureToggleValueCache(DistributionDocumentAnchorLinkPanel);
        private static readonly FeatureToggleValueCache _distributionDocumentAutoCalculateDependenciesOnAdd = CreateFeatureToggleValueCache(DistributionDocumentAutoCalculateDependenciesOnAdd);
        private static readonly FeatureToggleValueCache _glls = CreateFeatureToggleValueCache(Glls);
        private static readonly FeatureToggleValueCache _treatSourceLibrariesAsGlls = CreateFeatureToggleValueCache(TreatSourceLibrariesAsGlls);
        private static readonly FeatureToggleValueCache _weakDependencyFromConfigReferenceToForEditConfig = CreateFeatureToggleValueCache(WeakDependencyFromConfigReferenceToForEditConfig);
        private static readonly FeatureToggleValueCache _combinationSourceAndBinaryDistributions = CreateFeatureToggleValueCache(CombinationSourceAndBinaryDistributions);

        // Each property below is an expression-bodied getter that returns IsEnabled of its cache
        // field on every read. Nothing in this class stores the returned bool, so any caching of
        // the state is up to FeatureToggleValueCache.
        public static bool IsToolBarFilterButtonEnabled => _toolBarFilterButton.IsEnabled;

        public static bool IsGetCommandLineArgumentsNodeEnabled => _getCommandLineArgumentsNode.IsEnabled;

        public static bool IsNewGllDependencyLayoutEnabled => _newGllDependencyLayout.IsEnabled;

        public static bool IsConditionalCompileSymbolEditingEnabled => _conditionalCompileSymbolEditing.IsEnabled;

        public static bool IsComponentLevelConditionalCompileSymbolEditingEnabled => _componentLevelConditionalCompileSymbolEditing.IsEnabled;

        public static bool IsNewEmbeddedComponentDefinitionSourceModelEnabled => _newEmbeddedComponentDefinitionSourceModel.IsEnabled;

        public static bool IsDontAutoReferencePackagesEnabled => _dontAutoReferencePackages.IsEnabled;

        // Reads the PreserveUninstalledReferencedPackages toggle, whose attribute marks it
        // CodeReadiness.Incomplete. The property orders the words differently from the constant
        // and the field.
        public static bool IsPreserveUninstalledPackageReferencesEnabled => _preserveUninstalledReferencedPackages.IsEnabled;

        public static bool IsDeleteActiveConfigurationsEnabled => _deleteActiveConfigurations.IsEnabled;

        public static bool IsMultipleComponentConfigurationsEnabled => _multipleComponentConfigurations.IsEnabled;

        public static bool IsDragDropFromWindowsExplorerEnabled => _dragDropFromWindowsExplorer.IsEnabled;

        // Reports only the Glls toggle. GllFeatureToggleHelpers.AreGllsOrEarlyAccessLicenseEnabled
        // ORs this value with the early-access license check, so that helper can return true while
        // this property is false.
        public static bool AreGllsEnabled => _glls.IsEnabled;

        // The dependency on Glls exists only in the attribute array, so callers that need both
        // conditions must test AreGllsEnabled as well.
        public static bool IsTreatSourceLibrariesAsGllsEnabled => _treatSourceLibrariesAsGlls.IsEnabled;

        // Its attribute is the only one in this class marked CodeReadiness.NextRelease.
        public static bool IsWeakDependencyFromConfigReferenceToForEditConfigEnabled => _weakDependencyFromConfigReferenceToForEditConfig.IsEnabled;

        public static bool IsDistributionDocumentAutopopulateFeatureEnabled => _distributionDocumentAutoPopulate.IsEnabled;

        // Three distribution document toggles name this one in their attribute arrays, but their
        // properties do not consult it, so each of those properties can return true while this one
        // is false.
        public static bool IsDistributionDocumentUxImprovementsFeatureEnabled => _distributionDocumentUxImprovements.IsEnabled;

        public static bool IsDistributionDocumentImprovedDependencyAlertEnabled => _distributionDocumentImprovedDependencyAlert.IsEnabled;

        // Reads the cache created from DistributionDocumentAnchorLinkPanel; its attribute names
        // DistributionDocumentUxImprovements in its array but passes no CodeReadiness value.
        public static bool IsDistributionDocumentAnchorPanelEnabled => _distributionDocumentAnchorPanel.IsEnabled;

        public static bool IsDistributionDocumentAutoCalculateDependenciesOnAddEnabled => _distributionDocumentAutoCalculateDependenciesOnAdd.IsEnabled;

        // Marked CodeReadiness.Incomplete in its attribute; it and
        // PreserveUninstalledReferencedPackages are the only toggles with that readiness.
        public static bool IsCombinationSourceAndBinaryDistributionsEnabled => _combinationSourceAndBinaryDistributions.IsEnabled;
    }
}
