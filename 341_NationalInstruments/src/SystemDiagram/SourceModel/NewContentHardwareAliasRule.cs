/*
 * Assigns a hardware alias to rooted hardware content that appears in the superimposition owner
 * change cache. It acts only when the parent transaction is tagged as a palette drop or a slot
 * content creation, and not when it is tagged as placing discovered contents. A module first tries
 * to reuse the alias of the matching content under the discovered chassis that matches its owning
 * chassis. Otherwise the first HardwareAliasService supplies a default. The alias is applied
 * through a nested setter that permits renaming without refactoring.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Update the hardware alias of any new Hardware that is first added to the project.
    /// This will be applied to new hardware discovered in the Chassis node and also
    /// any new hardware dropped in to the Hardware node.
    /// </summary>
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RequiredKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    internal sealed class NewContentHardwareAliasRule : FilteredRule
    {
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            foreach (var content in provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>().Changes
                                        .Where(c => IsNewContentOrPaletteDrop(provider))
                                        .Select(c => c.Target)
                                        .Where((c) => ShouldUpdateHardwareAlias(c, provider)))
            {
                var aliasToSet = GetPotentialMatchingModuleAlias(content);
                // A null or empty result, which every non-module content produces, falls back to
                // the service default.
                if (string.IsNullOrEmpty(aliasToSet))
                {
                    aliasToSet = GetDefaultHardwareAliasForContent(content);
                }

                // If neither source yields a name, no rename is attempted for this content.
                if (!string.IsNullOrEmpty(aliasToSet))
                {
                    var updateAliasCustomEnvoyBuilder =
                        new UpdateHardwareAliasOnNewHardwareWithoutRefactorSetter(content);
                    updateAliasCustomEnvoyBuilder.RenameWithoutRefactor(aliasToSet);
                }
            }
        }

        private string GetPotentialMatchingModuleAlias(ISystemModelContent content)
        {
            if (!content.IsKind<ModuleKind>())
            {
                return null;
            }

            var ownerChassis = content.FindOwningProcess(ChassisKind.Name);

            HardwareMatchType matchType;
            // The owning chassis is matched against discovered hardware. With no match there is
            // nothing to copy, and the caller falls back to the default alias.
            var discoveredContent = HardwareMatchmaker.GetMatchingDiscoveryContent<IProcess>(ownerChassis, out matchType);
            if (discoveredContent == null)
            {
                return null;
            }

            var discoveredQueryResult = new HardwareMatchQueryResult<ISystemModelContent>(discoveredContent, matchType);
            // The lookup maps only the owning chassis to its discovered match, so the content
            // found sits at the same position in the discovered chassis subtree as this module
            // sits in its own chassis. The first result is used.
            var aliasContent = content.GetContentsInSameLocationOfMatchingSubtrees(
                                        c => c == ownerChassis ? discoveredQueryResult.ToEnumerable() : Enumerable.Empty<HardwareMatchQueryResult<ISystemModelContent>>())
                .Select(x => x.Content)
                .FirstOrDefault();

            string hardwareAlias = null;
            // hardwareAlias stays null when no content was found or when that content has no
            // HardwareAlias value.
            aliasContent?.TryGetValue(DiscoverySymbols.HardwareAlias, out hardwareAlias);

            return hardwareAlias;
        }

        private bool ShouldUpdateHardwareAlias(ISystemModelContent content, IProvideFilteredTransactionCaches provider)
        {
            return content.IsRooted() &&
                content.IsKind<HardwareKind>() &&
                provider.Context.ParentTransaction.HasTag(typeof(PlaceDiscoveredContentsTag)) == false;
        }

        private string GetDefaultHardwareAliasForContent(ISystemModelContent content)
        {
            return content.QueryService<HardwareAliasService>().FirstOrDefault()?.GetDefaultHardwareAlias(content);
        }

        private bool IsNewContentOrPaletteDrop(IProvideFilteredTransactionCaches provider)
        {
            return provider.Context.ParentTransaction.HasTag(typeof(PaletteDropTag)) ||
                   provider.Context.ParentTransaction.HasTag(typeof(CreateSlotContentTag));
        }

        private sealed class UpdateHardwareAliasOnNewHardwareWithoutRefactorSetter : AliasNameSetter
        {
            public UpdateHardwareAliasOnNewHardwareWithoutRefactorSetter(ISystemModelContent content) : base(content)
            {
                // The setter targets the HardwareAlias symbol, the same symbol read when copying a
                // matching module's alias.
                Symbol = DiscoverySymbols.HardwareAlias;
            }

            protected override bool CanRenameWithoutRefactor(Envoy envoy, string newName)
            {
                return true;
            }
        }
    }
}
