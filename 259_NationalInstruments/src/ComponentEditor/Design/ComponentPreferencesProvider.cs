/*
 * Offers the component editor's feature toggles to the feature-toggle system through a MEF export
 * tagged with a fixed export identifier and production code readiness. The FeatureToggles getter
 * is an iterator that yields nine items, all in the same localized category, each pairing a
 * localized display name with a verbatim key string.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Shell;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Component Editor preference provider.
    /// </summary>
    [ExportFeatureToggles]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    [PartMetadata("CodeReadiness", CodeReadiness.Production)]
    public class ComponentPreferencesProvider : NationalInstruments.FeatureToggles.IFeatureTogglesProvider
    {
        /// <summary>
        ///     The "ExportIdentifier" part metadata string.
        /// </summary>
        public const string ExportIdentifierKey = "{DA299CFD-B54F-4161-903F-3BA6A118E379}";

        /// <inheritdoc/>
        public IEnumerable<FeatureToggleItem> FeatureToggles
        {
            // Because the getter uses yield return, no item is built until the sequence is
            // enumerated, and each enumeration creates new FeatureToggleItem instances, so callers
            // must not compare items by reference across reads.
            get
            {
                // Each item takes the category first, then the display name, then the key string;
                // consumers see the items in this yield order.
                yield return new FeatureToggleItem(LocalizedStrings.ComponentEditor_ComponentToggleFeatureCategory,
                    LocalizedStrings.ComponentEditor_CompileSymbolsToggleFeatureName,
                    @"ComponentEditor.FeatureToggle.EnableConditionalCompileSymbols");
                yield return new FeatureToggleItem(LocalizedStrings.ComponentEditor_ComponentToggleFeatureCategory,
                    LocalizedStrings.ComponentEditor_ComponentCompileSymbolsToggleFeatureName,
                    @"ComponentEditor.FeatureToggle.EnableComponentConditionalCompileSymbols");
                yield return new FeatureToggleItem(LocalizedStrings.ComponentEditor_ComponentToggleFeatureCategory,
                    LocalizedStrings.ComponentEditor_EmbeddedComponentDefinitionNewSourceModelToggleFeatureName,
                    @"ComponentEditor.FeatureToggle.EnableEmbeddedComponentDefinitionNewSourceModel");
                yield return new FeatureToggleItem(LocalizedStrings.ComponentEditor_ComponentToggleFeatureCategory,
                    LocalizedStrings.ComponentEditor_EnableDontReferencePackageFeatureName,
                    @"ComponentEditor.FeatureToggle.EnableDontReferencePackagesOption");
                yield return new FeatureToggleItem(LocalizedStrings.ComponentEditor_ComponentToggleFeatureCategory,
                    LocalizedStrings.ComponentEditor_EnableDeletingActiveConfigurationsFeatureName,
                    @"ComponentEditor.FeatureToggle.EnableDeletingActiveConfigurations");
                yield return new FeatureToggleItem(LocalizedStrings.ComponentEditor_ComponentToggleFeatureCategory,
                    LocalizedStrings.ComponentEditor_EnableMultipleComponentConfigurationsFeatureName,
                    @"ComponentEditor.FeatureToggle.EnableMultipleComponentConfigurations");

                // A blank line separates this item and the two after it, but they share the same
                // category as the six above.
                yield return new FeatureToggleItem(LocalizedStrings.ComponentEditor_ComponentToggleFeatureCategory,
                    LocalizedStrings.ComponentEditor_EnableDragDropFromExplorerFeatureToggle,
                    @"ComponentEditor.FeatureToggle.EnableDragDropFromWindowsExplorer");

                // Unlike the others, this key starts with NI.Compiler rather than ComponentEditor,
                // and its display name comes from a resource without the ComponentEditor_ prefix,
                // so renaming by prefix would miss it.
                yield return new FeatureToggleItem(LocalizedStrings.ComponentEditor_ComponentToggleFeatureCategory,
                    LocalizedStrings.EnableComponentEagerCompileAndMemberDependenciesFeatureToggle,
                    @"NI.Compiler.FeatureToggle.EnableComponentsEagerCompilingMembersFeature");

                // This key starts with NI.ComponentEditor, which differs from the ComponentEditor
                // prefix on the first seven keys.
                yield return new FeatureToggleItem(LocalizedStrings.ComponentEditor_ComponentToggleFeatureCategory,
                    LocalizedStrings.ComponentEditor_EnableIconForWindowsBuiltExecutable,
                    @"NI.ComponentEditor.FeatureToggle.EnableIconForWindowsBuiltExecutable");
            }
        }
    }
}
