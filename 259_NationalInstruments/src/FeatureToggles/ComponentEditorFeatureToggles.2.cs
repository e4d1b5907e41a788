using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Component editor feature toggles
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle("Document", "Display In-document alert for installed content",
        "ComponentEditor.FeatureToggle.DisplayAlertForInstalledContent", default(CodeReadiness), new string[] { })]
    [ExposeFeatureToggle("Application/Library editor", "Conditional compile symbols editing",
        "ComponentEditor.FeatureToggle.ConditionalCompileSymbolEditing")]
    [ExposeFeatureToggle("Application/Library editor", "Application/Library-level conditional compile symbols editing",
        "ComponentEditor.FeatureToggle.ComponentLevelConditionalCompileSymbolEditing")]
    [ExposeFeatureToggle("Application/Library editor", "Use new embedded component definition source model",
        "ComponentEditor.FeatureToggle.NewEmbeddedComponentDefinitionSourceModel")]
    [ExposeFeatureToggle("Application/Library editor", "Do not automatically reference any installed packages on load",
        "ComponentEditor.FeatureToggle.DontAutoReferencePackages")]
    [ExposeFeatureToggle("Application/Library editor", "Enable deleting Component configurations that are set active on some target",
        "ComponentEditor.FeatureToggle.DeleteActiveConfigurations")]
    [ExposeFeatureToggle("Application/Library editor", "Enable multiple component configurations",
        "ComponentEditor.FeatureToggle.MultipleComponentConfigurations")]
    [ExposeFeatureToggle("Application/Library editor", "Enable drag/drop from Windows Explorer to Application/Library document",
        "ComponentEditor.FeatureToggle.DragDropFromWindowsExplorer")]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    public sealed class ComponentEditorFeatureToggles : FeatureTogglesProvider<ComponentEditorFeatureToggles>
    {
        /// <summary>
        /// The export identifier key used with PartMetadataAttribute.
        /// </summary>
        public const string ExportIdentifierKey = "{DA299CFD-B54F-4161-903F-3BA6A118E379}";

        // The ExposeFeatureToggle attributes above spell out full keys as literals. Each must
        // equal FeaturePrefix plus the name used below; for example,
        // "ComponentEditor.FeatureToggle." + "DontAutoReferencePackages" gives the key in the
        // matching attribute. A mismatch leaves the attribute and the cache looking at different
        // keys.
        private const string FeaturePrefix = "ComponentEditor.FeatureToggle.";

        // Categories for expose feature toggle.
        private const string AppLibEditorCategory = "Application/Library editor";

        // Descriptions for expose feature toggle.
        private const string DisplayAlertForInstalledContentDescription = "Display In-document alert for installed content";
        // These descriptions are repeated as literals in the attributes above, and the two are not
        // linked. Editing one does not change the other, so keep them identical.
        private const string ConditionalCompileSymbolEditingDescription = "Conditional compile symbols editing";
        private const string ComponentLevelConditionalCompileSymbolEditingDescription = "Application/Library-level conditional compile symbols editing";
        private const string NewEmbeddedComponentDefinitionSourceModelDescription = "Use new embedded component definition source model";
        private const string DontAutoReferencePackagesDescription = "Do not automatically reference any installed packages on load";
        private const string DeleteActiveConfigurationsDescription = "Enable deleting Component configurations that are set active on some target";
        private const string MultipleComponentConfigurationsDescription = "Enable multiple component configurations";
        private const string DragDropFromWindowsExplorerDescription = "Enable drag/drop from Windows Explorer to Application/Library document";

        /// <summary>
        /// Tells the compiler the component editor is displaying the in-document install alert occasion for a library definition in a project.
        /// </summary>
        public const string DisplayAlertForInstalledContent = FeaturePrefix + "DisplayAlertForInstalledContent";
        // Each cache is created once, during type initialization, and the Is...Enabled property
        // reads from it on every access. The key is a compile-time constant, so the static
        // initializers never see an unset key.
        private static readonly FeatureToggleValueCache _displayAlertForInstalledContent = CreateFeatureToggleValueCache(DisplayAlertForInstalledContent);

        /// <summary>
        /// Indicates whether the component editor is displaying the in-document install alert for a library definition in a project.
        /// </summary>
        public static bool IsDisplayAlertForInstalledContentEnabled => _displayAlertForInstalledContent.IsEnabled;

        /// <summary>
        /// Tells the compiler if the component editor should use new conditional compile symbol editing for Content_Configuration.
        /// </summary>
        public const string ConditionalCompileSymbolEditing = FeaturePrefix + "ConditionalCompileSymbolEditing";
        private static readonly FeatureToggleValueCache _conditionalCompileSymbolEditing = CreateFeatureToggleValueCache(ConditionalCompileSymbolEditing);

        /// <summary>
        /// Indicates whether the component editor is using new conditional compile symbol editing for component configurations.
        /// </summary>
        public static bool IsConditionalCompileSymbolEditingEnabled => _conditionalCompileSymbolEditing.IsEnabled;

        /// <summary>
        /// Tells the component editor if should use new component/library-level compiler symbol editing.
        /// </summary>
        public const string ComponentLevelConditionalCompileSymbolEditing = FeaturePrefix + "ComponentLevelConditionalCompileSymbolEditing";
        // This key is separate from ConditionalCompileSymbolEditing. Enabling one does not enable
        // the other, so code that needs both must check both properties.
        private static readonly FeatureToggleValueCache _componentLevelConditionalCompileSymbolEditing = CreateFeatureToggleValueCache(ComponentLevelConditionalCompileSymbolEditing);

        /// <summary>
        /// Indicates whether the component editor is using new component/library-level compiler symbol editing.
        /// </summary>
        public static bool IsComponentLevelConditionalCompileSymbolEditingEnabled => _componentLevelConditionalCompileSymbolEditing.IsEnabled;

        /// <summary>
        /// Tells the component editor to use the new embedded component definition source model.
        /// </summary>
        public const string NewEmbeddedComponentDefinitionSourceModel = FeaturePrefix + "NewEmbeddedComponentDefinitionSourceModel";
        // A new toggle needs four things: a key constant, a cache field, an Is...Enabled property
        // and a matching ExposeFeatureToggle attribute. The attribute is what lists the toggle
        // with its category and description.
        private static readonly FeatureToggleValueCache _newEmbeddedComponentDefinitionSourceModel = CreateFeatureToggleValueCache(NewEmbeddedComponentDefinitionSourceModel);

        /// <summary>
        /// Indicates whether the component editor is using the new embedded component definition source model.
        /// </summary>
        public static bool IsNewEmbeddedComponentDefinitionSourceModelEnabled => _newEmbeddedComponentDefinitionSourceModel.IsEnabled;

        /// <summary>
        /// Tells the component editor to disable automatically referencing installed packages on load.
        /// </summary>
        public const string DontAutoReferencePackages = FeaturePrefix + "DontAutoReferencePackages";
        // This flag is phrased negatively. True means the toggle described as "Do not
        // automatically reference any installed packages on load" is on, which turns
        // auto-referencing off.
        private static readonly FeatureToggleValueCache _dontAutoReferencePackages = CreateFeatureToggleValueCache(DontAutoReferencePackages);

        /// <summary>
        /// Indicates whether the author can have the component editor automatically reference installed packages.
        /// </summary>
        public static bool IsDontAutoReferencePackagesEnabled => _dontAutoReferencePackages.IsEnabled;

        /// <summary>
        /// Tells the C/A Model UI command to enable deleting configurations that are set active on some compile target.
        /// </summary>
        public const string DeleteActiveConfigurations = FeaturePrefix + "DeleteActiveConfigurations";
        private static readonly FeatureToggleValueCache _deleteActiveConfigurations = CreateFeatureToggleValueCache(DeleteActiveConfigurations);

        /// <summary>
        /// Indicates whether C/A Model UI supports deleting configurations that are set active on some target.
        /// </summary>
        public static bool IsDeleteActiveConfigurationsEnabled => _deleteActiveConfigurations.IsEnabled;

        /// <summary>
        /// Tells the CA Model UI to allow multiple component configurations.
        /// </summary>
        public const string MultipleComponentConfigurations = FeaturePrefix + "MultipleComponentConfigurations";
        // This one is independent of DeleteActiveConfigurations; each reads only its own key.
        private static readonly FeatureToggleValueCache _multipleComponentConfigurations = CreateFeatureToggleValueCache(MultipleComponentConfigurations);

        /// <summary>
        /// Indicates whether the CA Model UI supports multiple component configurations.
        /// </summary>
        public static bool IsMultipleComponentConfigurationsEnabled => _multipleComponentConfigurations.IsEnabled;

        /// <summary>
        /// Tells the component editor to enable dragging and dropping from Windows Explorer.
        /// </summary>
        public const string DragDropFromWindowsExplorer = FeaturePrefix + "DragDropFromWindowsExplorer";
        private static readonly FeatureToggleValueCache _dragDropFromWindowsExplorer = CreateFeatureToggleValueCache(DragDropFromWindowsExplorer);

        /// <summary>
        /// Indicates whether the author can drag and drop to a Application/Library document from Windows Explorer.
        /// </summary>
        public static bool IsDragDropFromWindowsExplorerEnabled => _dragDropFromWindowsExplorer.IsEnabled;
    }
}
