/*
 * Helpers that fill palette source models from a component and its items. One helper looks up a
 * palette type by identifier through the host's PaletteController, lets it create content, and
 * adds that content to the palette definition inside a user transaction. The other helper first
 * walks the component's envoy tree and loads every exported item that references an envoy manager,
 * keeping the locked source files. It then builds categories and content from the envoys, ordered
 * by the last segment of their names, and disposes all the locks in a finally block once building
 * ends or fails. Further helpers list the user-creatable palette names whose binding keywords
 * match a component, build an add-ons root category, and compose a string ID from the component
 * name and a namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Helper methods for Palette editor to work with SourceModel.
    /// </summary>
    public static class PaletteEditorHelpers
    {
        /// <summary>
        /// Adds the component members to the palette definition.
        /// </summary>
        /// <param name="paletteDefinition">The palette definition.</param>
        /// <param name="componentEnvoy">The component envoy.</param>
        /// <param name="paletteTypeIdentifier">The display text that used to find the palette type.</param>
        public static async Task AddComponentMembersToSourceModelPaletteFileAsync(
            PaletteDefinition paletteDefinition,
            Envoy componentEnvoy,
            string paletteTypeIdentifier)
        {
            // A null result, either because there is no PaletteController or because no type
            // matches the identifier, ends the method without adding anything or logging.
            var paletteType = GetPaletteType(paletteDefinition.Host, paletteTypeIdentifier);
            if (paletteType is not null)
            {
                var createdPaletteContent = await paletteType.CreatePaletteContentForEnvoyAsync(paletteDefinition);
                if (createdPaletteContent is null)
                {
                    Log.ReportError($"Cannot find appropriate palette type for envoy:" +
                        $"{EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(componentEnvoy)}",
                        true);
                }
                else
                {
                    // The new content is added inside a committed user transaction. The
                    // transaction manager's recorded transactions are then discarded, so the
                    // population does not remain as recorded history.
                    using (var transaction = paletteDefinition.TransactionManager.BeginTransaction("Populate palette content.", TransactionPurpose.User))
                    {
                        paletteDefinition.AddChild(createdPaletteContent);
                        transaction.Commit();
                    }
                    paletteDefinition.TransactionManager.DiscardAllTransactions();
                }
            }
        }
        
        internal static IPaletteType? GetPaletteType(ICompositionHost host, string paletteTypeIdentifier)
        {
            // Identifiers are compared with ordinal string equality, and the first matching type
            // wins. If the controller is missing or nothing matches, the result is null.
            return host.GetSharedExportedValue<PaletteController>()?.
                    PaletteTypes.FirstOrDefault(
                    type => type.Metadata.PaletteTypeIdentifier == paletteTypeIdentifier)?.
                    Value;
        }

        /// <summary>
        /// Gets the user-defined palette names which it supports from the specified assemblies from the host composition container.
        /// </summary>
        /// <param name="componentEnvoy">The component envoy.</param>
        /// <returns>An <see cref="System.Collections.Generic.IEnumerable{string}" /> of the defined palette names.</returns>
        public static IEnumerable<string>? GetSupportedPaletteNames(Envoy componentEnvoy)
        {
            // The query is lazy, so the component's binding keywords are fetched again for each
            // palette type info during enumeration. Results are ordered by Weight and then by
            // name: weights 1, 1 and 2 with names B, A and C yield A, B, C. Returns null when the
            // controller or its infos are missing.
            return componentEnvoy.Host.GetSharedExportedValue<PaletteController>()?.
                    PaletteTypeInfos?.
                    Where(info => info.UserCreatable && IsPaletteTypeSupported(componentEnvoy.GetPaletteBindingKeywords(), info))?.
                    OrderBy(info => info.Weight).
                    ThenBy(info => info.PaletteName).
                    Select(info => info.PaletteName);
        }

        private static bool IsPaletteTypeSupported(
            IEnumerable<BindingKeyword> bindingKeywords, IPaletteTypeInfo paletteTypeInfo)
        {
            // Matching is delegated entirely to BindingKeyword.ShouldBind, which receives the
            // required, binds-to and excluded-if keyword sets of the palette type.
            return BindingKeyword.ShouldBind(
                bindingKeywords,
                paletteTypeInfo.RequiredKeywords,
                paletteTypeInfo.BindsToKeywords,
                paletteTypeInfo.ExcludedIfKeywords);
        }

        /// <summary>
        /// Gets the root palette content category for add-ons.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="uniqueIdForRoot">The unique ID for root.</param>
        /// <param name="weightForRoot">The weight for root.</param>
        /// <returns></returns>
        public static PaletteContentCategory GetRootPaletteCategoryForAddons(
            ICompositionHost host, string uniqueIdForRoot, double weightForRoot)
        {
            // The root category's display name and short name are both the localized add-on name.
            var result = PaletteContentCategory.Create(ElementCreateInfo.ForNew);
            result.UniqueId = uniqueIdForRoot;
            result.Display = LocalizedStrings.PaletteEditorAddOnCategoryName;
            result.ShortName = result.Display;
            result.Weight = weightForRoot;
            var iconElement = PaletteEditorResourcesPaletteLoader.GetAddonPaletteElement(host);
            // The icon is the first element parsed from the add-on resource palette element, and
            // the explicit cast throws if that element is not an IconPanelModel.
            result.Icon = (IconPanelModel)MergeScript.ElementsFromString(iconElement.Target, host).First();
            return result;
        }

        /// <summary>
        /// Adds the component members to palette content.
        /// </summary>
        /// <param name="rootPaletteCategory">The root palette category.</param>
        /// <param name="paletteDefinition">The palette definition.</param>
        public static async Task AddComponentMembersToPaletteContentAsync(
            PaletteContentCategory rootPaletteCategory,
            PaletteDefinition paletteDefinition)
        {
            // A palette definition outside any component definition is left unchanged.
            var componentDefinition = ComponentElementExtensions.GetSelfOrOwningComponentDefinition(paletteDefinition);
            if (componentDefinition is null)
            {
                return;
            }

            var componentEnvoy = componentDefinition.ReferencingEnvoy;
            // The query is deferred and orders the root's direct envoys by the last segment of
            // their names.
            var componentContentsInOrder = from envoy in componentDefinition.AssociatedEnvoyHierarchyRoot.Envoys
                                           orderby envoy.Name.Last
                                           select envoy;
            var componentConfiguration = ComponentEnvoyExtensions.GetActiveComponentConfiguration(componentEnvoy);
            // Locks from the loading walk are collected here so they stay held while content is
            // generated.
            var lockedSourceFilesToDispose = new List<ILockedSourceFile>();
            try
            {
                // Exported items are loaded before any content is generated, so their definitions
                // are available to the content services.
                await WalkThroughComponentAndLoadDefinitionIfNecessaryAsync(
                    componentDefinition.AssociatedEnvoyHierarchyRoot,
                    componentConfiguration,
                    lockedSourceFilesToDispose);

                foreach (var envoy in componentContentsInOrder)
                {
                    await CreatePaletteContentFromEnvoyAsync(
                        envoy, rootPaletteCategory, componentConfiguration, paletteDefinition, componentEnvoy.Host);
                }
            }
            finally
            {
                // Disposal runs even if loading or generation throws; entries are null-checked
                // before being disposed.
                foreach (ILockedSourceFile lockedSourceFile in lockedSourceFilesToDispose)
                {
                    lockedSourceFile?.Dispose();
                }
            }
        }

        private static async Task CreatePaletteContentFromEnvoyAsync(
            Envoy envoy,
            PaletteContentCategory parent,
            ComponentConfiguration componentConfiguration,
            PaletteDefinition paletteDefinition,
            ICompositionHost host)
        {
            // Each call creates a new category from the resource template, but only the branch for
            // non-exported envoys with members uses it.
            var paletteCategoryResourcePaletteElement = PlatformFrameworkResourcesPaletteLoader.GetPaletteElement(host, "PaletteCategory");
            var ownerCategory = (PaletteContentCategory)MergeScript.ElementsFromString(paletteCategoryResourcePaletteElement.Target, host).First();
            // Exported items become palette content. A non-exported envoy with members becomes a
            // subcategory, and a non-exported envoy without members contributes nothing.
            if (componentConfiguration.GetComponentItemProperties(envoy).Exported)
            {
                var componentItemPaletteContentServices =
                    envoy.QueryService<ComponentItemPaletteContentGenerator>();
                if (!componentItemPaletteContentServices.Any())
                {
                    Log.ReportErrorInternal(
                        "Cannot find service to generate PaletteContent for envoy: " + EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(envoy));
                    return;
                }

                PaletteContent? createResultContent = null;
                // Services are tried in turn, and the first non-null content is used.
                foreach (var componentItemPaletteContentService in componentItemPaletteContentServices)
                {
                    createResultContent = await componentItemPaletteContentService.CreatePaletteContentFromComponentItemEnvoyAsync(paletteDefinition);
                    if (createResultContent is not null)
                    {
                        break;
                    }
                }

                if (createResultContent is not null)
                {
                    // The created content is walked breadth-first with a predicate on categories,
                    // and it is attached only if a PaletteContentLeaf turns up, so content without
                    // leaves is dropped.
                    bool hasLeafPalette = createResultContent.GetSelfAndDescendantsBreadthFirst(
                        c => c is PaletteContentCategory).OfType<PaletteContentLeaf>().Any();
                    if (hasLeafPalette)
                    {
                        parent.AddChild(createResultContent);
                    }
                }
            }
            else if (envoy.Envoys.Any())
            {
                // The subcategory is named after the last segment of the envoy's name, and its
                // members are added to it in name order.
                ownerCategory.Display = envoy.Name.Last;
                ownerCategory.ShortName = ownerCategory.Display;
                var envoysInOrder = from member in envoy.Envoys
                                    orderby member.Name.Last
                                    select member;
                foreach (var member in envoysInOrder)
                {
                    await CreatePaletteContentFromEnvoyAsync(member, ownerCategory, componentConfiguration, paletteDefinition, host);
                }
                // The subcategory is attached after the recursion, even when none of its members
                // added anything to it.
                parent.AddChild(ownerCategory);
            }
        }

        private static async Task WalkThroughComponentAndLoadDefinitionIfNecessaryAsync(
            Envoy envoy,
            ComponentConfiguration componentConfiguration,
            List<ILockedSourceFile> lockedSourceFilesToDispose)
        {
            // Only exported envoys that reference an envoy manager are loaded.
            if (componentConfiguration.GetComponentItemProperties(envoy).Exported &&
                envoy.ReferencesEnvoyManager())
            {
                ILockedSourceFile? lsf = null;
                try
                {
                    lsf = await envoy.LoadAsync();
                }
                catch (EnvoyLoadException e)
                {
                    // A load failure is logged and the walk continues, so one bad item does not
                    // stop the rest from loading.
                    Log.ReportErrorInternal(e, $"Error loading {EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(envoy)}");
                }

                if (lsf is not null)
                {
                    lockedSourceFilesToDispose.Add(lsf);
                }
            }

            // The walk recurses into all members, whether or not their parent is exported.
            if (envoy.Envoys.Any())
            {
                var memberenvoy = from member in envoy.Envoys
                                  orderby member.Name.Last
                                  select member;
                foreach (var member in memberenvoy)
                {
                    await WalkThroughComponentAndLoadDefinitionIfNecessaryAsync(
                        member, componentConfiguration, lockedSourceFilesToDispose);
                }
            }
        }

        /// <summary>
        /// Calculates the unique string ID.
        /// </summary>
        /// <param name="componentDefinition">The component definition.</param>
        /// <param name="namespaceEnvoy">The context envoy.</param>
        /// <returns></returns>
        public static string CalculateUniqueStringID(ComponentDefinition componentDefinition, Envoy? namespaceEnvoy)
        {
            var completeName = new System.Text.StringBuilder();
            // With no namespace envoy, the part after the colon is empty.
            var namespaceString = namespaceEnvoy is not null ? PaletteElement.CreateQualifiedNameIdentifier(namespaceEnvoy.MakeRelativeDependencyName()) : string.Empty;
            completeName.Append(componentDefinition?.ComponentName ?? string.Empty);
            completeName.Append(':');
            completeName.Append(namespaceString);
            // Produces the component name, a colon and the namespace identifier. For example,
            // component Lib with no namespace gives "Lib:", and a null component definition gives
            // a string that starts with ":".
            return completeName.ToString();
        }
    }
}
