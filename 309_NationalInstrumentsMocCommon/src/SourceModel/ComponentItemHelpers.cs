using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Generic methods that make it easier to create type definition palette items.
    /// </summary>
    public static class ComponentItemHelpers
    {
        /// <summary>
        /// Returns whether the given type definition supports the given palette based on merge script filtering.  This is synchronous, so we can only
        /// get the merge script data for code already in memory.
        /// </summary>
        public static bool IsMergeScriptAvailableForTargetType(Envoy envoy, string targetPaletteIdentifier)
        {
            // A detached envoy has no services worth querying, so it never offers any palette.
            if (envoy.IsDetachedOrDetaching())
            {
                return false;
            }

            // Only merge script data already in memory is checked; any provider with a script for
            // the palette is enough, and no providers means false.
            foreach (var mergeScriptDataService in envoy.QueryService<IProvideMergeScriptData>())
            {
                if (mergeScriptDataService.MergeScriptData.Any(x => x.PaletteIdentifier == targetPaletteIdentifier))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns whether the given type definition supports the given palette based on merge script filtering.
        /// </summary>
        public static async Task<bool> IsMergeScriptAvailableForTargetTypeAsync(
            Envoy envoy,
            string targetPaletteIdentifier,
            string clipboardDataFormat)
        {
            // Same early exit as the synchronous check, taken before any awaiting starts.
            if (envoy.IsDetachedOrDetaching())
            {
                return false;
            }

            var mergeScriptProviders = envoy.QueryService<IProvideMergeScriptData>();
            // The filter narrows by palette and clipboard format, yet the palette is checked again
            // on the results before accepting a match.
            var filter = new MergeScriptFilter(targetPaletteIdentifier, clipboardDataFormat, false);
            foreach (var mergeScriptProvider in mergeScriptProviders)
            {
                // Providers are awaited one after another and the loop stops at the first match,
                // so later providers are not queried once one succeeds.
                var filteredMergeScripts = await mergeScriptProvider.GetFilteredMergeScriptsAsync(filter);
                if (filteredMergeScripts.Any(x => x.PaletteIdentifier == targetPaletteIdentifier))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds constant and control palette leaves for the given type definition to the owner category.
        /// </summary>
        public static async Task CreateTypeDefinitionPaletteContentLeavesAsync(Envoy typeDefinitionEnvoy, PaletteContentCategory ownerCategory, string targetPaletteIdentifier)
        {
            // Each of the three leaves is added only when a merge script exists for its clipboard
            // format on this palette.
            if (await IsMergeScriptAvailableForTargetTypeAsync(typeDefinitionEnvoy, targetPaletteIdentifier, TypeDefinitionMergeScriptUniqueIds.Constant))
            {
                var constantLeaf = CreateTypeDefinitionPaletteContentLeaf(typeDefinitionEnvoy, TypeDefinitionMergeScriptUniqueIds.Constant);
                constantLeaf.Icon = GetTypeDefinitionConstantOrTerminalIcon("TypeDefinitionLiteralIcon", typeDefinitionEnvoy.Host);
                // The constant goes to the front of the category.
                ownerCategory.InsertChild(0, constantLeaf);
            }

            if (await IsMergeScriptAvailableForTargetTypeAsync(typeDefinitionEnvoy, targetPaletteIdentifier, TypeDefinitionMergeScriptUniqueIds.Terminal))
            {
                var terminalLeaf = CreateTypeDefinitionPaletteContentLeaf(typeDefinitionEnvoy, TypeDefinitionMergeScriptUniqueIds.Terminal);
                terminalLeaf.Icon = GetTypeDefinitionConstantOrTerminalIcon("TypeDefinitionTerminalIcon", typeDefinitionEnvoy.Host);
                // Index 1 assumes the constant was inserted first; without a constant leaf, the
                // category must already hold a child for this insert to be valid.
                ownerCategory.InsertChild(1, terminalLeaf);
            }

            if (await IsMergeScriptAvailableForTargetTypeAsync(typeDefinitionEnvoy, targetPaletteIdentifier, TypeDefinitionMergeScriptUniqueIds.Control))
            {
                var controlLeaf = CreateTypeDefinitionPaletteContentLeaf(typeDefinitionEnvoy, TypeDefinitionMergeScriptUniqueIds.Control);
                controlLeaf.Icon = GetTypeDefinitionConstantOrTerminalIcon("TypeDefinitionGenericControlIcon", typeDefinitionEnvoy.Host);
                // The control is appended, so it follows the constant, the terminal and any
                // existing children.
                ownerCategory.AddChild(controlLeaf);
            }
        }

        /// <summary>
        /// Use the given info to create a palette content leaf.
        /// </summary>
        public static PaletteContentLeaf CreateTypeDefinitionPaletteContentLeaf(Envoy typeDefinitionEnvoy, string typeString)
        {
            // Only the last name segment without its extension is shown, so a file named
            // "Point.td" with type string "Constant" displays as "Point Constant".
            var typeDefFilename = StringUtilities.GetFileNameWithoutExtension(typeDefinitionEnvoy.Name.Last);
            var display = FormattableString.Invariant($"{typeDefFilename} {typeString}");
            var leaf = PaletteContentLeaf.Create(ElementCreateInfo.ForNew);
            leaf.MethodTarget = typeDefinitionEnvoy.MakeRelativeDependencyName();
            // The type string suffix keeps the constant, terminal and control leaves of one type
            // definition distinct, since all three share the same method target.
            leaf.UniqueId = PaletteElement.CreateQualifiedNameIdentifier(leaf.MethodTarget) + FormattableString.Invariant($".{typeString}");
            // The clipboard format is the type string itself, which matches the format used to
            // filter merge scripts for this leaf.
            leaf.ClipboardDataFormat = typeString;
            leaf.Display = display;
            return leaf;
        }

        private static IconPanelModel GetTypeDefinitionConstantOrTerminalIcon(string iconElementUniqueId, ICompositionHost host)
        {
            var panelElement = TypeDefinitionResourcesPaletteLoader.GetPaletteElement(host, iconElementUniqueId);
            // The palette element's target is a merge script; its first element is assumed to be
            // the icon, and the cast throws if it is another type.
            return (IconPanelModel)MergeScript.ElementsFromString(panelElement.Target, host).First();
        }

        /// <summary>
        /// Use the given info to create a palette content leaf.  This expects the control definition envoy to have been resolved
        /// so we have identified a leaf.
        /// </summary>
        public static PaletteContentLeaf CreateControlDefinitionPaletteContentLeaf(Envoy controlDefinitionEnvoy, string paletteBaseName)
        {
            var controlDefFilename = StringUtilities.GetFileNameWithoutExtension(controlDefinitionEnvoy.Name.Last);
            var leaf = PaletteContentLeaf.Create(ElementCreateInfo.ForNew);
            leaf.MethodTarget = controlDefinitionEnvoy.MakeRelativeDependencyName();
            // Unlike type definition leaves, no suffix is needed, because each control definition
            // yields a single leaf.
            leaf.UniqueId = PaletteElement.CreateQualifiedNameIdentifier(leaf.MethodTarget);
            // The palette base name is used as the clipboard format, so the leaf is tied to the
            // palette it was built for.
            leaf.ClipboardDataFormat = paletteBaseName;
            leaf.Display = controlDefFilename;
            leaf.Icon = GetControlDefinitionControlIcon("ControlDefinitionGenericControlIcon", controlDefinitionEnvoy.Host);
            return leaf;
        }

        private static IconPanelModel GetControlDefinitionControlIcon(string iconElementUniqueId, ICompositionHost host)
        {
            var panelElement = ControlDefinitionResourcesPaletteLoader.GetPaletteElement(host, iconElementUniqueId);
            return (IconPanelModel)MergeScript.ElementsFromString(panelElement.Target, host).First();
        }
    }

    /// <summary>
    /// Converts a component item envoy into palette content.
    /// </summary>
    public abstract class ComponentItemPaletteContentGenerator : EnvoyService
    {
        /// <summary>
        /// Converts the component item <see cref="Envoy"/> into <see cref="PaletteContent"/>.
        /// </summary>
        protected abstract Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyCoreAsync(string paletteBaseName);

        /// <summary>
        /// Determine whether the given child envoy should be an available palette item.  This is
        /// used to continue to filter out invalid methods from the palette after calling <see cref="CreatePaletteContentFromComponentItemEnvoyAsync"/>.
        /// </summary>
        protected abstract bool ShouldAddChildPaletteItem(Envoy envoy);

        /// <summary>
        /// Converts the component item <see cref="Envoy"/> into <see cref="PaletteContent"/>.
        /// </summary>
        public Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyAsync(PaletteDefinition paletteDefinition)
        {
            // Content is produced only for a rooted envoy that the subclass accepts for this
            // palette; otherwise the task completes with null rather than failing.
            if (AssociatedEnvoy != null && AssociatedEnvoy.Rooted && ShouldCreatePaletteContentFromComponentItemEnvoy(paletteDefinition))
            {
                return CreatePaletteContentFromComponentItemEnvoyCoreAsync(paletteDefinition.PaletteBaseName);
            }

            return Task.FromResult<PaletteContent>(null);
        }

        /// <summary>
        /// Determine whether the current palette definition should be used to create a palette item from the component item envoy.
        /// </summary>
        protected virtual bool ShouldCreatePaletteContentFromComponentItemEnvoy(PaletteDefinition paletteDefinition)
        {
            return true;
        }

        /// <summary>
        /// Use the given <see cref="Envoy "/> under the given <see cref="Envoy"/> parent scope to create a palette category.
        /// </summary>
        protected PaletteContentCategory CreatePaletteContentFromChildEnvoysUnderParentScope(Envoy parentScopeForChildPaletteItems, string paletteBaseName)
        {
            var category = CreatePaletteContentCategory(AssociatedEnvoy);
            // The subclass filter runs first, then the merge script check, so children must pass
            // both to appear.
            foreach (var childEnvoy in parentScopeForChildPaletteItems.Envoys.Where(ShouldAddChildPaletteItem))
            {
                if (ComponentItemHelpers.IsMergeScriptAvailableForTargetType(childEnvoy, paletteBaseName))
                {
                    // This returns null for an envoy without a method call target, and then no
                    // child is added.
                    var leaf = CreatePaletteContentLeafForEnvoyRepresentingMethodCall(childEnvoy);
                    if (leaf != null)
                    {
                        category.AddChild(leaf);
                    }
                }
            }

            return category;
        }

        /// <summary>
        /// Create a palette content leaf for an envoy that represents a <see cref="IMethodCallTarget"/> such as a control or method.
        /// </summary>
        protected PaletteContentLeaf CreatePaletteContentLeafForEnvoyRepresentingMethodCall(Envoy leafItemEnvoy)
        {
            // Only the presence of a method call target service is checked; the leaf gets no
            // display name or icon here.
            if (leafItemEnvoy.QueryService<IMethodCallTarget>().FirstOrDefault() != null)
            {
                var methodPaletteItem = PaletteContentLeaf.Create(ElementCreateInfo.ForNew);
                methodPaletteItem.MethodTarget = leafItemEnvoy.MakeRelativeDependencyName();
                return methodPaletteItem;
            }

            return null;
        }

        /// <summary>
        /// Create a <see cref="PaletteContentCategory"/> that will contain child <see cref="PaletteContent"/> objects for the given envoy.
        /// </summary>
        protected PaletteContentCategory CreatePaletteContentCategory(Envoy envoy)
        {
            var compositionHost = envoy.Host;

            // PaletteCategory is a resource element in PlatformFramework
            var category = (PaletteContentCategory)MergeScript.ElementsFromString(PlatformFrameworkResourcesPaletteLoader.GetPaletteElement(compositionHost, "PaletteCategory").Target, compositionHost).First();

            var categoryName = StringUtilities.GetFileNameWithoutExtension(envoy.Name.Last);
            category.Display = categoryName;
            // The short name is kept identical to the display name.
            category.ShortName = category.Display;
            return category;
        }

        /// <summary>
        /// Check if the given <see cref="BindingKeyword"/> is present on the given <see cref="PaletteDefinition"/>.
        /// </summary>
        protected static bool HasMocKeywordOnPaletteDefinition(PaletteDefinition paletteDefinition, BindingKeyword keywordToCheck)
        {
            Verifier.VerifyArgumentIsNotNull(paletteDefinition, nameof(paletteDefinition));
            return paletteDefinition.BindingKeywords.Contains(keywordToCheck);
        }

        /// <summary>
        /// Check if the given BindingKeyword is present on the ReferencingEnvoy of the given PaletteDefinition,
        /// therefore determining that the target of the PaletteDefinition has the keyword.
        /// </summary>
        protected static bool HasTargetKeywordOnPaletteDefinitionEnvoy(PaletteDefinition paletteDefinition, BindingKeyword keywordToCheck)
        {
            Verifier.VerifyArgumentIsNotNull(paletteDefinition, nameof(paletteDefinition));
            // Inherited keywords are checked, so a keyword on any ancestor of the referencing
            // envoy also counts.
            return paletteDefinition.ReferencingEnvoy.InheritedBindingKeywords.Contains(keywordToCheck);
        }
    }
}
