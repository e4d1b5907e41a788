/*
 * Builds palette content for a component inside a palette editor.
 * AddComponentMembersToSourceModelPaletteFileAsync finds a palette type by identifier through the
 * host's PaletteController, asks it for content, and adds that content to the palette definition
 * inside one transaction; the manager's recorded transactions are then discarded.
 * AddComponentMembersToPaletteContent walks the component's envoy tree twice. The first walk loads
 * exported envoys that reference an envoy manager and keeps their locked source files. The second
 * builds a name-ordered category tree under the given root, where exported envoys become generated
 * content and non-exported envoys with children become nested categories. The locked files are
 * disposed in a finally block after the second walk. GetRootPaletteCategoryForAddons builds a
 * localized add-on category with its icon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Static class for helpers used by the shared palette editor.
    /// </summary>
    public static class PaletteEditorHelpers
    {
        /// <summary>
        /// Adds the component members of named type to the palette editor
        /// See <see cref="AddComponentMembersToPaletteContent"/>
        /// </summary>
        /// <param name="paletteDefinition">The paletteDefinition(root content element)</param>
        /// <param name="componentEnvoy">The envoy envelope for the component</param>
        /// <param name="paletteTypeIdentifier">The palette type identifier for PaletteType</param>
        public static async Task AddComponentMembersToSourceModelPaletteFileAsync(PaletteDefinition paletteDefinition, Envoy componentEnvoy, string paletteTypeIdentifier)
        {
            // An unknown identifier leaves the palette definition unchanged.
            var paletteType = GetPaletteType(paletteDefinition.Host, paletteTypeIdentifier);
            if (paletteType == null)
                return;
            
            var newPaletteContent = await paletteType.CreatePaletteContentForEnvoyAsync(paletteDefinition);
            // When the palette type produces nothing, the method returns without opening a
            // transaction or touching the definition.
            if (newPaletteContent == null)
            {
                // no Palette Entries created for this context
                EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(componentEnvoy);
                return;
            }
            using (var transaction = paletteDefinition.TransactionManager.BeginTransaction("Populate palette content.", TransactionPurpose.User))
            {
                paletteDefinition.AddChild(newPaletteContent);
                transaction.Commit();
            }
            // This runs after the commit, so the population itself is among the transactions
            // discarded.
            paletteDefinition.TransactionManager.DiscardAllTransactions();
        }
        
        /// <summary>
        /// Gets the palette type instance matching the given identifier parameter (if one exists).
        /// </summary>
        /// <param name="host">The composition host providing the export for the PaletteController(palette editor service providing class), whose
        /// PaletteTypes will be queried for a palette type instance matching the given identifier parameter</param>
        /// <param name="paletteTypeIdentifier">The palette type identifier for PaletteType with the desired PaletteType instance to return</param>
        internal static IPaletteType GetPaletteType(ICompositionHost host, string paletteTypeIdentifier)
        {
            var paletteController = host.GetSharedExportedValue<PaletteController>();
            // The null-conditional operators turn a missing controller or type list into a null
            // result instead of an exception. If several types share the identifier, the first one
            // wins.
            var type = paletteController?.PaletteTypes?.FirstOrDefault(type => type.Metadata.PaletteTypeIdentifier == paletteTypeIdentifier);
            return type?.Value;
        }
        
        /// <summary>
        /// Create a <see cref="PaletteContentCategory"/> with the given unique id, default name, and icon of
        /// an "Add-ons" folder.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="uniqueIdForRoot">The unique id of the folder.</param>
        /// <param name="weightForRoot">The weight property of this category.</param>
        public static PaletteContentCategory GetRootPaletteCategoryForAddons(ICompositionHost host, string uniqueIdForRoot,
            double weightForRoot)
        {
            var rootPaletteCategory = PaletteContentCategory.Create(ElementCreateInfo.ForNew);
            rootPaletteCategory.UniqueId = uniqueIdForRoot;
            rootPaletteCategory.Display = LocalizedStrings.PaletteEditorAddOnCategoryName;
            rootPaletteCategory.ShortName = rootPaletteCategory.Display;
            rootPaletteCategory.Weight = weightForRoot;
            // The icon is the first element parsed from the resource's merge-script text. First
            // throws if parsing yields nothing, and the cast throws if that element is not an
            // IconPanelModel.
            var addonPaletteElement =
                PaletteEditorResourcesPaletteLoader.GetAddonPaletteElement(host);
            rootPaletteCategory.Icon =
                (IconPanelModel)
                MergeScript.ElementsFromString(
                    addonPaletteElement.Target,
                    host).First();
            return rootPaletteCategory;
        }

        /// <summary>
        /// Adds the component members to the palette content category.
        /// </summary>
        /// <param name="rootPaletteCategory">The root palette category.</param>
        /// <param name="paletteDefinition">The palette definition.</param>
        public static async Task AddComponentMembersToPaletteContent(PaletteContentCategory rootPaletteCategory, PaletteDefinition paletteDefinition)
        {
            // Palette definitions without an owning component definition are left untouched.
            var componentDefinition = paletteDefinition.GetSelfOrOwningComponentDefinition();
            if (componentDefinition == null)
                return;
            
            var componentEnvoy = componentDefinition.ReferencingEnvoy;
            // OrderBy is deferred, so the ordering is evaluated in the foreach below, after the
            // load walk has finished.
            var componentContentsInOrder = componentDefinition.AssociatedEnvoyHierarchyRoot.Envoys.OrderBy(a => a.Name.Last);
            var componentConfiguration = componentEnvoy.GetActiveComponentConfiguration();
            // This list is shared with the recursive load walk, which appends each file it loads.
            var lockedSourceFilesToDispose = new List<ILockedSourceFile>();

            try
            {
                // All loading completes before any content is generated, and every loaded file
                // stays locked until the finally block. An exception other than EnvoyLoadException
                // still reaches the finally, so files loaded so far are disposed.
                await WalkThroughComponentAndLoadDefinitionIfNecessaryAsync(
                    componentDefinition.AssociatedEnvoyHierarchyRoot,
                    componentConfiguration,
                    lockedSourceFilesToDispose);
                foreach (var envoy in componentContentsInOrder)
                {
                    await CreatePaletteContentFromEnvoyAsync(envoy, rootPaletteCategory, componentConfiguration, paletteDefinition,
                        componentEnvoy.Host);
                }
            }
            finally
            {
                foreach (var lockedSourceFile in lockedSourceFilesToDispose)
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
            // A fresh empty category is parsed for every envoy, but it is used only when the envoy
            // is not exported and has children.
            var emptyPaletteCategoryElement = PlatformFrameworkResourcesPaletteLoader.GetPaletteElement(host, "PaletteCategory");
            var ownerCategory =
                (PaletteContentCategory) MergeScript.ElementsFromString(emptyPaletteCategoryElement.Target, host).First();
            // An exported envoy takes this branch even if it has children, and those children are
            // not visited here.
            var envoyIsExported = componentConfiguration.GetComponentItemProperties(envoy).Exported;
            if (envoyIsExported)
            {
                var componentItemPaletteGenerators = envoy.QueryService<ComponentItemPaletteContentGenerator>();
                // With no generator the envoy is logged and skipped, and the parent gets nothing
                // for it.
                if (!componentItemPaletteGenerators.Any())
                {
                    Log.ReportErrorInternal(2239930530u,
                        string.Format("Cannot find service to generate PaletteContent for envoy: {0}",
                            EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(envoy)));
                    return;
                }
                PaletteContent newContent = null;
                // Generators are tried in order, and the first non-null result is used.
                foreach (var generator in componentItemPaletteGenerators)
                {
                    newContent = await generator.CreatePaletteContentFromComponentItemEnvoyAsync(paletteDefinition);
                    if (newContent != null)
                        break;
                }

                if (newContent != null)
                {
                    // Generated content is attached only if at least one PaletteContentLeaf
                    // appears among its descendants, so content without leaves adds nothing.
                    var descendantLeaves =
                        newContent.GetSelfAndDescendantsBreadthFirst(c => c is PaletteContentCategory).OfType<PaletteContentLeaf>();
                    if (descendantLeaves.Any())
                        parent.AddChild(newContent);
                }
            }
            else if (envoy.Envoys.Any())
            {
                ownerCategory.Display = envoy.Name.Last;
                ownerCategory.ShortName = ownerCategory.Display;
                var childEnvoysInOrder = envoy.Envoys.OrderBy(a => a.Name.Last);
                foreach (var childEnvoy in childEnvoysInOrder)
                {
                    await CreatePaletteContentFromEnvoyAsync(childEnvoy, ownerCategory, componentConfiguration, paletteDefinition,
                        host);
                }
                parent.AddChild(ownerCategory);
            }
        }

        private static async Task WalkThroughComponentAndLoadDefinitionIfNecessaryAsync(
            Envoy envoy,
            ComponentConfiguration componentConfiguration,
            List<ILockedSourceFile> lockedSourceFilesToDispose)
        {
            // Only exported envoys that reference an envoy manager are loaded. An
            // EnvoyLoadException is logged and the walk continues; a failed load adds nothing to
            // the list.
            if (componentConfiguration.GetComponentItemProperties(envoy).Exported && envoy.ReferencesEnvoyManager())
            {
                ILockedSourceFile lsf = null;
                try
                {
                    lsf = await envoy.LoadAsync();
                }
                catch (EnvoyLoadException e)
                {
                    Log.ReportErrorInternal(2558775861u, e, "Error loading " + EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(envoy));
                }

                if (lsf != null)
                    lockedSourceFilesToDispose.Add(lsf);
            }

            // Children are visited whether or not the parent was exported, unlike the generation
            // walk, and in the same name order.
            if (envoy.Envoys.Any())
            {
                var childEnvoysInOrder = envoy.Envoys.OrderBy(a => a.Name.Last);
                foreach (var childEnvoy in childEnvoysInOrder)
                {
                    await WalkThroughComponentAndLoadDefinitionIfNecessaryAsync(childEnvoy, componentConfiguration,
                        lockedSourceFilesToDispose);
                }
            }
        }
    }
}
